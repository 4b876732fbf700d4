/*
 * Each time it is enabled, it shows the finished level's message, adds 2000 coins and may raise
 * the unlock count.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsUpdation : MonoBehaviour
{

    public string[] completeTextStrings;

    public GameManagerGP GameManagerGPScript;
    public Text winningText;

    void OnEnable()
    {
        for (int i = 0; i < completeTextStrings.Length; i++)
        {
            if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
            {
                winningText.text = completeTextStrings[i];
            }
            
        }
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 2000);
        // Example: with unlocklevel 3 and unlock 3, unlock becomes 4. Replaying level 1 with
        // unlock 4 leaves it unchanged.
        if (PlayerPrefs.GetInt("unlocklevel", 0) >= PlayerPrefs.GetInt("unlock", 0))
        {

            PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("unlock", 0) + 1);
        }
    }
   
}
