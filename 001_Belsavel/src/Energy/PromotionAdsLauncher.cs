using UnityEngine;

namespace Belsavel.Energy
{
	/// <summary>
	/// Opens a promoted app by its package name: starts it when the device has it installed, else
	/// opens its install page. The device is asked through Android's package manager.
	/// </summary>
	public class PromotionAdsLauncher : MonoBehaviour
	{
		/// <summary>
		/// With launchIfInstalled, an installed app is also started.
		/// </summary>
		public bool CheckAppInstalled(string appHandler, bool launchIfInstalled)
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			if (currentActivity == null)
			{
				return false;
			}

			AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
			AndroidJavaObject launchIntent = packageManager != null ? packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", appHandler) : null;
			if (launchIntent == null)
			{
				return false;
			}

			if (launchIfInstalled)
			{
				currentActivity.Call("startActivity", launchIntent);
			}
			return true;
		}

		public void LaunchOrInstall(string appHandler, string installUrl)
		{
			if (!CheckAppInstalled(appHandler, true))
			{
				Application.OpenURL(installUrl);
			}
		}
	}
}
