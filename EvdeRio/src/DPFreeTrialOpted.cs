/*
 * Shows a static confirmation screen whose button opens a terms-and-conditions page in a web-view
 * popup. It also sets the host toolbar's title from a string resource and hides every options menu
 * item while it is displayed.
 */
using System;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using AndroidX.Fragment.App;

namespace EvdeRio
{
    public class DPFreeTrialOpted : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Needed so that OnCreateOptionsMenu runs for this fragment and can hide the host's
            // menu items.
            base.HasOptionsMenu = true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {

          
            View view = inflater.Inflate(Resource.Layout.fragment_deliverypass_opted, container, false);
            var msgAboutOrder = view.FindViewById<TextView>(Resource.Id.msg_abt_ordr);
            var getStarted = view.FindViewById<TextView>(Resource.Id.getStarted);

            msgAboutOrder.Typeface = FontHelper.SecondaryTypeface;
            getStarted.Typeface = FontHelper.PrimaryTypeface;

            // The host activity must provide a toolbar with this id.
            var toolbar =
                Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Talvador.Droid.Resource.String.FreeTrialGetStartedBtn);

            getStarted.Click += OnDpLearnMoreClick;
            return view;

           
        }

        private void OnDpLearnMoreClick(object sender, EventArgs e)
        {
            string DPTermsAndConditionsUrl =
                            "https://www.evderio.com/common/template/generic_popup.jsp?contentPath=/media/editorial/picks/deliverypass/dp_terms_only.html";
            HelperMethods.LoadWebViewPopup("Terms and Conditions", DPTermsAndConditionsUrl, Activity);
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            try
            {


                // The size is read once, and each item is hidden rather than removed; any
                // exception is only written to the console.
                int menuSize = menu.Size();
                for (int i = 0; i < menuSize; i++)
                {
                    var item = menu.GetItem(i);
                    item.SetVisible(false);

                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }

        }
    }
}
