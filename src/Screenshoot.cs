/*
 * Captures the screen into a texture when grab is set, right after the camera renders, and shows
 * it in img as a sprite. ShowScreenshoot fades that image and a done icon in. SaveScreenhot writes
 * the capture as a JPEG to ShareImage.imagePath, the file that ShareImage.Share sends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG;

public class Screenshoot : Singleton<Screenshoot> 
{
    public Texture2D tex { get; private set; }

    public bool grab = false;

    public Image img = null;

    public Image doneIco;
    public Transform endPosition;

    /// <summary>
    /// Unity calls OnPostRender only on scripts attached to a camera, after it has rendered.
    /// </summary>
    void OnPostRender()
    {
        int width = Screen.width;
        int height = Screen.height;

        if (grab)
        {
            // The previous grab's texture and sprite are released before a new one is made.
            if (tex)
            {
                Destroy(tex);
                if (img)
                {
                    Destroy(img.sprite);
                }
            }
            tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            tex.ReadPixels(
                     new Rect(0, 0, width, height),
                     0, 0, false);
            tex.Apply();

            if (img)
            {
                img.sprite = Sprite.Create(tex, new Rect(0, 0, width, height), 
                    new Vector2(0.5f, 0.5f));
            }

            // Clearing the flag limits each request to one capture.
            grab = false;
        }
    }

    public void ShowScreenshoot()
    {
        img.DOFade(1.0f, 0.5f);
        
        doneIco.DOFade(1.0f, 0.5f);
    }

	public void SaveScreenhot() 
	{
        // A capture must have happened first, or tex is null.
        System.IO.File.WriteAllBytes(ShareImage.imagePath, tex.EncodeToJPG());
    }
}
