/*
 * Runs one gameplay level. Awake turns on the bus stored under "car". Start reads "unlocklevel" to
 * pick the timer, objective text, level object and spawn point, then holds time at zero behind the
 * start panel. Update drains the fuel gauge, handles pausing with Escape and starts the fail
 * sequence when fuel or health runs out. PanelDelay, the two reward callbacks and Canceladplay
 * share the isFailing flag, so only one fail sequence runs until a reward or a cancel clears it.
 * The button methods switch panels, set Time.timeScale and write the PlayerPrefs keys that the
 * main-menu scripts read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerGP : MonoBehaviour
{
	/// <summary>
	/// Indexed by the saved "car" value; Awake only checks entries 0 to 4, the range the garage's
	/// goButton writes.
	/// </summary>
	public GameObject[] PlayersArray;
	public GameObject Gas;
	public GameObject brake;

	public GameObject TimerObject;
	public Image fuelmage;
	/// <summary>
	/// Seconds a full fuel gauge takes to drain; Start loads it from setTimer and My_Rewardtime
	/// raises it.
	/// </summary>
	public float MyTimer;

	public GameObject CoinsObject;
	public Text CoinsText;
	[HideInInspector]
	public int MyCoins;

	public GameObject GameCompletePanel;
	public GameObject GamePausedPanel;
	public GameObject GameFailPanel;
	public GameObject StartPanel;
	public GameObject LoadingPanel;
	public GameObject FaderPanel;

 
	public Image ParkingFill;
	/// <summary>
	/// objectiveTextStrings, setTimer, StartingPositions and Levels are all indexed by the
	/// "unlocklevel" value 0 to 9, so each needs an entry for every level that can be played.
	/// </summary>
	public string[] objectiveTextStrings;
	public float[] setTimer;
	public Text StartMissionText;

	private GameObject player;
   
	public Slider HealthSlider;

	public Transform[] StartingPositions;
	public GameObject[] Levels;

    public GameObject TimeRewardRewardedVideo;
    /// <summary>
    /// TimeCheckRewardedVideo and HealthCheckRewardedVideo are set true in Start and false once the
    /// matching reward or cancel runs; this class never reads them.
    /// </summary>
    private bool TimeCheckRewardedVideo;
    public GameObject HealthRewardRewardedVideo;
    private bool HealthCheckRewardedVideo;




    public RCC_MobileButtons rccMobileButtonsScript;
	public GameObject settingsPanel;

	/// <summary>
	/// Runs before Start, so player is already assigned when Start moves it to the level's spawn
	/// point.
	/// </summary>
	private void Awake()
	{
		for (int i = 0; i <= 4; i++)
			if (PlayerPrefs.GetInt("car", 0) == i)
			{
				PlayersArray[i].SetActive(true);
				player = PlayersArray[i];
			}
	}

	void Start()
	{
		// Time is frozen right after the start panel is shown, and only startButton sets timeScale
		// back to 1, so the level stays still until the player confirms.
		Time.timeScale = 1;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartPanel.SetActive(true);
		Time.timeScale = 0;

        TimeCheckRewardedVideo = true;
        HealthCheckRewardedVideo = true;


        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType <AudioSource>();

        // A stored value of 0 unmutes and 1 mutes every AudioSource present at Start; any other
        // value leaves them as they are.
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



		// Only the pass that matches "unlocklevel" does any work: a value of 3 uses setTimer[3],
		// objectiveTextStrings[3], Levels[3] and StartingPositions[3], and a value outside 0 to 9
		// sets up no level.
		for (int i = 0; i <= 9; i++)
		{
			if (PlayerPrefs.GetInt("unlocklevel", 0) == i)
			{
				//Set Health Slider 
				HealthSlider.maxValue = 30;
				HealthSlider.value = 30;
				MyTimer = setTimer[i];
				StartMissionText.text = objectiveTextStrings[i];
				Levels[i].SetActive(true);

                player.transform.position = StartingPositions[i].position;
                player.transform.rotation = StartingPositions[i].rotation;

            }
		} //level enable and disable
	}


	private bool isFueling;
	private bool isFailing;
	public int GetBoost;
	void Update()
	{
		// Reads the refuelling state each frame from the first PlayerManager found in the scene.
		isFueling = FindObjectOfType<PlayerManager>().isFueling;

		if (isFueling == true)
		{
			// While refuelling, the gauge gains 0.8/MyTimer per frame with no deltaTime scaling,
			// so the refill rate depends on the frame rate: with MyTimer 100 at 60 fps that is
			// 0.48 per second.
			fuelmage.fillAmount += ((1/MyTimer)*.8f);
		}

		// Drains a full gauge over MyTimer seconds of scaled time: with MyTimer 120 it falls about
		// 0.0083 per second and reaches the 0.1 fail threshold after about 108 seconds. Unity
		// clamps fillAmount to the range 0 to 1.
		fuelmage.fillAmount -= (1/MyTimer)*Time.deltaTime;
		CoinsText.text = MyCoins + "";
 
		if (!GamePausedPanel.activeInHierarchy)
		{
			// Escape toggles the pause panel and freezes or resumes time to match.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				GamePausedPanel.SetActive(true);
             
				Time.timeScale = 0;
			}
		}
		else if (GamePausedPanel.activeInHierarchy)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				GamePausedPanel.SetActive(false);
				Time.timeScale = 1;
			}
		}

		// PanelDelay starts once per failure; a reward or Canceladplay lets the next one start it.
		if (fuelmage.fillAmount <= .1f && !GameCompletePanel.activeInHierarchy && !isFailing)
		{
			StartCoroutine(PanelDelay());
		}
		// If fuel and health both fail in the same frame, the first StartCoroutine has already set
		// isFailing, because a coroutine runs up to its first yield at once, so this check does
		// not start a second sequence.
		if (HealthSlider.value <= 0 && !GameCompletePanel.activeInHierarchy && !isFailing)
		{
			StartCoroutine(PanelDelay());
		}
	}

	/// <summary>
	/// Hides the driving controls and the timer at once, then after the delay mutes all audio, asks
	/// the scene's ad component for an interstitial, shows the fail panel and freezes time.
	/// </summary>
	public IEnumerator PanelDelay()
	{
		isFailing = true;
		brake.SetActive(false);
		Gas.SetActive(false);
		TimerObject.SetActive(false);

		// WaitForSeconds counts scaled time, so pausing during these 1.5 seconds holds back the
		// fail panel until time runs again.
		yield return new WaitForSeconds(1.5f);

        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType <AudioSource>();
         
        foreach (AudioSource a in audioSourceObjects)
        {
            a.mute = true;
        }

        GameObject.FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        GameFailPanel.SetActive(true);
		Time.timeScale = 0; 
	}

	public void RestartButton()
	{
        

        LoadingPanel.SetActive(true);
		// Sets "next" to 1 and reloads the current scene by build index, and Start then rebuilds
		// the same level from "unlocklevel".
		PlayerPrefs.SetInt("next", 1);  
		Application.LoadLevel(Application.loadedLevel);   
	}

	public void NextButton()
	{
      
		LoadingPanel.SetActive(true); 
		PlayerPrefs.SetInt("next", 1);
 
		SceneManager.LoadScene("MainMenu");
	}

	public void MainmenuButton()
	{
		LoadingPanel.SetActive(true);
		SceneManager.LoadScene("MainMenu");
        // This line still runs after LoadScene, because the scene switch only happens once the
        // frame ends; it adds one to the "AdsTurn" count.
        PlayerPrefs.SetInt("AdsTurn", PlayerPrefs.GetInt("AdsTurn") + 1);
    }

	public void ResumeButton()
	{
		GamePausedPanel.SetActive(false);
		Time.timeScale = 1;
	}

	public void PauseGameButton()
	{
		GamePausedPanel.SetActive(true);
		Time.timeScale = 0; 
	}

	public void startButton()
	{
		Time.timeScale = 1;
        StartPanel.SetActive(false);
	}

    /// <summary>
    /// Refills health to the maximum of 30 that Start set, unmutes the audio PanelDelay muted and
    /// resumes time. It also clears isFailing, so a later failure can start PanelDelay again.
    /// </summary>
    public void My_RewardHealth()
    { 
       HealthSlider.value = HealthSlider.maxValue;

        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType <AudioSource>(); 
        foreach (AudioSource a in audioSourceObjects)
        { 
            a.mute = false;
        }
        Time.timeScale = 1;
        HealthRewardRewardedVideo.SetActive(false);
        HealthCheckRewardedVideo = false;
        isFailing = false;
    }



    public void My_Rewardtime()
    {
        
        // Slows the drain rather than adding fuel: MyTimer 60 becomes 90, so the gauge falls by
        // 1/90 instead of 1/60 per second, and fillAmount itself is unchanged.
        MyTimer = MyTimer+30;
        Time.timeScale = 1;

        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in audioSourceObjects)
        {
            a.mute = false;
        }
        TimeRewardRewardedVideo.SetActive(false);
        TimeCheckRewardedVideo = false; 
        isFailing = false;

    }



    /// <summary>
    /// Moves progress on by one step: "unlock" goes up by one, which LevelsUpdation reads to enable
    /// level buttons, and "level" is set to 1 before the main menu loads.
    /// </summary>
    public void My_levelsGet()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("unlock", 0) + 1);   
        PlayerPrefs.SetInt("level", 1);
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene("MainMenu");
    }




    public void Canceladplay()
    {
        // Handles whichever reward panel is showing, checking the time panel first. Each branch
        // resumes time, unmutes audio, hides its panel and clears isFailing; if neither panel is
        // active, nothing happens.
        if (TimeRewardRewardedVideo.activeInHierarchy == true)
        {
            Time.timeScale = 1;

            AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource a in audioSourceObjects)
            {
                a.mute = false;
            }
            TimeRewardRewardedVideo.SetActive(false);
            TimeCheckRewardedVideo = false;
            isFailing = false;
        }

        else if (HealthRewardRewardedVideo.activeInHierarchy == true)
        {

            Time.timeScale = 1; 
            AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>(); 
            foreach (AudioSource a in audioSourceObjects)
            {
                a.mute = false;
            }
            HealthRewardRewardedVideo.SetActive(false);
            HealthCheckRewardedVideo = false; 
            isFailing = false;
        }

    }


    /// <summary>
    /// Pauses time behind the settings panel; tilt, steering and arrowbuttons each choose
    /// controller mode 1, 2 or 0, hide the panel and resume time.
    /// </summary>
    public void SettingsBtn()
    {
        settingsPanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void tilt()
    {
        Time.timeScale = 1;
        rccMobileButtonsScript.ChangeController(1);
        settingsPanel.SetActive(false);
    }

    public void steering()
    {
        Time.timeScale = 1;
        rccMobileButtonsScript.ChangeController(2);
        settingsPanel.SetActive(false);
    }

    public void arrowbuttons()
    {
        Time.timeScale = 1;
        rccMobileButtonsScript.ChangeController(0);
        settingsPanel.SetActive(false);
    }

    public void ActiveFader()
    {
        // Hides the fader while either reward panel or the pause panel is up, and shows it
        // otherwise.
        if (TimeRewardRewardedVideo.activeInHierarchy == true ||HealthRewardRewardedVideo.activeInHierarchy == true ||GamePausedPanel.activeInHierarchy == true)
        {
            FaderPanel.SetActive(false);
    }
        else
        {
            FaderPanel.SetActive(true);
        }
    }

}
