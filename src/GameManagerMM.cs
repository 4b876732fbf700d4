/*
 * Drives the main menu. It applies and toggles the stored sound preference, keeps the coin label
 * in step with the "coins" key and moves between the menu, garage, level selection, quit and
 * not-enough-coins panels. A level is started by writing its index to "unlocklevel" and then
 * loading the gameplay scene. Every button plays the same click clip first, and the keys written
 * here ("unlocklevel", "unlock", "coins", "Sound") are the ones the gameplay and garage scripts
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManagerMM : MonoBehaviour
{
	public AudioSource Asource;
	public AudioClip Aclip;

	public GameObject MainMenuPanel;
	public GameObject GaragePanel;
	public GameObject LevelSelectionPanel;
	public GameObject QuitPanel;
	public GameObject notEnoughPricePanel;
 
	public GameObject sound;
	public Sprite soundOn;
	public Sprite soundOff;
	public GameObject Players;
 
 
	public Text CoinText1;
	public GameObject loadingScreen;

	void Start()
	{
        // Follows the same rule as the gameplay scene: 0 unmutes and 1 mutes every AudioSource
        // found at Start.
        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            foreach (AudioSource a in audioSourceObjects)
            {
                a.mute = false;
            }
        }

        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            foreach (AudioSource a in audioSourceObjects)
            {
                a.mute = true;
            }
        }
    }

	void LateUpdate()
	{
		// Rebuilt every frame from PlayerPrefs, so coins spent in the garage or added by
		// MyCoinsGet show up without any other call.
		CoinText1.text = string.Empty + PlayerPrefs.GetInt("coins", 0);
 
		// Escape toggles between the main menu and the quit panel; on any other panel it does
		// nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (MainMenuPanel.activeInHierarchy == true)
			{
				QuitPanel.SetActive(true);
				MainMenuPanel.SetActive(false);
			 

			}
            else if (QuitPanel.activeInHierarchy == true)
			{
				MainMenuPanel.SetActive(true);
				QuitPanel.SetActive(false);
               
			}

		}

	}

	/// <summary>
	/// Flips the stored preference between 0 and 1, mutes or unmutes all current sources to match
	/// and swaps the button sprite; any other stored value is left alone.
	/// </summary>
	public void SoundOnOff()
	{
        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
		{
			PlayerPrefs.SetInt("Sound", 1);
            foreach (AudioSource a in audioSourceObjects)
            {
                a.mute = true;
            }
            sound.GetComponent<Image>().sprite = soundOff;

		}
		else if (PlayerPrefs.GetInt("Sound", 0) == 1)
		{
			PlayerPrefs.SetInt("Sound", 0); 
            foreach (AudioSource a in audioSourceObjects)
            {
                a.mute = false;
            }
            sound.GetComponent<Image>().sprite = soundOn;
		}
	}

	public void playButton()
	{
		Asource.PlayOneShot(Aclip);
		GaragePanel.SetActive(true);
		MainMenuPanel.SetActive(false);
	}

	public void RateUs()
	{
		Asource.PlayOneShot(Aclip);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.busgame");
	}

	public void QuitButton()
	{
		Asource.PlayOneShot(Aclip);
		QuitPanel.SetActive(true);
		MainMenuPanel.SetActive(false);
	}
	
	public void moreGames()
    {
        Asource.PlayOneShot(Aclip);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void QuitYes()
	{
		Asource.PlayOneShot(Aclip);
		Application.Quit();
	}

	public void QuitNo()
	{
		Asource.PlayOneShot(Aclip);
		QuitPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}

	public void BackButton()
	{
		// Counts back presses in "BackAds": starting from 0, presses store 1, 2, then 3, which the
		// check below resets to 1, so after that the stored value alternates between 2 and 1.
		PlayerPrefs.SetInt("BackAds", PlayerPrefs.GetInt("BackAds") + 1); 
		Asource.PlayOneShot(Aclip);
		// Steps back one screen: level selection to garage, garage to main menu, or the
		// not-enough-coins panel to the garage. Only the first match is handled.
		if (LevelSelectionPanel.activeInHierarchy == true)
		{
			GaragePanel.SetActive(true);
			LevelSelectionPanel.SetActive(false);
		}
		else if (GaragePanel.activeInHierarchy == true)
		{
			MainMenuPanel.SetActive(true);
			GaragePanel.SetActive(false);
		}

		else if(notEnoughPricePanel.activeInHierarchy == true)
		{
			GaragePanel.SetActive(true);
			notEnoughPricePanel.SetActive(false); 
		}

		if (PlayerPrefs.GetInt("BackAds")>= 3)
		{
			PlayerPrefs.SetInt("BackAds", 1);
		}
	}

	/// <summary>
	/// Level1 to Level10 store indexes 0 to 9 in "unlocklevel". Some load build index 1 and others
	/// the scene named "GP", and the gameplay scene turns that index into a timer, objective,
	/// layout and spawn point.
	/// </summary>
	public void Level1()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 0); 
		Application.LoadLevel(1);
	}

	public void Level2()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 1); 
		Application.LoadLevel(1);
	}

	public void Level3()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 2); 
		Application.LoadLevel(1);
	}

	public void Level4()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 3);
		SceneManager.LoadScene("GP"); 
	}

	public void Level5()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 4);
		Application.LoadLevel(1); 
	}

	public void Level6()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 5);
		SceneManager.LoadScene("GP");
	}

	public void Level7()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 6);
		SceneManager.LoadScene("GP"); 
	}

	public void Level8()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 7);
		Application.LoadLevel(1); 
	}

	public void Level9()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 8);
		Application.LoadLevel(1); 
	}

	public void Level10()
	{
		Asource.PlayOneShot(Aclip);
		loadingScreen.SetActive(true);
		PlayerPrefs.SetInt("unlocklevel", 9);
		Application.LoadLevel(1); 
	}

    public void MyCoinsGet()
    {
        // Adds 1000 coins and reloads the current scene so every panel starts again from the new
        // total.
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 1000);
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public void My_levelsGet()
    {
        Time.timeScale = 1;
        // Makes the same progress step as GameManagerGP.My_levelsGet, but without showing a
        // loading screen.
        PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("unlock", 0) + 1);
        PlayerPrefs.SetInt("level", 1); 
        SceneManager.LoadScene("MainMenu");
    }

    public void playerprefsdelete()
    {
        // Erases every PlayerPrefs key, so coins, bought buses, unlocked levels and the sound
        // setting all go back to their defaults.
        PlayerPrefs.DeleteAll();
    }

}
