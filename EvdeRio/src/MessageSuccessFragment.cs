/*
 * Displays a summary of a contact message that was just sent, taken from the SentMessageResponse
 * given to the constructor. The layout's text views are given their fonts and filled from that
 * response. For a logged-in user the order row is hidden and a shared boolean flag is stored. The
 * cross icon pops the back stack, and view destruction then triggers the cleanup in OnDestroyView.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using AndroidX.Fragment.App;

namespace EvdeRio
{
    /// <summary>
    /// Holds the order, subject and message text that FDRContactUsFragment passes to this screen
    /// for display.
    /// </summary>
    public class SentMessageResponse
    {
        public string Order { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }

    public class MessageSuccessFragment : BaseFragment
    {
        SentMessageResponse response;
        /// <summary>
        /// This constructor leaves response null, and the null-conditional reads in SetFields then
        /// show empty text.
        /// </summary>
        public MessageSuccessFragment() { }
        bool isCalledfromChat = false;
        public MessageSuccessFragment( SentMessageResponse response)
        {
            this.response = response;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.MsgSuccessLayout, container, false);
            if (Arguments != null)
                this.isCalledfromChat = Arguments.GetBoolean("IsCalledFromLiveChat",false);

            if (AccountService.Instance.IsLoggedIn)
            {
                // Stores "IsMsgSuccesFragOpen" as true in shared data, for logged-in users only.
                HelperMethods.PutSharedBooleanData("IsMsgSuccesFragOpen", true, Activity);
            }
            SetFields(view);
            return view;
        }

        void SetFields(View view)
        {
            var Thankyoumsg = view.FindViewById<TextView>(Resource.Id.TextviewThankYou);
            var OrderNo = view.FindViewById<TextView>(Resource.Id.MessageSuceess_textView_order_desc);
            var orderValue = view.FindViewById<TextView>(Resource.Id.MessageSuceess_textView_order_value);
            var subjectTitle = view.FindViewById<TextView>(Resource.Id.txt_subject_info);
            var subjectValue = view.FindViewById<TextView>(Resource.Id.txt_subject_value);
            var msgTitle = view.FindViewById<TextView>(Resource.Id.MessageSuceess_textView_message);
            var msgvalue = view.FindViewById<TextView>(Resource.Id.MessageSuceess_textView_message_desc);
            var afteritem = view.FindViewById<TextView>(Resource.Id.textview_help_note);
            var orderContainer = view.FindViewById<LinearLayout>(Resource.Id.LinearLayoutOrder);
            var cross = view.FindViewById<ImageView>(Resource.Id.imageview_crossIcon);

            Thankyoumsg.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
            OrderNo.Typeface = FontHelper.SecondaryTypeface;
            orderValue.Typeface = FontHelper.SecondaryTypeface;
            subjectTitle.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
            subjectValue.Typeface = FontHelper.SecondaryTypeface;
            msgTitle.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Bold);
            msgvalue.Typeface = FontHelper.SecondaryTypeface;
            afteritem.Typeface = FontHelper.SecondaryTypeface;

            // Each value is read with ?., so a missing response leaves these fields empty instead
            // of throwing.
            orderValue.Text = response?.Order;
            subjectValue.Text = response?.Subject;
            msgvalue.Text = response?.Message;
            
              //Click event for Back and cross button pressed
            cross.Click += (sender, e) => 
            {
                // Popping this screen destroys its view, which runs the cleanup in OnDestroyView.
                Activity.SupportFragmentManager.PopBackStack();
            };

            // The order row shows only for a signed-out user; a logged-in user never sees it, even
            // when an order was chosen.
            if (AccountService.Instance.IsLoggedIn)
            {
                orderContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                orderContainer.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// When this screen goes away before the activity has saved its state, the contact form
        /// under it is removed by its "ContactUsFragment" tag, and one more back stack entry is
        /// popped so the customer does not land back on the filled-in form.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            var obj = Activity.SupportFragmentManager.FindFragmentByTag("ContactUsFragment");
            // Committing a transaction after the state has been saved throws, so the cleanup runs
            // only while IsStateSaved is false.
            if (obj != null && !Activity.SupportFragmentManager.IsStateSaved)
            {
                Activity.SupportFragmentManager.BeginTransaction().Remove(obj).Commit();
                Activity.SupportFragmentManager.PopBackStack();
            }
        }
    }
}
