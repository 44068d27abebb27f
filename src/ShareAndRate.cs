/*
 * Offers two store actions. rateClicked opens the app's store page, built from
 * Application.identifier. The share button launches an Android chooser carrying a fixed subject
 * and a body that names the same page. body is rebuilt every frame in Update and again in
 * rateClicked, so it is already set when the share coroutine reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ShareAndRate : MonoBehaviour {
    private string subject = "This Game is Owsome";
    private string body;

	// Update is called once per frame
	void Update () {
        string packageName = Application.identifier;

        body = "To try this amazing game please follow link \nhttps://play.google.com/store/apps/details?id=" + packageName;
	}

    public void rateClicked()
    {
        string packageName = Application.identifier;

        body = "To try this amazing game please follow link \nhttps://play.google.com/store/apps/details?id=" + packageName;
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + packageName);
    }

    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());

    }
    IEnumerator ShareAndroidText()
    {
        // Waits for the end of the current frame before building the intent through the Android
        // bridge.
        yield return new WaitForEndOfFrame();

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Intent setters return the intent itself; the result is requested only to fit the generic
        // Call signature and is discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // createChooser wraps the send intent so the user picks the target app from a list titled
        // with the given text.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);

    }

}
