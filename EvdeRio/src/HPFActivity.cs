/*
 * Hosts HPFPage in a large dialog-themed activity and passes it the url and type string extras
 * from the launching intent. The toolbar title depends on type. Both back and the toolbar up arrow
 * close the activity with a slide-down exit animation.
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
    [Activity(Label = "Add Payment", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenLayout)]
    public class HPFActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FrameLayoutWithToolbar);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            var url = this.Intent.GetStringExtra("url");
            var type = this.Intent.GetStringExtra("type");
            // Only the exact type "CC" gives the card title. Any other value, an empty string or a
            // missing extra falls back to the banking title.
            SupportActionBar.Title = !string.IsNullOrEmpty(type) && type.Equals("CC") ? "Add Credit / Debit Card" : "Add Banking Details";
            if (!IsFinishing)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameContent, new HPFPage(url,type).CreateSupportFragment(this)).Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Both values are refreshed on each resume, so the current-activity reference and the
            // progress spinner point at this screen whenever it is in front.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<Android.Widget.LinearLayout>(Resource.Id.progressSpinnerLayout);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow is routed through OnBackPressed so it gets the same exit animation as
            // the back key.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.anim_enter_no_change, Resource.Animation.anim_exit_down);
        }
    }
}
