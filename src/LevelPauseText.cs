/*
 * On each enable, shows the PauseTextStrings entry for the current "unlocklevel"; an index outside
 * the array leaves the text unchanged.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class LevelPauseText : MonoBehaviour
{
	public string[] PauseTextStrings;
	public Text pauseText;
	void OnEnable()
	{

		for (int i = 0; i < PauseTextStrings.Length; i++)
		{
			if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
			{
				pauseText.text = PauseTextStrings[i];
			}
		}

	}
}
