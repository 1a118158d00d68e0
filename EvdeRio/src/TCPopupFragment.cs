/*
 * Shows a terms-and-conditions dialog and reports the outcome through a task that the caller
 * awaits as ClickedButtonTask. Tapping Agree completes it with the server's acknowledgement
 * response, and cancelling the dialog completes it with null. OnCreateView greets the user by
 * first name and wires the customer-agreement and privacy-policy links to overlay popups. The
 * completion source is created once per instance, and both completion paths check IsCompleted so
 * that only the first outcome is kept.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Xamarin.Auth;

namespace EvdeRio
{
    public class TCPopupFragment : DialogFragment
    {
        View termsRootView;
        AlertDialog termsPopUpDialog;
        TextView termsHeader, termsBody, termsViewCust, termsPrivacyPolicy;
        public TextView termsAgree;

        /// <summary>
        /// The source is created in the constructor, so ClickedButtonTask can be awaited as soon as
        /// the fragment exists, even before it is shown.
        /// </summary>
        public System.Threading.Tasks.TaskCompletionSource<FdResponse> _clickedButtonTask;
        public System.Threading.Tasks.Task<FdResponse> ClickedButtonTask { get { return _clickedButtonTask.Task; } }

        public TCPopupFragment()
        {
            _clickedButtonTask = new System.Threading.Tasks.TaskCompletionSource<FdResponse>();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            termsRootView = inflater.Inflate(Resource.Layout.fragment_tc_popup, container, false);

            termsHeader = termsRootView.FindViewById<TextView>(Resource.Id.textview_tc_header);
            termsBody = termsRootView.FindViewById<TextView>(Resource.Id.textview_tc_body);
            termsViewCust = termsRootView.FindViewById<TextView>(Resource.Id.textview_tc_viewcustagreement);
            termsPrivacyPolicy = termsRootView.FindViewById<TextView>(Resource.Id.textview_privacypolicy_label);
            termsAgree = termsRootView.FindViewById<TextView>(Resource.Id.button_tc_agree);

            // With first name "Sam" this reads "Hello Sam,\n" followed by the terms text; with a
            // null name it reads "Hello,\n" followed by the terms text.
            termsHeader.Text = "Hello" + (AccountService.Instance.CurrentFirstName != null ? " " + AccountService.Instance.CurrentFirstName : "") + ",\n" + Resources.GetString(Resource.String.terms_and_conditions_text);
            termsHeader.Typeface = FontHelper.PrimaryTypeface;
            termsBody.Typeface = FontHelper.SecondaryTypeface;
            termsViewCust.Typeface = FontHelper.PrimaryTypeface;
            termsPrivacyPolicy.Typeface = FontHelper.PrimaryTypeface;
            termsAgree.Typeface = FontHelper.PrimaryTypeface;

            termsViewCust.Click += TermsViewCust_Click;
            termsPrivacyPolicy.Click += TermsPrivacyPolicy_Click;
            termsAgree.Click += TermsAgree_Click;

            return termsRootView;
        }

        private void TermsViewCust_Click(object sender, EventArgs e)
        {
            HelperMethods.PopUpOverlay(PopUpType.TERMS, termsPopUpDialog, Activity);
        }

        private void TermsPrivacyPolicy_Click(object sender, EventArgs e)
        {
            HelperMethods.PopUpOverlay(PopUpType.PRIVACYPOLICY, termsPopUpDialog, Activity);
        }

        private async void TermsAgree_Click(object sender, EventArgs e)
        {
            // The app source sent with the acknowledgement is "FD" on the FDR platform and "FDX"
            // everywhere else.
            string AddSource;

            if (BusinessPlatform.IsFDR)
            {
                AddSource = "FD";
            }
            else
            {
                AddSource = "FDX";
            }

            var request = new AcknowledgeTermsAndConditionsRequest()
            {
                AppSource = AddSource
            };
            var result = await AccountService.Instance.SetAcknowledgeTerms(request);

            // SetResult throws if the task is already complete, so a repeated tap or an earlier
            // cancel leaves the first result in place.
            if (!_clickedButtonTask.Task.IsCompleted)
            {
                _clickedButtonTask.SetResult(result);
            }
        }

        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            // A null result tells the awaiting caller that the terms were dismissed without
            // agreement.
            if (!_clickedButtonTask.Task.IsCompleted)
            {
                _clickedButtonTask.SetResult(null);
            }
        }
    }
}
