/*
 * Opens Android's share sheet with a fixed subject and store link as plain text, and opens the
 * store page for rating. Sharing builds an Intent through JNI wrappers and launches it from
 * Unity's current activity. It runs as a coroutine that the click handler starts.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;




public class ShareAndRate : MonoBehaviour
{
    string subject = "Hanuman Adventures Evolution";
    string body = "https://play.google.com/store/apps/details?id=com.torsaren.hanumansmall";

    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }

    IEnumerator ShareAndroidText()
    {
        // Waits for the end of the current frame before building the intent, so the share starts
        // after that frame renders.
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // The Intent's setters return the Intent itself, which is why each call is typed as
        // returning an AndroidJavaObject.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // Wrapping the intent in a chooser titled "Share Via" lets the user pick the receiving
        // app.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
        // Logged only after startActivity returns.
        Enhance.LogEvent("MenuButton", "MoreGames", "Share");
    }

    public void OniOSTextSharingClick()
    {
       

    }

    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.torsaren.hanumansmall");
    }
 
}
