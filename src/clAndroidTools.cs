/*
 * Static bridges from Unity to Android: raw JNI for the OS SDK level, a Java helper class for
 * connectivity, locale, store and leaderboard values, and a send intent for sharing screenshots.
 * Each helper call checks Application.platform and returns a fallback off Android: false, an empty
 * string, or a message string for the locale calls. Calls that need the running activity fetch it
 * from UnityPlayer.currentActivity each time.
 */
using UnityEngine;
using System;
using System.IO;
using Heyzap;

public class clAndroidTools : MonoBehaviour
{
	public static int mGetSDKLevel()
	{
		// Reads the static int field SDK_INT of android.os.Build.VERSION through JNI; "I" is the
		// JNI type signature for int.
		IntPtr versionClass = AndroidJNI.FindClass("android.os.Build$VERSION");
		IntPtr sdkIntFieldID = AndroidJNI.GetStaticFieldID(versionClass, "SDK_INT", "I");
		int sdkInt = AndroidJNI.GetStaticIntField(versionClass, sdkIntFieldID);

		return sdkInt;
	}

    public static bool mIsConnected() {

        // Reports not connected off Android, but mNoAds consults this only on Android.
        if (Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
            return Tools.CallStatic<bool>("mIsConnected", new object[] { activity });
        }
        return false;
    }
        
		public static string mGetAndroidLocaleLanguageCode() {
			if (Application.platform == RuntimePlatform.Android) {
				AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");				
				return Tools.CallStatic<string>("mGetLocaleLanguageCode");
			}

			// Off Android the result is this message, not a language code; the country call below
			// does the same.
			return "Not on Android Platform when requesting locale";
		}

		public static string mGetAndroidLocaleCountryCode() {
			if (Application.platform == RuntimePlatform.Android) {
				AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");				
				return Tools.CallStatic<string>("mGetLocaleCountryCode");
			}

			return "Not on Android Platform when requesting locale";
		}

        public static string mGetProductSKU(string theSku) {

            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");
                return Tools.CallStatic<string>("mGetProductSKU", new object[] { theSku });
            }
            // Empty off Android, as are the public key and leaderboard ID below.
            return string.Empty;
        }

        public static string mGetAppPublicKey() {

            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");
                return Tools.CallStatic<string>("mGetAppPublicKey");
            }
            return string.Empty;
        }

        public static string mGetGoogleLeaderboardID() {
            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");
                return Tools.CallStatic<string>("mGetGoogleLeaderboardID");
            }
            return string.Empty;
        }


        public static void mCallTelbetorFacebook() {

            // Passes the current activity to the helper's static method; nothing happens off
            // Android, as in the next method.
            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");
                AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
                Tools.CallStatic("mCallFacebook", new object[] { activity });
            }
        }

        public static void mCallTelbetorInterstitiel() {

            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass Tools = new AndroidJavaClass("com.cyvivel.unityandroidtools.AndroidTools");
                AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
                Tools.CallStatic("mCreateTelbetorInterstitiel", new object[] { activity });
            }
        }

        public static void ShareScreenshot(Texture2D screenTexture, string messageTxt, string subjectTxt)
      {
	      // The PNG is written to persistent storage even in the editor; only the share step is
	      // skipped there.
	      byte[] dataToSave = screenTexture.EncodeToPNG();
	      // The name comes from local time to the second, so two shares within the same second
	      // write to one file.
	      string destination = Path.Combine (Application.persistentDataPath, System.DateTime.Now.ToString ("yyyy-MM-dd-HHmmss") + ".png");
		
	      File.WriteAllBytes (destination, dataToSave);
		
	      if (!Application.isEditor) 
	      {  
		      // Builds an ACTION_SEND intent that carries the image as a file URI plus text and
		      // subject extras, typed image/png, and starts it from the current activity.
		      AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		      AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		      intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));

		      AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
		      AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
		      intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
		      intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), messageTxt);
		      intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subjectTxt);
		      intentObject.Call<AndroidJavaObject>("setType", "image/png");
		      AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		      AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		      currentActivity.Call ("startActivity", intentObject);
	      }
      }
}
