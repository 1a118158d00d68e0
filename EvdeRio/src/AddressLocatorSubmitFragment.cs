/*
 * Shows the end of an address lookup as a panel that slides in from the bottom, using a completion
 * layout or a failure layout chosen by the complete flag. The constructor stores its three flags
 * in Arguments, and OnCreate reads them back, so a recreated instance picks the same layout. In
 * the failure layout the user can submit an email address. If that request succeeds, the fragment
 * replaces itself in its container with a completion instance. When canDeliverFD is set and
 * success is not, an extra button opens the app named by PACKAGE_NAME, or its store page if that
 * app is not installed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Talvador.Core;
using BELLERIA.Data;
using Square.Picasso;

namespace EvdeRio
{
    public class AddressLocatorSubmitFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Used both to look up the installed app's launch intent and to build the store URI when
        /// that lookup fails.
        /// </summary>
        private static string PACKAGE_NAME = "com.evderio.android";

        /// <summary>
        /// Chooses the layout: true picks the completion layout, and false picks the failure layout
        /// with the email form.
        /// </summary>
        private bool complete;
        private bool success;
        /// <summary>
        /// Only matters together with success: the delivery button appears when this is true and
        /// success is false.
        /// </summary>
        private bool canDeliverFD;

        /// <summary>
        /// Used by the system when it recreates the fragment; OnCreate then fills the fields from
        /// Arguments.
        /// </summary>
        public AddressLocatorSubmitFragment()
        {
        }

        /// <summary>
        /// The constructor arguments are also kept in the Arguments bundle, so they are restored
        /// when the system recreates the fragment through the default constructor.
        /// </summary>
        public AddressLocatorSubmitFragment(bool complete, bool success, bool canDeliverFD)
        {
            this.complete = complete;
            this.success = success;
            this.canDeliverFD = canDeliverFD;
            var args = new Bundle();
            args.PutBoolean("complete", complete);
            args.PutBoolean("success", success);
            args.PutBoolean("canDeliverFD", canDeliverFD);
            Arguments = args;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // With no Arguments, all three flags stay false, which gives the failure layout and no
            // delivery button.
            if (Arguments != null)
            {
                complete = Arguments.GetBoolean("complete");
                success = Arguments.GetBoolean("success");
                canDeliverFD = Arguments.GetBoolean("canDeliverFD");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            int layout = 0;

            if (complete)
            {

                layout = Resource.Layout.FragmentAddressLocatorComplete;

            }
            else
            {
                layout = Resource.Layout.FragmentAddressLocatorFailure;

            }

            // Inflate the layout for this fragment
            View view = inflater.Inflate(layout, container, false);


            var closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton);
            // Both layouts have this close button. It removes the fragment with the slide-out
            // animation, and does nothing once the activity is finishing.
            closeButton.Click += (sender, e) =>
            {
                if (!this.Activity.IsFinishing)
                {
                    this.Activity.SupportFragmentManager
                        .BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_in_from_bottom, Resource.Animation.slide_out_to_bottom)
                        .Remove(this)
                        .Commit();
                }
            };

            if (complete)
            {
                BuildCompleteView(view);
            }
            else
            {
                BuildFailureView(view);

            }




            // The same condition hides the done text in BuildCompleteView, so in the completion
            // layout this button takes its place.
            if (canDeliverFD && !success)
            {
                BuildFDButton(view);

            }

            return view;
        }

        private void BuildCompleteView(View view)
        {
            TextView doneTextView = view.FindViewById<TextView>(Resource.Id.doneTextView);

            // Does the same removal as the close button.
            doneTextView.Click += (sender, e) =>
            {
                if (!this.Activity.IsFinishing)
                {
                    this.Activity.SupportFragmentManager
                        .BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_in_from_bottom, Resource.Animation.slide_out_to_bottom)
                        .Remove(this)
                        .Commit();
                }
            };
            if (canDeliverFD && !success)
            {
                doneTextView.Visibility = ViewStates.Gone;
            }
        }

        private void BuildFailureView(View view)
        {
            EditText notifyEmail = view.FindViewById<EditText>(Resource.Id.notifyEmail);

            // Hides the keyboard first, then sends the typed address to AccountService. The
            // fragment can be detached while the request is awaited, so Activity is checked again
            // before it is used.
            view.FindViewById<TextView>(Resource.Id.notifyMeTextView).Click += async (a, b) =>
            {
                // press return/done on keyboard
                var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(notifyEmail.WindowToken, 0);

                var response = await AccountService.Instance.EmailCaptureExRequest(notifyEmail.Text, null);

                if (this.Activity == null)
                {
                    return;
                }

                // Submit email
                if (response.HasErrors)
                {
                    Toast.MakeText(this.Activity, Resource.String.emailcapture_error, ToastLength.Short).Show();

                }
                else if (!this.Activity.IsFinishing)
                {
                    // Passing success false keeps the delivery offer: with canDeliverFD set, the
                    // new completion view hides its done text and shows the delivery button.
                    var newFragment = new AddressLocatorSubmitFragment(true, false, canDeliverFD);
                    this.Activity.SupportFragmentManager
                           .BeginTransaction()
                       .Replace(Resource.Id.modifyDetailsWebViewContent, newFragment)
                       .Commit();
                }
            };
        }

        private void BuildFDButton(View view)
        {
            var fdButton = view.FindViewById<TextView>(Resource.Id.encourageShip);
            fdButton.Visibility = ViewStates.Visible;

            fdButton.Click += (a, b) =>
            {
                // Returns null when the package is not installed. The market URI then sends the
                // user to the store listing instead.
                Intent intent = this.Activity.PackageManager.GetLaunchIntentForPackage(PACKAGE_NAME);

                if (intent == null)
                {
                    //user does not have app, launch play store
                    Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + PACKAGE_NAME);
                    intent = new Intent(Intent.ActionView, uri);
                }
                StartActivity(intent);
            };



        }


    }
}
