/*
 * Scrolls the ScrollMenu singleton to this point's number on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointMenu : MonoBehaviour 
{
    public int number;

    public void OnClick()
    {
        Singleton<ScrollMenu>.instance.SetPosition(number);
    }
}
