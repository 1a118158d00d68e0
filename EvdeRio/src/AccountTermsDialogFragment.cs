/*
 * Shows terms text as HTML in a full-screen dialog with no title. The dialog closes when its
 * content area is tapped or when the fragment pauses. The text comes from the constructor; when
 * none was given, the SMS terms of use are fetched from HelpTopicsService after the view is
 * created.
 */
using Android.Content;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;

namespace EvdeRio
{
    using Android.App;
    using Android.OS;
    using AndroidX.Fragment.App;

    public class AccountTermsDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        private View rootView;
        private TextView mainTextArea;
        private string termsData;

        /// <summary>
        /// This parameterless constructor lets the framework re-create the fragment; a re-created
        /// instance has no termsData and so fetches the SMS terms.
        /// </summary>
        public AccountTermsDialogFragment()
        {
        }

        public AccountTermsDialogFragment(string termsData)
        {
            this.termsData = termsData;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.account_terms_dialog, container, false);
            mainTextArea = rootView.FindViewById<TextView>(Resource.Id.center_content_text);
            // Lets the TextView scroll its own content.
            mainTextArea.MovementMethod = new ScrollingMovementMethod();
            rootView.FindViewById<View>(Resource.Id.center_content).Click += (sender, e) => { Dismiss(); };
            LoadTerms();
            return rootView;
        }
        private async void LoadTerms()
        {

            // A string supplied through the constructor skips the fetch; otherwise only the Detail
            // of the fetched topic is used.
            if (termsData == null)
            {
                termsData = (await HelpTopicsService.Instance.GetSmsTermsOfUse()).Detail;
            }

            // The fetch can finish after OnDestroyView cleared mainTextArea; the text is then kept
            // but not shown.
            if (mainTextArea != null)
            {
                mainTextArea.TextFormatted = Android.Text.Html.FromHtml(termsData);
            }
        }
        /// <summary>
        /// Builds a dialog with no title whose window fills the screen, with an empty
        /// RelativeLayout as its initial content.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var rootView = new RelativeLayout(Activity);
            var rl = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            rootView.LayoutParameters = rl;

            var dialog = new Dialog(Activity);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog.SetContentView(rootView);

            dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            return dialog;
        }
        public override void OnPause()
        {
            base.OnPause();
            // Dismissing on pause keeps the dialog from staying up once the screen goes to the
            // background.
            Dismiss();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            rootView = null;
            mainTextArea = null;
        }
    }
}
