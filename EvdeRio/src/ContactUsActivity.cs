/*
 * Hosts the shared ContactUsPage in a dialog-themed portrait activity with a toolbar. Both the up
 * arrow and back close it with a slide-down exit animation. Creating it registers it as the
 * current activity and points the shared progress spinner at its layout.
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
    [Activity(Label = "Contact Us", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenLayout)]
    public class ContactUsActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FrameLayoutWithToolbar);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = "Contact Us";
            RegisterActivity.CurrentActivity = this;

            ProgressHelperAndroid.ProgressSpinner = FindViewById<Android.Widget.LinearLayout>(Resource.Id.progressSpinnerLayout);
            // The fragment transaction is skipped when the activity is already finishing, so no
            // page is built for a closing screen.
            if (!IsFinishing)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameContent, new ContactUsPage().CreateSupportFragment(this)).Commit();
            }
        }
		
		public override void OnBackPressed()
		{
			// Finish is called directly instead of the base handler. The transition override after
			// it sets the exit animation.
			Finish();
			OverridePendingTransition(Resource.Animation.anim_no_change, Resource.Animation.anim_exit_down);
		}

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar up arrow reports Android's Home id. Routing it through OnBackPressed
            // gives it the same exit animation.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
