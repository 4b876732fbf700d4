/*
 * Opens the Android share sheet with a fixed subject and body text, and opens a store page for
 * rating. The iOS share handler has an empty body.
 */
using System.Collections;

using UnityEngine;



public class ShareAndRate : MonoBehaviour
{

    private string subject = "Bus Simulation";

    private string body = "https://play.google.com/store/apps/details?id=com.DorvoNia.CityBusSimulationCoach";
    public void OnAndroidTextSharingClick()
    {

        StartCoroutine(ShareAndroidText());

    }

    IEnumerator ShareAndroidText()
    {

        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");


        // The Intent setters return the Intent, so they are called with an AndroidJavaObject
        // return type and the results are discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        // UnityPlayer.currentActivity supplies the running activity, which must start the chooser.
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // createChooser wraps the send intent so the user picks the target app from a sheet titled
        // "Share Via".
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");

        currentActivity.Call("startActivity", jChooser);
    }

    public void OniOSTextSharingClick()
    {



    }

    public void RateUs()
    {

        // The market: scheme hands the link to the device's store app.
        Application.OpenURL("market://details?id=com.examplestudio.busgame");

    }
}
