/*
 * Two classes: DialogMessageUI only fills a message and two button labels. PurchaseUI is a
 * singleton overlay that fades its background Image in and shows either that dialog or the shop.
 * It keeps the callback from ShowDialog until the blue button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG;

/// <summary>
/// Dialog template
/// </summary>
public class DialogMessageUI : MonoBehaviour
{
    public Text dialogText;
    public Text buttonGrayText;
    public Text buttonBlueText;

    public void ShowMessage(string msg, 
        string buttonGrayMsg, string buttonBlueMsg)
    {
        buttonGrayText.text = buttonGrayMsg;
        buttonBlueText.text = buttonBlueMsg;
        dialogText.text = msg;
    }
}

/// <summary>
/// Панель для отображения сообщений и показа магазина
/// </summary>
public class PurchaseUI : Singleton<PurchaseUI>
{
    private Image background;

    public GameObject shop;
    public DialogMessageUI dialog;

    /// <summary>
    /// This flag stops OpenShop and ShowDialog from fading the background in again while it is
    /// already up.
    /// </summary>
    public bool isEnabled = false;

    public float fadeOnActive = 0.5f;
    public float fadeDuration = 1.0f;

    private System.Action OnBlueButton;

    public void OpenShop()
    {
        if (!isEnabled)
        {
            Enable();
        }
        shop.SetActive(true);
    }

    public void ShowDialog(string msg, string buttonGrayMsg, string buttonBlueMsg, System.Action cnfOnBlueButton)
    {
        if (!isEnabled)
        {
            Enable();
        }

        dialog.gameObject.SetActive(true);
        dialog.ShowMessage(msg, buttonGrayMsg, buttonBlueMsg);
        this.OnBlueButton = cnfOnBlueButton;
    }

    public void Enable()
    {
        isEnabled = true;

        if (background == null)
        {
            // The Image is fetched lazily from this GameObject on the first Enable.
            background = GetComponent<Image>();
        }
        background.DOFade(fadeOnActive, fadeDuration);
        // The dimmed background catches clicks while the panel is up; DisableBackground turns this
        // off again.
        background.raycastTarget = true;
    }

    private void DisableBackground()
    {
        isEnabled = false;
        background.DOFade(0.0f, fadeDuration);
        background.raycastTarget = false;
    }

    public void Disable()
    {

        DisableBackground();
        dialog.gameObject.SetActive(false);
        shop.SetActive(false);
    }

    public void OnDialogButtonExit()
    {
        Disable();
    }

    public void OnDialogButtonGray()
    {
        Disable();
    }

    public void OnDialogButtonBlue()
    {
        // The dialog is hidden before the callback runs, so the callback can reopen it with new
        // text, as LevelsUIHandle does for "not enough stars". The background fade is left for the
        // callback to handle.
        dialog.gameObject.SetActive(false);
        this.OnBlueButton();
    }

    /// <summary>
    /// Closing the shop leaves the dialog's state alone.
    /// </summary>
    public void OnShopExit()
    {
        DisableBackground();
        shop.SetActive(false);
    }

    public void OnShopOk()
    {
        DisableBackground();
        shop.SetActive(false);
    }
}
