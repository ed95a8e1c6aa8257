/*
 * Opens another Android app by package name through Unity's Java bridge, falling back to a URL
 * when the app cannot be launched.
 */
using UnityEngine;
using UnityEngine.UI;


public class CallAnotherApp : MonoBehaviour {

    // Use this for initialization

    public CallAnotherApp ()
    {

    }

    // Update is called once per frame
    void Update () {
       
	}

   

    public static void OpenApp(string nameID, string url)
    {
        bool FinishOpen = false;
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject PackageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;
        try
        {
            // The package manager returns null for a package with no launch intent, and a Java
            // exception is caught as well; either case opens url instead.
            launchIntent = PackageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", nameID);
        }
        catch
        {
            FinishOpen = true;
        }
        if (FinishOpen || launchIntent == null)
        {
            Application.OpenURL(url);
        }
        else
        {
            currentActivity.Call("startActivity", launchIntent);
        }
        // Releases the Java references; launchIntent is null-checked because the fallback path can
        // leave it null.
        UnityPlayer.Dispose();
        currentActivity.Dispose();
        PackageManager.Dispose();
        if (launchIntent != null)
        {
            launchIntent.Dispose();
        }
    }
}
