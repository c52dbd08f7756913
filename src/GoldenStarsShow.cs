using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's Gold Stars.
/// </summary>
public class GoldenStarsShow : Singleton<GoldenStarsShow>
{
    void Start()
    {
        UpdateView();
    }

    public void UpdateView()
    {
        GetComponentInChildren<Text>().text = PlayerData.goldStars.ToString();
    }
}
