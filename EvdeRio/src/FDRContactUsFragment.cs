/*
 * Runs a contact form on top of a base contact fragment. After the base class builds the view, the
 * login state decides whether the header and the name and email fields are shown. Logged-in users
 * are named from the account service, while others must type a name and email, which SendContact
 * checks before it checks the subject and the message. A successful send replaces
 * msgSuccessContainer with a MessageSuccessFragment that shows the order, subject and message. The
 * options menu is inflated with all items hidden, and touches on the message box are kept from the
 * scrolling parent.
 */
using Android.OS;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class FDRContactUsFragment : BaseContactUsFragment, View.IOnTouchListener
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The options menu is enabled only on this platform, so OnCreateOptionsMenu below runs
            // only then.
            if (BusinessPlatform.IsFDR)
                HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base class inflates the view, and this class keeps its result in the inherited
            // field. subjectSpinner, orderSpinner, contactData and msgSuccessContainer, used in
            // SendContact, are inherited and are not assigned in this method.
            view = base.OnCreateView(inflater, container, savedInstanceState);

            // contactName is filled only for a logged-in user. Otherwise it keeps its inherited
            // value, which is then copied into the name box.
            if (AccountService.Instance.IsLoggedIn)
                contactName = $"{AccountService.Instance.CurrentFirstName} {AccountService.Instance.CurrentLastName}";

            // The email is taken from the account's user name whatever the login state, so a
            // signed-out user sees whatever value that gives pre-filled.
            contactEmail = AccountService.Instance.CurrentUserName;
            messageDetail = view.FindViewById<EditText>(Resource.Id.EditText_txt_message_detail);

            header_section = (LinearLayout)view.FindViewById(Resource.Id.linearLayout_header);
            cross_image = (ImageView)view.FindViewById(Resource.Id.imageviewBack);
            contact_name_email_container = (LinearLayout)view.FindViewById(Resource.Id.linearlayout_edit_container);
            contact_name = (EditText)view.FindViewById(Resource.Id.editText_contact_name);
            contact_email = (EditText)view.FindViewById(Resource.Id.editText_contact_email);

            // A logged-in user's name and email come from the account, so the header and the entry
            // fields are hidden; a signed-out user must fill them in.
            if (AccountService.Instance.IsLoggedIn)
            {
                header_section.Visibility = ViewStates.Gone;
                contact_name_email_container.Visibility = ViewStates.Gone;
            }
            else
            {
                header_section.Visibility = ViewStates.Visible;
                contact_name_email_container.Visibility = ViewStates.Visible;

                contact_name.Text = contactName;
                contact_email.Text = contactEmail;
            }

            sendButton = view.FindViewById<TextView>(Resource.Id.textview_send_message);
            sendButton.Click += SendContact;

            cross_image.Click += (sender, e) =>
            {
                // The check compares the exact runtime type, so only a ContactUsActivity itself is
                // finished. Any other host, a subclass included, pops one back stack entry
                // instead.
                if (Activity.GetType() == typeof(ContactUsActivity))
                {
                    Activity.Finish();
                }
                else
                {
                    Activity.SupportFragmentManager.PopBackStack();
                }
            };

             // Routes touches on the message box to OnTouch below.
             messageDetail.SetOnTouchListener(this);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        async void SendContact(object sender, EventArgs e)
        {
            // The checks run in a fixed order: name, then email, then subject, then message. The
            // first one that fails shows a toast and stops the send.
            if (!AccountService.Instance.IsLoggedIn)
            {
                if (string.IsNullOrEmpty(contact_name.Text))
                {
                    Toast.MakeText(Activity, "Name Required", ToastLength.Short).Show();
                    return;
                }

                contactName = this.contact_name.Text;

                if (string.IsNullOrEmpty(contact_email.Text))
                {
                    Toast.MakeText(Activity, "Email Required", ToastLength.Short).Show();
                    return;
                }

                contactEmail = this.contact_email.Text;
            }

            // Position 0 of the subject spinner counts as no choice, and the index sent is one
            // less than the position; for example, position 3 sends Subject 2.
            if (subjectSpinner.SelectedItemPosition > 0)
            {

                if (string.IsNullOrEmpty(messageDetail.Text))
                {
                    Toast.MakeText(Activity, "Hang on, let us know how we can help you...", ToastLength.Short).Show();
                }
                else
                {
                    var orderId = "";
                    if (orderSpinner.SelectedItemPosition > 0)
                    {
                        // The order spinner is offset by one in the same way: position 2 reads
                        // PreviousOrders[1] and takes the first key of that entry, or null if it
                        // has none. With no order chosen, orderId stays "".
                        orderId = contactData.PreviousOrders[orderSpinner.SelectedItemPosition - 1].Keys.FirstOrDefault();
                    }
                    // The name is split on spaces. For example, "Ana Maria Cruz" gives first name
                    // "Ana" and last name "Cruz", and the middle part is dropped. A single word
                    // fills both fields with that word, and a null name leaves both null.
                    var names = contactName?.Split(' ');
                    var response = await ContactUsService.Instance.SendMessage(new ContactUsSendRequest
                    {
                        Firstname = names?.FirstOrDefault(),
                        Lastname = names?.LastOrDefault(),
                        Email = contactEmail,
                        HomePhone = "",
                        Subject = subjectSpinner.SelectedItemPosition - 1,
                        OrderId = orderId,
                        Message = messageDetail.Text
                    });

                    // IsAdded is checked after the await because the fragment may have been
                    // detached while the request ran.
                    if (response.HasErrors)
                    {
                        if (IsAdded)
                            Toast.MakeText(Activity, response.ErrorString, ToastLength.Short).Show();
                    }
                    else
                    {
                        // Builds the summary for the success screen, using "# None Selected" when
                        // spinner position 0 is still chosen.
                        var SentMessage = new SentMessageResponse();
                        if (orderSpinner.SelectedItemPosition > 0)
                            SentMessage.Order = orderSpinner.SelectedItem.ToString();
                        else
                            SentMessage.Order = "# None Selected";
                        SentMessage.Subject = subjectSpinner.SelectedItem.ToString();
                        SentMessage.Message = messageDetail.Text;

                        var obj = new MessageSuccessFragment(SentMessage);
                        // MessageSuccessFragment reads this flag under the same
                        // "IsCalledFromLiveChat" key, so the two strings must match.
                        bundle = new Bundle();
                        bundle.PutBoolean("IsCalledFromLiveChat", isCalledfromChat);
                        obj.Arguments = bundle;
                        if (IsAdded)
                        {
                            // The success screen goes on the back stack, so its close button can
                            // pop back from it.
                            Activity.SupportFragmentManager.BeginTransaction()
                                        .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left, Resource.Animation.slide_in_right, Resource.Animation.slide_out_left)
                                        .Replace(this.msgSuccessContainer, obj)
                                        .AddToBackStack(null)
                                        .Commit();

                        }
                       
                        if (IsAdded)
                            Toast.MakeText(Activity, Resource.String.message_sent_success, ToastLength.Short).Show();
                    }
                }
            }
            else
            {
                Toast.MakeText(Activity, "Subject Required", ToastLength.Short).Show();
            }
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Inflates the shared top-level menu and then hides every item, so this page shows no
            // menu actions.
            inflater.Inflate(Resource.Menu.top_level_menu, menu);
            int count = menu.Size();

            for (int i = 0; i < count; i++)
                menu.GetItem(i).SetVisible(false);

            base.OnCreateOptionsMenu(menu, inflater);
        }

        public bool OnTouch(View v, MotionEvent e)
        {           
                //This is to navigate between textview and scrolling
                if (v.Id == Resource.Id.EditText_txt_message_detail)
                {

                    // While a finger is on the message box, the parent may not intercept the
                    // gesture, so the text scrolls inside the box. On Up, interception is allowed
                    // again so the page can scroll. Returning false lets the EditText still handle
                    // the touch for the cursor and typing.
                    v.Parent.RequestDisallowInterceptTouchEvent(true);
                    switch (e.Action & MotionEventActions.Mask)
                    {
                        case MotionEventActions.Up:
                            {
                                v.Parent.RequestDisallowInterceptTouchEvent(false);
                            }
                            break;
                    }

                    return false;
                }
                return false;            
        }
    }
}
