/*
 * Reacts to tagged trigger colliders on the player vehicle. Entering a "StartPoint" starts a
 * parking stop. Update then grows the GameManagerGP ParkingFill image each frame, and at the
 * threshold it advances the level's checkpoint script and hides the fader three seconds later. The
 * saved "unlocklevel" value chooses which checkpoint script runs (uperLevelChecks for 7–9,
 * levelcheckpoints otherwise) and which completion coroutine runs (the second panel for 9). Fuel
 * zones add health while the player stays inside them. Most calls find GameManagerGP with
 * FindObjectOfType each time and do not use the serialized field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    public GameManagerGP GameManagerGPScript;
    public GameObject GameOverPanel;
    public GameObject GameOverPanelKeys;
    public GameObject Race;
    public GameObject Brake;

    public Slider HealthSlider;
    public GameObject GameCompletePanel;

    public GameObject[] passengers;
    public GameObject[] passengers2;

    public GameObject GameCompletePanelSecond;

    /// <summary>
    /// Set to true on entering a StartPoint and cleared by Update once the fill bar reaches the
    /// threshold.
    /// </summary>
    public bool IsinParking;
    public bool isFueling;
    /// <summary>
    /// Counts boardings: the first PassengerIn call shows the passengers group, and every later
    /// call shows passengers2.
    /// </summary>
    int point = 0;
    /// <summary>
    /// Parking progress, 0 to about 0.9, grows by a fixed 0.01 per frame, so it depends on frame
    /// rate: about 90 frames, roughly 1.5 s at 60 fps.
    /// </summary>
    float ParkingAmount;
    private void Update()
    {
        if (IsinParking)
        {
            FindObjectOfType<GameManagerGP>().ParkingFill.gameObject.SetActive(true);
            ParkingAmount = ParkingAmount + 0.01f;
            FindObjectOfType<GameManagerGP>().ParkingFill.fillAmount = ParkingAmount;
        }
        // Checking IsinParking keeps this branch from firing again on later frames, and resetting
        // ParkingAmount lets the next stop start from an empty bar.
        if (ParkingAmount >= 0.9 && IsinParking == true) 
        {
            IsinParking = false;
            ParkingAmount = 0;
            FindObjectOfType<GameManagerGP>().ParkingFill.fillAmount = ParkingAmount;
            FindObjectOfType<GameManagerGP>().ActiveFader();
            // Levels 7, 8 and 9 use the uperLevelChecks checkpoint chain, and every other level
            // uses levelcheckpoints.
            if (PlayerPrefs.GetInt("unlocklevel", 0) == 9 || PlayerPrefs.GetInt("unlocklevel", 0) == 8 || PlayerPrefs.GetInt("unlocklevel", 0) == 7)
            {
                FindObjectOfType<uperLevelChecks>().NextPoint();
            }
            else
            {
                FindObjectOfType<levelcheckpoints>().NextPoint();
            }
            // Called by string name, so renaming FaderFalse breaks this. Invoke delays in scaled
            // time.
            Invoke("FaderFalse", 3f);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "levelcomplete")
        {
            if (PlayerPrefs.GetInt("unlocklevel", 0) == 9)
            {
                StartCoroutine(GameCompleteCoroutineSecond());
               

            }
            else
            {
             StartCoroutine(GameCompleteCoroutine());
             

            }
           
        }

        if (other.gameObject.tag == "gameover")
        {

           HealthSlider.value = 0;

        }
        if(other.gameObject.tag == "StartPoint")
        {
            IsinParking = true;
            // Passengers appear 2 s after entering, while the walkers below start moving at once.
            Invoke("PassengerIn", 2f);
            passengerWalk[] walkers = FindObjectsOfType(typeof(passengerWalk)) as passengerWalk[];
            foreach (var walker in walkers)
            {
                walker.WalkNow();
            }
        }
        
    }
    void PassengerIn()
    {
        // With point at 0 the first group boards and point becomes 1, so every later stop takes
        // the else branch.
        if(point <= 0)
        {
            foreach (GameObject a in passengers)
            {
                a.SetActive(true);


            }
            point = point + 1;
        }
        else
        {
            foreach (GameObject b in passengers2)
            {
                b.SetActive(true);


            }
        }
       
    }
    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Fuel")
        {

            // OnTriggerStay fires every physics step while inside, so this adds 4 per step; a
            // Unity Slider clamps the value to its maxValue.
            FindObjectOfType<GameManagerGP>().HealthSlider.value = FindObjectOfType<GameManagerGP>().HealthSlider.value + 4;
            isFueling = true;
        }
    }
        private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Fuel")
        {

            isFueling = false;

        }

    }
    public IEnumerator GameCompleteCoroutine()
    {
        // Slows time to a third and scales fixedDeltaTime to match (0.02 × 0.33 = 0.0066), so
        // physics keeps the same number of steps per game second.
        Time.timeScale = 0.33f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        Race.SetActive(false);
        Brake.SetActive(false);
        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in audioSourceObjects)
        {
            a.mute = true;

        }
        // WaitForSeconds counts scaled time, so 2 s at scale 0.33 lasts about 6 s of real time.
        yield return new WaitForSeconds(2f);
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        GameCompletePanel.SetActive(true);
        // A time scale of 0 freezes gameplay behind the panel. fixedDeltaTime keeps its slowed
        // value.
        Time.timeScale = 0f;

    }
    public IEnumerator GameCompleteCoroutineSecond()
    {
        Time.timeScale = 0.33f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        Race.SetActive(false);
        Brake.SetActive(false);
        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource a in audioSourceObjects)
        {
            a.mute = true;
            
        }
        // At scale 0.33 this 1 s wait lasts about 3 s of real time.
        yield return new WaitForSeconds(1f);
        GameCompletePanelSecond.SetActive(true);
        Time.timeScale = 0f;

    }
    /// <summary>
    /// Hides both the fader panel and the parking fill bar, and is invoked 3 s after a parking stop
    /// completes.
    /// </summary>
    public void FaderFalse()
    {
        FindObjectOfType<GameManagerGP>().FaderPanel.SetActive(false);
        FindObjectOfType<GameManagerGP>().ParkingFill.gameObject.SetActive(false);
    }
}
