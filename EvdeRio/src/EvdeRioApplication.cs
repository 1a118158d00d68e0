/*
 * Sets up the app's shared libraries and services once per process, before any activity runs.
 * OnCreate does the setup in a fixed order: monitoring, the current-activity plugin, platform
 * type, providers, the image loader, header key, fonts, a network listener, push messaging and
 * clearing the modify-order state. It then looks up the advertising ID on a thread-pool thread.
 * The ID is copied to HookLogicHelper only when the lookup succeeds. The analytics tracker is
 * created lazily on the first read of DefaultGATracker.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Analytics;
using Android.Runtime;
using System.Net.Http; 
using System.Threading.Tasks;
using Google.Ads.Identifier;
using BELLERIA.Data;

namespace EvdeRio
{
    /// <summary>
    /// Name fixes the Java class name that the manifest entry refers to, so it must match the
    /// manifest if either is renamed.
    /// </summary>
    [Application(Name = "com.evderio.android.EvdeRioApplication", LargeHeap = true,HardwareAccelerated = true)]
	public class EvdeRioApplication : Application
	{
		#region private variables
        public const string GATrackingID_Dev = "YOUR_GA_TRACKING_ID_DEV";
        public const string GATrackingID_Prod = "YOUR_GA_TRACKING_ID_PROD";
        private const string url = "https://mobile.slgnt.eu/api/"; 
		private const string clientID = "YOUR_SELLIGENT_CLIENT_ID";
		private const string privateKey = "YOUR_SELLIGENT_PRIVATE_KEY";
		public Tracker mTracker;
        Google.Ads.Identifier.AdvertisingIdClient.Info adInfo;
		readonly string HEADER_KEY = "YOUR_HEADER_KEY";
		#endregion

		/// <summary>
		/// Xamarin.Android needs this constructor to wrap the application instance that Java
		/// creates; it adds no setup of its own.
		/// </summary>
		public EvdeRioApplication(IntPtr handle, JniHandleOwnership ownerShip)
			: base(handle, ownerShip)
		{
        }

		/// <summary>
		/// Everything before the await runs on the main thread; OnCreate hands control back to
		/// Android at the await, so the advertising ID may be filled in after activities have
		/// started.
		/// </summary>
		public async override void OnCreate()
		{
			base.OnCreate(); 
			Akamai.CYFMonitor.Initialize(this);
          	Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this);
            BusinessPlatform.PlatformType = BusinessPlatformType.FDR;
			Talvador.Droid.Shared.ProviderBootstrapAndroid.Bootstrap(Application.Context);
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
            // The image service gets its own HttpClient instance rather than sharing one with
            // other request code.
            FFImageLoading.ImageService.Instance.Initialize(new FFImageLoading.Config.Configuration
            {
                HttpClient = new HttpClient()
            });
			// The header key is set before any request code can read
			// Talvador.Core.Constants.HeaderKey.
			Talvador.Core.Constants.HeaderKey = HEADER_KEY;
			FdApiClientUrl.TransactionSource = "ANW";
			// Each font slot, including the named ones below, gets either the system default or
			// the default bold typeface.
			Talvador.Droid.Shared.FontHelper.PrimaryTypeface = Android.Graphics.Typeface.DefaultBold;
            Talvador.Droid.Shared.FontHelper.SecondaryTypeface = Android.Graphics.Typeface.Default;
            Talvador.Droid.Shared.FontHelper.TertiaryTypeface = Android.Graphics.Typeface.DefaultBold;

			Talvador.Droid.Shared.FontHelper.Newslab = Android.Graphics.Typeface.DefaultBold;
            Talvador.Droid.Shared.FontHelper.NewslabBook = Android.Graphics.Typeface.Default;
			Talvador.Droid.Shared.FontHelper.NewslabMedium = Android.Graphics.Typeface.DefaultBold;
            Talvador.Droid.Shared.FontHelper.NewslabBold = Android.Graphics.Typeface.DefaultBold;
			Talvador.Droid.Shared.FontHelper.SSGizmo = Android.Graphics.Typeface.Default;
            Talvador.Droid.Shared.FontHelper.SSPika = Android.Graphics.Typeface.Default;
			Talvador.Droid.Shared.FontHelper.GRAPHIK_REGULAR = Android.Graphics.Typeface.Default;
            Talvador.Droid.Shared.FontHelper.VERDANA_BOLD = Android.Graphics.Typeface.DefaultBold;

            // The handler stays attached for the life of the process unless OnTerminate removes
            // it.
            Talvador.Droid.Shared.NetworkConnectivity.NetworkReachabilityChanged += NetworkConnectivity_NetworkReachabilityChanged;

            SetupSelligent();

			OrderService.Instance.OrderModifyCancel();//Clearing Modify Order Details on app launch
            // GetAdvertisingIdInfo blocks and must not be called on the main thread, so it runs
            // inside Task.Run.
            await Task.Run(() => { ConfigureHookLogic(); });
		}

        public void ConfigureHookLogic(){
            
            try
            {

                // If one of the three caught exceptions is thrown, adInfo keeps its earlier value
                // (null on first run) and the copy below is skipped; other exception types are not
                // caught here.
                adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(this.ApplicationContext);

            }
            catch (Java.IO.IOException e)
            {
                Talvador.Core.Log.Exception(e, "Unrecoverable error connecting to Google Play services (e.g.," + "the old version of the service doesn't support getting AdvertisingId).");
            }
            catch (Android.Gms.Auth.GooglePlayServicesAvailabilityException avail)
            {
                Talvador.Core.Log.Exception(avail, "Encountered a recoverable error connecting to Google Play services.");
            }
            catch (Android.Gms.Common.GooglePlayServicesNotAvailableException available)
            {
                Talvador.Core.Log.Exception(available, "Google Play services is not available entirely.");
            }

            // When no ID was retrieved, HookLogicHelper keeps whatever AdID and LatEnabled values
            // it already had.
            if(adInfo!=null)
            {
                HookLogicHelper.instance.AdID = adInfo.Id;
                HookLogicHelper.instance.LatEnabled = adInfo.IsLimitAdTrackingEnabled;
            }
        }

		#region Important Methods

        /// <summary>
        /// Reachability changes are shown only while BaseActivity reports the app in the
        /// foreground; changes that happen in the background are dropped, not queued.
        /// </summary>
        private void NetworkConnectivity_NetworkReachabilityChanged(object sender, Talvador.Droid.Shared.NetworkConnectivity.NetworkStatusEventArgs e)
        {
            if (BaseActivity.isAppInForeGround)
            {
                HelperMethods.DisplayReachbilityStatus();
            }
        }

		/// <summary>
		/// Android calls OnTerminate only in emulated process environments, so on devices the
		/// subscription ends when the process dies.
		/// </summary>
		public override void OnTerminate()
		{
			Talvador.Droid.Shared.NetworkConnectivity.NetworkReachabilityChanged -= NetworkConnectivity_NetworkReachabilityChanged;
		}

		#endregion

		#region properties
		/// <summary>
		/// The tracker is built on the first read with the production tracking ID and reused after
		/// that; exception reporting is re-enabled on every read.
		/// </summary>
		public Tracker DefaultGATracker
		{
			get
			{
				if (mTracker == null)
				{
					var analytics = GoogleAnalytics.GetInstance(this);
					// The dispatch period is in seconds, so queued hits are sent about every 20
					// seconds.
					analytics.SetLocalDispatchPeriod(20);
					mTracker = analytics.NewTracker(GATrackingID_Prod);
				}
				mTracker.EnableExceptionReporting(true);
				return mTracker;
			}
		} 
        #endregion

		public void SetupSelligent()
        {
			Com.Selligent.Sdk.SMManager.Debug = true;
            Com.Selligent.Sdk.SMSettings smsettings = new Com.Selligent.Sdk.SMSettings();
			smsettings.WebServiceUrl = url;
            smsettings.ClientId = clientID;
            smsettings.PrivateKey = privateKey;
			smsettings.RemoteMessageDisplayType = Com.Selligent.Sdk.SMRemoteMessageDisplayType.Automatic;
			smsettings.InAppMessageRefreshType = Com.Selligent.Sdk.SMInAppRefreshType.Minutely;

			// MainActivity and NotificationActivity are set before Start, converted to Java
			// classes that the SDK can launch.
			Com.Selligent.Sdk.SMManager.MainActivity = Java.Lang.Class.FromType(typeof(BottomNavigationMainActivity));
			Com.Selligent.Sdk.SMManager.NotificationActivity = Java.Lang.Class.FromType(typeof(DeepLinkActivity)); 
			Com.Selligent.Sdk.SMManager.Instance.Start(smsettings, this);
			Com.Selligent.Sdk.SMManager.Instance.SetNotificationLargeIcon(Resource.Drawable.icon);
            // The same drawable serves as both the large and the small notification icon.
            Com.Selligent.Sdk.SMManager.Instance.NotificationSmallIcon = Resource.Drawable.icon;
		}
	}
}
