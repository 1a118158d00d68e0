/*
 * Presents a help bottom sheet that offers chat, a message form, a phone call and an FAQ page.
 * Each action first dismisses the sheet. The message form and the FAQ page then go into the
 * container id given to the constructor, while chat and the call start activities. After the first
 * layout pass the sheet is forced fully expanded. The close icon dismisses the sheet and also
 * sends "DismissHelpOverlay" through the Xamarin.Forms messaging center.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using DSoft.Messaging;
using EvdeRio;
using System;
using AndroidX.Fragment.App;
using Google.Android.Material.BottomSheet;
using BELLERIA.Data;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class HelpOverlay : BottomSheetDialogFragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Only the second constructor sets this id. The parameterless one leaves it at 0, and the
        /// message and FAQ transactions would then use 0.
        /// </summary>
        private int containerId;
        TextView helpContactNo;
        View createdView;

        public HelpOverlay() { }

        public HelpOverlay(int containerId)
        {
            this.containerId = containerId;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Tapping outside the sheet does not close it; it closes through its own controls.
            if (Dialog != null)
                Dialog.SetCanceledOnTouchOutside(false);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.view_help_overlay, container, false);

            var device = view.FindViewById<TextView>(Resource.Id.textview_help_device);
            var android = view.FindViewById<TextView>(Resource.Id.textview_help_android);
            var online = view.FindViewById<TextView>(Resource.Id.textview_help_online);
            var number = view.FindViewById<TextView>(Resource.Id.textview_conatct_number);
            var chat = view.FindViewById<TextView>(Resource.Id.textview_contact_open_chat);
            helpContactNo = view.FindViewById<TextView>(Resource.Id.textview_help_number);
            var contact = view.FindViewById<TextView>(Resource.Id.textview_contact_1);
            var fqa = view.FindViewById<TextView>(Resource.Id.textview_contact_faq);
            var chatbutton = view.FindViewById<RelativeLayout>(Resource.Id.constraint_contact_open_chat);
            var sendbutton = view.FindViewById<RelativeLayout>(Resource.Id.constraint_contact_us);
            var callbutton = view.FindViewById<RelativeLayout>(Resource.Id.constraint_contact_number);
            var closeImage = view.FindViewById<ImageView>(Resource.Id.imageviewBack);

            device.Typeface = FontHelper.Newslab;
            android.Typeface = FontHelper.TertiaryTypeface;
            online.Typeface = FontHelper.PrimaryTypeface;
            chat.Typeface = FontHelper.SecondaryTypeface;
            number.Typeface = FontHelper.PrimaryTypeface;
            helpContactNo.Typeface = FontHelper.PrimaryTypeface;
            contact.Typeface = FontHelper.SecondaryTypeface;
            fqa.Typeface = FontHelper.SecondaryTypeface;
            fqa.PaintFlags = PaintFlags.UnderlineText;
            // The displayed number depends on the ChefTable flag, and OnCallButtonClick dials the
            // text of this view, so what is shown is what gets dialed.
            helpContactNo.Text = AccountService.Instance.ChefTable ? "1-555-010-0100" : "1-555-010-0200";

            chatbutton.Click += OnOpenChatButtonClick;
            sendbutton.Click += OnSendMessageButtonClick;
            callbutton.Click += OnCallButtonClick;
            fqa.Click += OnFAQlinkClick;
            closeImage.Click += (sender, e) =>
            {
                Dismiss();
                Xamarin.Forms.MessagingCenter.Send(this, "DismissHelpOverlay");
            };

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            createdView = view;
            // OnGlobalLayout removes this listener on its first call, so the sheet is expanded
            // only once.
            createdView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        void OnOpenChatButtonClick(object sender, EventArgs e)
        {
            Dismiss();

            // The activity is checked after Dismiss so that chat is started only from a live,
            // non-finishing activity.
            if (Activity != null && !Activity.IsFinishing)
            {
                var intent = new Android.Content.Intent(Activity, typeof(BoldChatActivity));
                StartActivity(intent);
                Activity.OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
            }
        }

        void OnSendMessageButtonClick(object sender, EventArgs e)
        {
            Dismiss();
            var settingsFragment = new SendMessageOverlay(containerId);
            // The transaction is committed only while this fragment is still attached.
            if (IsAdded)
            {
                Activity.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left)
                    .Replace(containerId, settingsFragment)
                    .AddToBackStack(null)
                    .Commit();
            }

        }

        void OnCallButtonClick(object sender, EventArgs e)
        {
            Dismiss();
            // ACTION_DIAL opens the dialer with the number filled in, and the user still has to
            // place the call.
            var callIntent = new Android.Content.Intent(Android.Content.Intent.ActionDial);
            callIntent.SetData(Android.Net.Uri.Parse("tel:" + helpContactNo?.Text));
            StartActivity(callIntent);
        }
        void OnFAQlinkClick(object sender, EventArgs e)
        {
            Dismiss();
            // Wraps the Xamarin.Forms FAQPage in a support fragment so it can go into the native
            // container.
            var settingsFragment = Xamarin.Forms.Platform.Android.PageExtensions.CreateSupportFragment(new SharedForms.Views.FAQPage(), Activity);
            if (IsAdded)
            {
                Activity.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left)
                    .Replace(containerId, settingsFragment)
                    .AddToBackStack(null)
                    .Commit();
            }

        }



        public void OnGlobalLayout()
        {
            createdView?.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);
            // The sheet's frame is found by the dialog id and set to expanded, so the whole
            // content shows instead of only the peek height.
            var layout = Dialog.FindViewById(Resource.Id.dialog);
            var behavior = BottomSheetBehavior.From((FrameLayout)layout);
            behavior.State = BottomSheetBehavior.StateExpanded;

        }
    }
}
