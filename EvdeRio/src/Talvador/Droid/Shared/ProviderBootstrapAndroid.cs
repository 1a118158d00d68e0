/*
 * Puts the Android implementations into the shared Providers slots. This must run at startup
 * before shared code uses those slots.
 */
using Android.Content;
using Talvador.Core;
using System;
using System.Net.Http;
using Xamarin.Android.Net;

namespace Talvador.Droid.Shared
{
    public class ProviderBootstrapAndroid
	{
		public static void Bootstrap(Context context)
		{
			Providers.FileHelper = new FileHelperAndroid();
			Providers.Keychain = new KeychainAndroid();
			Providers.AlertHelper = new AlertHelperAndroid();
			Providers.AppHelper = new AppHelperAndroid();
			Providers.ProgressHelper = new ProgressHelperAndroid();
			Providers.VersionProvider = new VersionProviderAndroid();
			Providers.NetworkIsReachable = () => NetworkConnectivity.IsNetworkAvailable();
			// The lambda reads WaitForNetworkConnection on each call, so it awaits whichever
			// source is current after replacements.
			Providers.NetworkReachabilityWaiter = async () => await NetworkConnectivity.WaitForNetworkConnection.Task;
			Providers.FindSystemTimeZoneById = System.TimeZoneInfo.FindSystemTimeZoneById;
			// AndroidClientHandler sends HTTP through the platform's native Java stack.
			Providers.GetHttpMessageHandler = () => new AndroidClientHandler();
			Log.ResetLineWriter(Console.WriteLine);
		}
	}
}
