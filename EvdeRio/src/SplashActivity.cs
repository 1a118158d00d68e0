/*
 * Launcher activity that shows the splash layout, starts App Center and analytics, and waits until
 * AccountService reports an established session. It then opens BottomNavigationMainActivity,
 * passes on the launch extras (plus the link data on a deep link), and finishes. Pressing back
 * during the wait finishes the activity, and the IsFinishing check then skips navigation.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace EvdeRio
{
    [Activity(Label = "EvdeRio", MainLauncher = true, Theme = "@style/Theme.EvdeRioTheme", ScreenOrientation = ScreenOrientation.Behind, Name = "com.evderio.android.SplashActivity")]
	public class SplashActivity : BaseActivity
	{
		CancellationTokenSource cts;
        public const string AppCenterProdTrackingID = "<appcenter-prod-app-secret>";
        public const string AppCenterDevTrackingID = "<appcenter-dev-app-secret>";
        private bool isCalledFromDeepLink = false;
		protected async override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			this.RequestedOrientation = Resources.GetBoolean(Resource.Boolean.portrait_only) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

			SetContentView (Resource.Layout.Splashscreen);

			var app = (EvdeRioApplication)Application;

            // Decides whether DisplayMainActivity forwards this intent's data URI and marks the
            // transition as not coming from the splash screen.
            isCalledFromDeepLink = Intent.GetBooleanExtra("isDeepLink", false);

            InsightsHelper.LogToAppCenter = true;
            AppCenter.Start(AppCenterProdTrackingID, typeof(Analytics), typeof(Crashes));
			IGoogleAnalyticsProvider analyticsProvider = new GoogleAnalyticsProviderDroid(app.DefaultGATracker);
            AnalyticsService.Initialize(analyticsProvider, new SelligentProviderAndroid());
                       
            FindViewById<Android.Widget.TextView>(Resource.Id.top_title).Typeface = FontHelper.SecondaryTypeface;
			// Account initialization runs on the thread pool and is not awaited; the session task
			// below gates what follows.
			var task = Task.Run (() => 
			{
				return AccountService.Instance.InitializeWithCancellationToken (new CancellationTokenSource ());
			});

			// Task.Run unwraps the returned task, so this await ends only when sessionEstablished
			// completes.
			await Task.Run(() =>
			{
				return AccountService.Instance.sessionEstablished.Task;
			});

			// Started without waiting, so navigation does not depend on it.
			Task.Run (() =>
			{
				ExpressService.Instance.Initialize ();
			});
            
            try
			{
				cts = new CancellationTokenSource ();
				// Navigation runs on the main thread; after a back press, IsFinishing is true and
				// no screen is opened.
				MainThreadHelper.InvokeOnMainThreadIfRequired (() => {
					if (!IsFinishing)
						DisplayMainActivity();
				});
			}
			catch (OperationCanceledException e) 
			{
				Console.WriteLine ("Cancel Async Operation : {0}", e.Message);
			}
			catch (ObjectDisposedException e) 
			{
				Console.WriteLine ("Cancel Async Operation : {0}", e.Message);
			}
			catch (System.Exception e) 
			{
				Console.WriteLine ("exeption : {0}", e.Message);
			}
		}

		protected override void OnResume ()
		{
			base.OnResume ();
            RegisterActivity.CurrentActivity = this;
		}

		public override void OnBackPressed ()
		{
			// cts is still null if back is pressed before the session wait ends, hence the
			// null-conditional calls.
			cts?.Cancel();
			cts?.Dispose();
			Finish ();
		}
		protected override void OnStart ()
		{
			base.OnStart ();
		}
		protected override void OnStop ()
		{
			base.OnStop ();
		}

		void DisplayMainActivity()
		{
            if (isCalledFromDeepLink)
            {
                // The deep-link path passes the original data URI with ActionPick and sets
                // TransitionedFromSplashScreen to false.
                var intent = new Intent(Intent.ActionPick, this.Intent.Data, this.ApplicationContext, typeof(BottomNavigationMainActivity));
                intent.PutExtra("TransitionedFromSplashScreen", false);
                if (this.Intent.Extras != null)
                {
                    intent.PutExtras(this.Intent.Extras);
                }
                StartActivity(intent);

                // A zero animation makes the switch from splash immediate.
                OverridePendingTransition(0, 0);
            }
            else
            {
                var intent = new Intent(this.ApplicationContext, typeof(BottomNavigationMainActivity));
                intent.PutExtra("TransitionedFromSplashScreen", true);
                if (this.Intent.Extras != null)
                {
                    intent.PutExtras(this.Intent.Extras);
                }
                StartActivity(intent);
                OverridePendingTransition(0, 0);
            }
			// Finishing removes the splash from the back stack, so back from the main screen does
			// not return here.
			Finish ();
		}
	}
}
