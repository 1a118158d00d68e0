/*
 * Hosts SendUsMessagePage in a dialog-themed portrait activity with a titled toolbar. Creating it
 * makes it the current activity and binds the shared progress spinner to its layout. Back and the
 * up arrow close it with a slide-down exit animation.
 */
using Android.App;
using Xamarin.Forms.Platform.Android;
using SharedForms.Views;
using Talvador.Droid.Shared;
using AndroidX.AppCompat.Widget;
using Android.OS;
using Android.Views;

namespace EvdeRio
{
    [Activity(Label = "Send Us a Message", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenLayout)]
    public class SendMessageActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FrameLayoutWithToolbar);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = "Send Us a Message";
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<Android.Widget.LinearLayout>(Resource.Id.progressSpinnerLayout);
            // The page fragment is skipped when the activity is already finishing.
            if (!IsFinishing)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameContent, new SendUsMessagePage().CreateSupportFragment(this)).Commit();
            }
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar up arrow arrives as Android's Home id and is sent through OnBackPressed
            // for the same exit animation.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // The transition override comes after the base back handling so that it applies to
            // this activity's exit.
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.anim_no_change, Resource.Animation.anim_exit_down);
        }
    }
}
