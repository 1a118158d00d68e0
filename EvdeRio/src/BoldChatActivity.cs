/*
 * Hosts a BoldChat live-chat view. OnCreate builds a chat session bound to the view and wires a
 * close button; OnResume registers this activity as the session listener and starts the session,
 * and OnPause removes the listener. Session start and end write the isChatSessionStarted flag to
 * both the app's shared-preference helper and Xamarin.Essentials preferences. When the chat form
 * appears, its name and email are prefilled from the signed-in account. A closed session or the
 * close button finishes the activity with a fade.
 */
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.App;
using Android.OS;
using Com.Boldchat.Sdk;
using Android.Views;
using Com.Boldchat.Visitor.Api;
using BELLERIA.Data;
using Talvador.Droid.Shared;
using Java.Util;
using Android.Widget;
using Android.Content;
using Android.Graphics;

namespace EvdeRio
{
    [Activity(Label = "Customer Support", Theme = "@style/ThemeBoldChat.SDS", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BoldChatActivity : AppCompatActivity, BoldChatSession.IBoldChatSessionListener, BoldChatSession.IChatFormListener
    {
        private BoldChatSession boldChat;
        private BoldChatView boldChatView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.BoldChatLayout);


            boldChatView = FindViewById<BoldChatView>(Resource.Id.chatView);
            TextView headerText = FindViewById<TextView>(Resource.Id.headerText);
            ImageView closeImageView = FindViewById<ImageView>(Resource.Id.closeButton);

            boldChatView.SetBackgroundColor(Color.White);
            headerText.Typeface = FontHelper.Newslab;
            
            // The listener is removed before finishing so the session stops calling back into this
            // activity.
            closeImageView.Click += (sender, e) =>
            {
                boldChat.RemoveListener();
                Finish();
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };
            BoldChatSession.Builder builder = new BoldChatSession.Builder(boldChatView, "YOUR_BOLDCHAT_API_KEY").SetChatFormListener(this);
            boldChat = builder.Build();
            AnalyticsService.PageView("BoldChatActivity", "LiveChat");
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Registration and start run on every resume, pairing with the listener removal in
            // OnPause.
            boldChat.SetListener(this);
            boldChat.Start();
        }

        protected override void OnPause()
        {
            base.OnPause();
            boldChat.RemoveListener();
        }

        /// <summary>
        /// Fades the view from transparent to opaque over the given milliseconds; for zero or a
        /// negative duration it only makes the view visible.
        /// </summary>
        private static void show(View v, int animationDuration)
        {
            if (animationDuration > 0)
            {
                v.Alpha = 0.0f;
                v.Visibility = ViewStates.Visible;
                v.Animate().SetDuration(animationDuration).Alpha(1.0f);
                return;
            }
            v.Visibility = ViewStates.Visible;
        }
        public void ChatSessionCreated()
        {
        }

        public void ChatSessionStarted()
        {
            HelperMethods.PutSharedBooleanData("isChatSessionStarted", true, this);
            // The shared help page reads the flag from Xamarin.Essentials' store.
            Xamarin.Essentials.Preferences.Set("isChatSessionStarted", true);
            
        }
        public void MessageArrived(string message, string sender, Java.Util.Date sent)
        {
        }
        public void OperatorTyping()
        {
        }
        public void ChatSessionEnded()
        {
            // Ending clears the flag in both stores, but the activity stays open until the session
            // is closed or the close button is tapped.
            HelperMethods.PutSharedBooleanData("isChatSessionStarted", false, this);
            Xamarin.Essentials.Preferences.Set("isChatSessionStarted", false);
            boldChat.RemoveListener();
        }
        public void ChatSessionClosed()
        {
            boldChat.RemoveListener();
            Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
        }

        // form found and loaded successfully
        public bool OnFormShow(Form form)
        {
            // Returns true only for a non-null form. The name is the first and last names joined
            // by a space, so Ana and Ruiz give Ana Ruiz; the email field takes the account user
            // name.
            if (form != null)
            {
                FormField nameFormField = form.GetFormField("name");
                if (nameFormField != null)
                {
                    nameFormField.Value = AccountService.Instance.CurrentFirstName + " " + AccountService.Instance.CurrentLastName;
                }

                FormField emailFormField = form.GetFormField("email");
                if (emailFormField != null)
                {
                    emailFormField.Value = AccountService.Instance.CurrentUserName;
                }
                return true;
            }
            return false;
        }

    }
}
