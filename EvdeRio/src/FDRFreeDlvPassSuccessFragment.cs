/*
 * Shows the free delivery pass success modal with two exits: opening pass settings inside the same
 * activity, or finishing the activity with an Ok result. The settings button swaps the host's
 * checkoutFragmentContainer for the opted-in page and adds it to the back stack, so Back returns
 * to this screen.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using SharedForms.ViewModels;
using SharedForms.Views;
using Xamarin.Forms.Platform.Android;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class FDRFreeDlvPassSuccessFragment : Fragment
    {
        public FDRFreeDlvPassSuccessFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Title, description and both buttons get distinct typefaces; the layout must contain all
        /// four ids.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FDR_Modal_FreeDlvPass_Success, container, false);

            var btnDlvPassSettings = view.FindViewById<TextView>(Resource.Id.btnDlvPassSettings);
            btnDlvPassSettings.Click += BtnDlvPassSettings_Click;
            var btnStartSaving = view.FindViewById<TextView>(Resource.Id.btnStartSaving);
            btnStartSaving.Click += BtnStartSaving_Click;
            var lblSaving = view.FindViewById<TextView>(Resource.Id.lblSaving);
            var lblSavingDesc = view.FindViewById<TextView>(Resource.Id.lblSavingDesc);

            lblSaving.Typeface = FontHelper.PrimaryTypeface;
            lblSavingDesc.Typeface = FontHelper.SecondaryTypeface;
            btnStartSaving.Typeface = FontHelper.VERDANA_BOLD;
            btnDlvPassSettings.Typeface = FontHelper.SecondaryTypeface;

            return view;
        }

        /// <summary>
        /// Navigation is skipped if the fragment is detached or the activity is finishing.
        /// </summary>
        private void BtnDlvPassSettings_Click(object sender, EventArgs e)
        {
            if (Activity != null && !Activity.IsFinishing && IsAdded)
            {
                var modalFragment = new DPFreeTrialOptedPage().CreateSupportFragment(this.Activity);
                // The four animations are enter, exit, pop-enter and pop-exit; the back-stack
                // entry lets the back button reverse to this fragment.
                Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.fade_in, Resource.Animation.slide_out_bottom, Resource.Animation.fade_in2, Resource.Animation.slide_out_bottom2).Replace(Resource.Id.checkoutFragmentContainer, modalFragment).AddToBackStack(null).Commit();
            }
        }

        private void BtnStartSaving_Click(object sender, EventArgs e)
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                // Ok is returned to whichever activity started this one for a result, then the
                // activity slides out to the bottom.
                Activity.SetResult(Android.App.Result.Ok);
                Activity.Finish();
                Activity.OverridePendingTransition(Resource.Animation.slide_out_bottom, Resource.Animation.fade_out);
            }
        }
    }
}
