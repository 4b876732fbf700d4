/*
 * On each enable, sets the fail panel's text to the FailTextStrings entry that matches
 * "unlocklevel".
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class LevelfailText : MonoBehaviour
{
	public GameManagerGP GameManagerGPScript;
	public string[] FailTextStrings;
	public Text failText;
	public GameObject skipLevelButton;

	void OnEnable()
	{

		for (int i = 0; i < FailTextStrings.Length; i++)
		{
			if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
			{
				failText.text = FailTextStrings[i];
			}
		}

		// At "unlocklevel" 10, the skip button is hidden and the coins collected in the run are
		// paid out tenfold: 25 coins shows a bonus of 250 and adds 250 to "coins", and this
		// happens again on every enable.
		if (PlayerPrefs.GetInt("unlocklevel", 0) == 10)
		{
			skipLevelButton.SetActive(false); 
			failText.text = "You have collected " + GameManagerGPScript.MyCoins + "coins. Your bonus is " + GameManagerGPScript.MyCoins * 10;
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + GameManagerGPScript.MyCoins * 10);
		}

	}
}
