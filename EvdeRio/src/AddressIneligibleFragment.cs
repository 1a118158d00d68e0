/*
 * Shows a screen for a zip code where delivery is unavailable. It is built by newInstance, so the
 * zip and an eligibility flag travel in the fragment's arguments bundle. OnCreate reads the flag,
 * and OnCreateView wires the views and reveals the two shop controls only when the flag is set.
 * The email field feeds OnNotifyMeClicked, which validates the address, sends it with the stored
 * zip and, on success, rewrites the screen into a thank-you state on the main looper. The activity
 * toolbar is hidden while the view exists and shown again in OnDestroyView, which also drops view
 * references so a late posted update can see that rootView is null.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Java.Lang;
using Android.Graphics;
using AndroidX.AppCompat.App;


namespace EvdeRio
{
    public class AddressIneligibleFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Bundle keys shared by newInstance, OnCreate and OnNotifyMeClicked; the writer and every
        /// reader must use the same string or the value silently reads as its default.
        /// </summary>
        private const string KEY_IS_FD_ELIGIBLE = "key_is_fd_elig";
        private const string ZIP_CODE = "zip_code";
        private View rootView;
        private TextView titleView,noticeView,tryAnotherView,notifyEmailText,notify_me_clear;
        EditText notifyEmailEditView;
        private Button notifyEmailButton,browseStore;
        private ImageView shopFDImageView;
        private Button shopFDButton;
        /// <summary>
        /// Read once in OnCreate; OnCreateView uses it to decide whether the shop controls are
        /// shown and given a click handler.
        /// </summary>
        private bool isFDEligible;
        /// <summary>
        /// Bound to the main looper so the success update posted from OnNotifyMeClicked runs on the
        /// UI thread.
        /// </summary>
        private Handler handler;
        ImageView cross_image;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        /// <summary>
        /// Both values go into Arguments rather than fields; the zip is not read at creation but
        /// only later, when the notify request is sent.
        /// </summary>
        public static AddressIneligibleFragment newInstance(string zip ,bool isFDEligible = false)
        {
            var fragment = new AddressIneligibleFragment();
            var args = new Bundle();
            args.PutBoolean(KEY_IS_FD_ELIGIBLE, isFDEligible);
            args.PutString(ZIP_CODE, zip);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                // A missing key leaves the flag false, and so does an absent Arguments bundle,
                // because the field is never set.
                isFDEligible = Arguments.GetBoolean(KEY_IS_FD_ELIGIBLE, false);
            }
            handler = new Handler(Looper.MainLooper);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.address_ineligible, container, false);

            titleView = rootView.FindViewById<TextView>(Resource.Id.addressIneligible_title);
            // Uppercases whatever title text the layout supplies, once per view creation.
            titleView.Text = titleView.Text.ToUpper();
            noticeView = rootView.FindViewById<TextView>(Resource.Id.addressIneligible_notice);
            tryAnotherView = rootView.FindViewById<TextView>(Resource.Id.addressIneligible_tryAnother);
            // Wraps the existing text in underline markup so the view looks like a link.
            tryAnotherView.TextFormatted = Html.FromHtml("<u>" + tryAnotherView.Text + "</u>");
            tryAnotherView.Click += OnTryAnotherClicked;
            notifyEmailText = rootView.FindViewById<TextView>(Resource.Id.addressIneligible_notify_question);
            notifyEmailEditView = rootView.FindViewById<EditText>(Resource.Id.add_ineligable_email_id_id);
            cross_image = rootView.FindViewById<ImageView>(Resource.Id.cross_image);
            // Looked up on the hosting activity rather than this fragment's view, so it is null
            // when the activity layout has no such toolbar; the null checks below and in
            // OnDestroyView cover that.
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbarId);
            cross_image.Click += Cross_image_Click;
            // Shows the clear control whenever the field holds any text and hides it when the
            // field is empty. It uses notify_me_clear, which is assigned a few lines below; the
            // handler only runs on later text changes.
            notifyEmailEditView.TextChanged += (sender, e) =>
            {

                if (notifyEmailEditView.Text.Length > 0)
                {
                    notify_me_clear.Visibility = ViewStates.Visible;
                }
                else
                {
                    notify_me_clear.Visibility = ViewStates.Gone;
                }
            };
            notifyEmailButton = rootView.FindViewById<Button>(Resource.Id.addressIneligible_notify_button);
            notify_me_clear = rootView.FindViewById<TextView>(Resource.Id.notify_me_clear);
            notify_me_clear.Click += (sender, e) =>
            {
                notifyEmailEditView.Text = "";
            };
            browseStore = rootView.FindViewById<Button>(Resource.Id.addressIneligible_browse_button);
            browseStore.Click += BrowseStore_Click;
            notifyEmailButton.Click += OnNotifyMeClicked;
            shopFDButton = rootView.FindViewById<Button>(Resource.Id.addressIneligible_shopFD);

            shopFDImageView = rootView.FindViewById<ImageView>(Resource.Id.addressIneligible_newLogoImageView);

            // Required for OnCreateOptionsMenu to be called, which hides every item of the
            // inflated menu.
            HasOptionsMenu = true;

            // Without the flag, both shop controls keep their layout visibility and receive no
            // click handler.
            if (isFDEligible)
            {
                shopFDButton.Visibility = ViewStates.Visible;
                shopFDButton.Click += OnShopFDClicked;

                shopFDImageView.Visibility = ViewStates.Visible;
                shopFDImageView.Click += OnShopFDClicked;
                
               
            }
            if (toolbar != null)
            {
                // Hidden for the lifetime of this view; OnDestroyView makes it visible again.
                toolbar.Visibility = ViewStates.Gone;
            }
            // When that platform flag is set, recolors the container and both buttons with the
            // color from resources.
            if (BusinessPlatform.IsFDR)
            {
                rootView.FindViewById<LinearLayout>(Resource.Id.add_ineligable_linear_id).SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fdr_appcolor,Activity));
                notifyEmailButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fdr_appcolor, Activity));
                browseStore.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fdr_appcolor, Activity));
            }
            return rootView;
        }

        private void Cross_image_Click(object sender, EventArgs e)
        {
           
            // Ignores a click that arrives after the fragment is detached, when FragmentManager
            // and Activity cannot be used.
            if (IsAdded)
            {
                
                AndroidX.Fragment.App.FragmentTransaction ft = FragmentManager.BeginTransaction();
                
               
                // Removes this fragment and then also pops the top entry of the activity's back
                // stack, so one tap does both.
                ft.Remove(this);
                ft.Commit();
                Activity.SupportFragmentManager.PopBackStack();
            }
        }

        private void DisplayError(string message)
        {
            // Wraps the text in an FdResponse so the same alert helper used for service errors can
            // display it.
            FdAlertHelper.ShowResponseAlert(new FdResponse { ErrorString = message });
        }

        private void BrowseStore_Click(object sender, EventArgs e)
        {
            var currentVersion = Android.OS.Build.VERSION.SdkInt;
            var manager = (ActivityManager)Context.GetSystemService(Context.ActivityService);
            // For SDK levels above 21, the top activity comes from the first app task; older
            // levels read it from GetRunningTasks(1). In both branches, a class name containing
            // "CheckoutActivity" finishes the activity, and any other name switches to the Home
            // tab.
            if ((int)currentVersion > 21)
            {
                //Checkout page is fragment based not activity. So if the user is enters the ZipCode from checkout activity which is a fragment back button wont work properlt if we call finish();
                var name = manager.AppTasks[0].TaskInfo.TopActivity.ClassName;
                //here "CheckoutActivity" indicates address page is invoked from Profile>>ViewCart
                if (name.Contains("CheckoutActivity"))
                {
                    //finish here sole to close the checkout page and CheckoutPage will dismiss.
                    Activity.Finish();
                }
                else
                {
                    FormsHelper.SwitchToTab(GlobalTabSection.Home);
                }
            }
            else
            {
                var name = manager.GetRunningTasks(1)[0].TopActivity.ClassName;
                if (name.Contains("CheckoutActivity"))
                {
                    Activity.Finish();
                }
                else
                {
                    FormsHelper.SwitchToTab(GlobalTabSection.Home);
                }
            }

        }

        private void OnTryAnotherClicked(object sender, EventArgs e)
        {
            // Reverses the most recent back-stack transaction.
            Activity.SupportFragmentManager.PopBackStack();
        }

        private async void OnNotifyMeClicked(object sender, EventArgs e)
        {
            // Empty text gets the error alert. Non-empty text must match Android's email pattern
            // after trimming; otherwise a plain alert is shown and no request is sent.
            if (TextUtils.IsEmpty(notifyEmailEditView.Text))
            {
                DisplayError("Email-Id cannot be empty.");
                return;
            }
            if (Android.Util.Patterns.EmailAddress.Matcher(notifyEmailEditView.Text.Trim()).Matches())
            {
                HelperMethods.HideKeyboard(Activity);

                // Sends the trimmed email together with the zip stored by newInstance.
                var response = await AccountService.Instance.EmailCaptureExRequest(notifyEmailEditView.Text.Trim(), Arguments.GetString(ZIP_CODE));
                if (response.HasErrors)
                {                   
                    FdAlertHelper.ShowResponseAlert(response);
                }
                else
                {
                    // Posted to the main-looper handler, and it checks rootView first because the
                    // view may have been destroyed during the await; OnDestroyView sets rootView
                    // to null.
                    handler.Post(() =>
                    {
                        if (rootView == null)
                        {
                            return;
                        }
                        // On success the screen becomes a thank-you message: the email entry
                        // controls and the try-another link are hidden, and the browse button is
                        // shown.
                        titleView.Text = "Thanks!";
                        noticeView.Text = "We hope to see you soon.";
                        noticeView.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
                        notifyEmailButton.Visibility =  ViewStates.Gone;
                        notifyEmailEditView.Visibility =  ViewStates.Gone;
                        notifyEmailText.Visibility =  ViewStates.Gone;
                        notify_me_clear.Visibility = ViewStates.Gone;
                        tryAnotherView.Visibility = ViewStates.Gone;
                        browseStore.Visibility = ViewStates.Visible;
                    });
                }

            }
            else { Talvador.Core.AlertHelper.ShowAlert("Email is not valid!"); }

        }

        static void OnRootTouch(object sender, View.TouchEventArgs e)
        {
            // Prevent event pass-through to underlying views visible behind the fragment
            e.Handled = true;
        }

        private void OnShopFDClicked(object sender, EventArgs e)
        {
            HelperMethods.HideKeyboard(Activity);
            var manager = Context.PackageManager;
            // If the package manager returns a launch intent for this package, the installed app
            // is opened. Otherwise the market URI is tried, and when no activity handles it,
            // ActivityNotFoundException leads to the web store page.
            Intent intent = manager.GetLaunchIntentForPackage("com.evderio.android");
            if (intent == null)
            {
                try
                {
                    //Reference: http://stackoverflow.com/questions/21505941/intent-to-launch-market-with-specific-application-package-name-and-mimetype
                    var marketIntent = new Intent(Intent.ActionView,
                                                  Android.Net.Uri.Parse("market://details?id=com.evderio.android"));
                    StartActivity(marketIntent);
                }
                catch (ActivityNotFoundException)
                {
                    // if there is no market or browser then we deadend the user, too bad
                    var uriIntent = new Intent(Intent.ActionView,
                                               Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.evderio.android"));
                    StartActivity(uriIntent);
                }
            }
            else
            {
                Context.StartActivity(intent);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Inflates the login menu and then hides every item, so this screen shows none of that
            // menu's actions.
            inflater.Inflate(Resource.Menu.action_login_menu, menu);
            var count = menu.Size();
            for (int i = 0; i < count; i++)
            {
                menu.GetItem(i).SetVisible(false);
            }
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnDestroyView()
        {
            // Unsubscribes handlers and nulls the view fields so the destroyed hierarchy is no
            // longer reachable from this fragment. A pending success update then finds rootView
            // null and stops.
            base.OnDestroyView();
            if (rootView != null)
            {
                rootView.Touch -= OnRootTouch;
                rootView = null;
            }

            titleView = null;
            tryAnotherView = null;
            notifyEmailEditView = null;
            if (notifyEmailButton != null)
            {
                notifyEmailButton.Click -= OnNotifyMeClicked;
                notifyEmailButton = null;
            }
            if (shopFDImageView != null)
            {
                shopFDImageView.Click -= OnShopFDClicked;
                shopFDImageView = null;
            }
            if (shopFDButton != null)
            {
                shopFDButton.Click -= OnShopFDClicked;
                shopFDButton = null;
            }
            if(toolbar != null)
            {
                // Restores the toolbar that OnCreateView hid.
                toolbar.Visibility = ViewStates.Visible;
            }
        }
    }
}
