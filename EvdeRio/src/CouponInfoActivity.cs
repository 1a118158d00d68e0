/*
 * Shows the cart's CouponInfoPage in a dialog-themed portrait activity without a toolbar and
 * closes it with a slide-down exit animation on back.
 */
using Android.App;
using Xamarin.Forms.Platform.Android;
using SharedForms.Views.Cart;
using Talvador.Droid.Shared;
using Android.OS;

namespace EvdeRio
{
    [Activity(Label = "Coupon Information", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenLayout)]
    public class CouponInfoActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FrameLayoutWithToolbar);
            if (!IsFinishing)
            {
                // The page goes into the frameLayout container of the shared layout.
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout, new CouponInfoPage().CreateSupportFragment(this)).Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // This is set on every resume, not only on create, so shared helpers keep targeting
            // this screen after it returns to the front.
            RegisterActivity.CurrentActivity = this;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.anim_enter_no_change, Resource.Animation.anim_exit_down);
        }
    }
}
