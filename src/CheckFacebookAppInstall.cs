/*
 * Walks the installed-package list of Unity's current activity one entry at a time through the
 * Java bridge, answering true at the first packageName that equals the argument exactly, case
 * included, and false when none does.
 */
using UnityEngine;

/// <summary>
/// Asks Android's PackageManager whether a package is installed on the device.
/// </summary>
public class CheckFacebookAppInstall {

	public static bool checkPackageAppIsPresent(string package){
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject> ("getPackageManager");
		// Flags 0 asks only for the basic PackageInfo of each package.
		AndroidJavaObject packages = packageManager.Call<AndroidJavaObject> ("getInstalledPackages", 0);
		int count = packages.Call<int> ("size");
		for (int i = 0; i < count; i++) {
			AndroidJavaObject info = packages.Call<AndroidJavaObject> ("get", i);
			if (info.Get<string> ("packageName") == package) {
				return true;
			}
		}
		return false;
	}
}
