using UnityEngine;
using DG.Tweening;

/// <summary>
/// Slides the level pages, laid side by side, so that the chosen page is in view.
/// </summary>
public class ScrollMenu : Singleton<ScrollMenu>
{
    public RectTransform pages;
    public int pagesCount = 3;
    public float duration = 0.5f;

    public void SetPosition(int page)
    {
        pages.DOPivotX((float)page / (pagesCount - 1), duration);
    }
}
