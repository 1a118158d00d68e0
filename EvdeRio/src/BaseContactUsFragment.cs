/*
 * Base fragment for the contact form. It inflates the form, reads the success-message container
 * and the live-chat flag from arguments, and fills the subject and order spinners asynchronously
 * from the contact service. The toolbar title is set in OnCreate, OnCreateView and OnResume, but
 * the toolbar is looked up from the activity only when the user is logged in. Because
 * RetainInstance keeps this object alive while its views are recreated, OnDestroyView drops the
 * references to the view, contact data and toolbar.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using Google.Android.Material.TextField;
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Talvador.Core;

namespace EvdeRio
{
    public class BaseContactUsFragment : BaseFragment
    {
        protected Spinner subjectSpinner;
        protected Spinner orderSpinner;
        protected EditText messageDetail;
        protected EditText contact_name;
        protected EditText contact_email;
        protected EditText contact_phone;
        protected ContactUsGetOptionsResponse contactData;
        protected ImageView cross_image;
        protected string contactName;
        protected string contactEmail;
        protected List<string> orders;
        protected View view;
        protected int msgSuccessContainer;
        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        protected bool isCalledfromChat;
        protected Bundle bundle;
        public string callfrom = "";
        protected TextView sendButton;
        protected LinearLayout header_section,contact_name_email_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps this object across configuration changes, so fields survive while views are
            // rebuilt.
            this.RetainInstance = true; // preserve fragment state 
            if (AccountService.Instance.IsLoggedIn)
            {
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                if (toolbar != null)
                {
                    toolbar.SetTitle(Resource.String.order_view_feedback_item_contact_us);
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            if (AccountService.Instance.IsLoggedIn)
            {
                // Activity?. guards against a detached fragment. When the user is logged out, any
                // toolbar found earlier is reused.
                toolbar = Activity?.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            }
            if(toolbar != null)
            {
                toolbar.SetTitle(Resource.String.order_view_feedback_item_contact_us);
            }
        }

        async void LoadSpinners(View view)
        {
            try
            {
                subjectSpinner = view.FindViewById<Spinner>(Resource.Id.subjectSpinner);
                orderSpinner = view.FindViewById<Spinner>(Resource.Id.orderSpinner);

                contactData = await ContactUsService.Instance.ContactInit();


                // Subjects are ordered by key, not by label, and then mapped to labels. For
                // example, keys 2 to Billing and 1 to Delivery give Delivery, then Billing. The
                // placeholder is then inserted at index 0.
                List<string> subjects = contactData?.Subjects?.Keys.OrderBy(x => x)?.Select(k => contactData?.Subjects[k])?.ToList();
                if (subjects != null)
                {
                    subjects.Insert(0, "Subject");
                }

                // Only the first value of each previous-order dictionary is kept. An empty
                // dictionary makes First throw, and the catch below logs it.
                this.orders = contactData?.PreviousOrders?.Select(o => Tuple.Create(o.Keys.First(), o.Values.First())).ToList()?.Select(x => x.Item2)?.ToList();
                if (this.orders != null)
                {
                    this.orders.Insert(0, "Order No. (optional)");
                }

                // Adapters need the Activity as context, so they are attached only while the
                // fragment is added.
                if (IsAdded)
                {
                    this.subjectSpinner.Adapter = new ArrayAdapter<string>(this.Activity, Resource.Layout.contact_list_item, subjects);
                    this.orderSpinner.Adapter = new ArrayAdapter<string>(this.Activity, Resource.Layout.contact_list_item, this.orders);
                }

                // The order spinner appears only for logged-in users.
                if (AccountService.Instance.IsLoggedIn)
                {
                    orderSpinner.Visibility = ViewStates.Visible;
                }
                else
                {
                    orderSpinner.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex2)
            {
                InsightsHelper.Warn(ex2);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.contact_form_view, container, false);

            if(toolbar != null)
            {
                toolbar.SetTitle(Resource.String.order_view_feedback_item_contact_us);
            }

            if (this.Arguments != null)
            {
                this.msgSuccessContainer = this.Arguments.GetInt("ContainerId", Resource.Id.content_frame);
                this.isCalledfromChat = this.Arguments.GetBoolean("IsCalledFromLiveChat", false);
            }
            // With no arguments, or with an explicit 0, the success container falls back to
            // content_frame.
            if (this.msgSuccessContainer == 0)
            {
                this.msgSuccessContainer = Resource.Id.content_frame;
            }



            if (view != null)
            {
                LoadSpinners(view);
            }
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            this.view = null;
            this.contactData = null;
            this.toolbar = null;
        }
    }
}
