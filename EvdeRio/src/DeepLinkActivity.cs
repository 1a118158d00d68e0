/*
 * Acts as a short-lived entry point for deep links: it forwards the incoming intent's data and
 * extras, flagged with isDeepLink, and then finishes. If the main tabbed activity already exists
 * the link goes there; otherwise the app starts through SplashActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Xamarin.Forms; 

namespace EvdeRio
{
    [Activity(Label = "EvdeRio", Name = "com.evderio.android.DeepLinkActivity", Theme = "@style/Theme.EvdeRioTheme", ScreenOrientation = ScreenOrientation.Portrait)]

    public class DeepLinkActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Orientation is chosen at runtime from the device idiom, landscape on tablets and
            // portrait otherwise. This overrides the portrait value in the attribute.
            RequestedOrientation = Device.Idiom == TargetIdiom.Tablet ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
        

            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                DisplayMainActivity();
            });
        }

        private void DisplayMainActivity()
        {
            if (BottomNavigationMainActivity.Instance != null)
            {
                //The app is in background
                var mainActivityIntent = new Intent(Intent.ActionPick, Intent.Data, ApplicationContext, typeof(BottomNavigationMainActivity));
                // ClearTop together with SingleTop brings the existing main activity forward and
                // hands it the new intent instead of stacking another copy.
                mainActivityIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                mainActivityIntent.PutExtra("isDeepLink", true);
                if (Intent.Extras != null)
                {
                    mainActivityIntent.PutExtras(Intent.Extras);
                }
                StartActivity(mainActivityIntent);
                // Passing zero for both animations removes the transition, so the hop through this
                // activity is not visible.
                OverridePendingTransition(0, 0);
            }
            else
            {
                var intent = new Intent(Intent.ActionPick, Intent.Data, ApplicationContext, typeof(SplashActivity));
                intent.PutExtra("isDeepLink", true);
                if (Intent.Extras != null)
                {
                    intent.PutExtras(Intent.Extras);
                }
                StartActivity(intent);
                OverridePendingTransition(0, 0);
            }
            Finish();
        }
    }
}
