/*
 * Opens Android sharing for a fixed plain-text message by building an ACTION_SEND intent through
 * Unity's Java bridge and starting it from the current Unity activity.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class GeneralSharing : MonoBehaviour {


	[DllImport ("__Internal")]
	private static extern void sampleTextMethod(string message);

	void Start () {
	
	}
	
	void Update () {
	
	}





	/// <summary>
	/// AndroidJavaClass and AndroidJavaObject only work in an Android player; the text/plain type
	/// lets any app that accepts text receive EXTRA_TEXT.
	/// </summary>
	public void OnAndroidTextSharingClick()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");


		string strMessage = "Can You Beat My Score? " + "\n" 
							+ "http://app.example/share";
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Score Sharing ");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), strMessage);

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		currentActivity.Call("startActivity", intentObject);
	}
}
