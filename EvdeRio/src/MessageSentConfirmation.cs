/*
 * Shows a message-sent confirmation screen with styled fonts. Its creation sets the activity
 * toolbar title to MessageSentSuccess, and its OK button pops the activity's back stack.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using System;

namespace EvdeRio
{
    public class MessageSentConfirmation : Fragment
    {

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //Updating the ToolBar Header title
            var ToolBarTitle = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            ToolBarTitle.SetTitle(Resource.String.MessageSentSuccess);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_message_uploaded_success, container, false);

            TextView header = view.FindViewById<TextView>(Resource.Id.textview_page_headline);
            TextView Cannedmsg = view.FindViewById<TextView>(Resource.Id.textview_canned_text);
            TextView OkButton = view.FindViewById<TextView>(Resource.Id.textview_ok_btn);
            header.Typeface = FontHelper.PrimaryTypeface;
            Cannedmsg.Typeface = FontHelper.SecondaryTypeface;
            OkButton.Typeface = FontHelper.PrimaryTypeface;
            OkButton.Click += (sender, e) => 
            {
                // Pops one entry, returning to the screen that was under this one.
                Activity.SupportFragmentManager.PopBackStack();
            };
            return view;
        }
        
    }
}
