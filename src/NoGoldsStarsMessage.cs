using UnityEngine;
using UnityEngine.UI;

// Вывод сообщения о том, что не достаточно Gold Stars для разблокировки
// уровня. Сообщение берется из сообщения You do not have ...
// без дополнительных полей.
public class NoGoldsStarsMessage : MonoBehaviour
{
    public int needsStars = 0;

    void Start()
    {
        Show();
    }

    /// <summary>
    /// With needsStars left at 0, the target comes from the underwater unlock threshold minus the
    /// stars already earned on ground levels; for a threshold of 30 and 12 earned, it shows "need
    /// 18".
    /// </summary>
    private void Show()
    {
        int groundStarsCount = 0;
        int needs = needsStars;
        if (needs == 0)
        {
            needs = Singleton<WorldsSceneUI>.instance.countStars2UnlockUnderwater;
            groundStarsCount = PlayerData.AllGroundStarsCount();
        }

        Text t = this.GetComponent<Text>();
        t.text = Localizator.instance.GetText(
            "Your do not have enought Gold Stars.") + " \r\n" +
            Localizator.instance.GetText("You have") + " " + PlayerData.goldStars.ToString() + ", " +
            Localizator.instance.GetText("but need") + " " + (needs - groundStarsCount).ToString() + ".";
    }

    /// <summary>
    /// Start and OnEnable both call Show, so on first activation the text is built twice.
    /// </summary>
    void OnEnable()
    {
        Show();
    }
}
