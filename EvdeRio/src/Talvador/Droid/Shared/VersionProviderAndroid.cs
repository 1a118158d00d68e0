/*
 * Reports app version, device, OS and screen details from Android APIs, using the application
 * context.
 */
using Talvador.Core;
using Android.Content;
using Android.Content.PM;
using Android.Provider;

namespace Talvador.Droid.Shared
{
	public class VersionProviderAndroid : IVersionProvider
	{
		Context context = Android.App.Application.Context;

		public string GetVersion()
		{
			// Returns the versionName from the package manifest.
			return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName.ToString();
		}

		public string GetDeviceName()
		{
			return Android.OS.Build.Model;
		}

		public string GetDeviceModel()
		{
			return Android.OS.Build.Model;
		}

		public string GetBuildNumber()
		{
			return "not implemented";
		}

		public string GetOSVersion()
		{
			string release = Android.OS.Build.VERSION.Release;
			int sdk = (int)Android.OS.Build.VERSION.SdkInt;
			// For example, SDK 33 with release "13" gives "Android SDK: 33(13)".
			return "Android SDK: " + sdk + "(" + release +")";
		}

		public string GetDeviceUniqueID()
		{
			// Returns the device's ANDROID_ID setting.
			return Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);
		}

		public Size GetScreenSize()
		{
			var dm = context.Resources.DisplayMetrics;
			// Both values are in physical pixels.
			return new Size { Width = dm.WidthPixels, Height = dm.HeightPixels };
		}
    }
}
