/*
 * Shows the total stars earned in the chosen world by summing the stars of each entry in the
 * matching PlayerData array. The total is worked out again on start and each time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsCountShow : MonoBehaviour
{

	public LevelsWorlds world;

	private void Show()
	{
		Text text = GetComponentInChildren<Text>();
		int count = 0;
		if (world == LevelsWorlds.simple)
		{
			for (int i = 0; i < PlayerData.levelsData.Length; i++)
			{
				count += PlayerData.levelsData[i].stars;
			}
		}
		if (world == LevelsWorlds.underwater)
		{
			for (int i = 0; i < PlayerData.underwaterLevelsData.Length; i++)
			{
				count += PlayerData.underwaterLevelsData[i].stars;
			}
		}
		text.text = count.ToString();
	}

	// Use this for initialization
	void Start()
	{
		Show();
	}

	void OnEnable()
	{
		Show();
	}

}
