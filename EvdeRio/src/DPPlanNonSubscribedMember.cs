/*
 * Shows a delivery pass offer screen to members who have no plan, with a single button that leads
 * to one of two flows. OnCreate turns on the options menu so that OnCreateOptionsMenu can hide
 * every item the host has added. OnCreateView styles the text, wires the button and retitles the
 * shared toolbar. The button reads the account's pass status and the cached cart's free-trial flag
 * when it is tapped, so it acts on their values at that moment.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Com.Selligent.Sdk;
using SharedForms.Interfaces;
using System;
using SharedForms.Models.Enums;
using Android.Content.PM;

namespace EvdeRio
{
    public class DPPlanNonSubscribedMember : AndroidX.Fragment.App.Fragment
    {
        View rootView;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        CartAdapter.OnDeliveryPassClickListener DPFreeTrialListener;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.frag_dppnonsubscribe, container, false);

            TextView Title = rootView.FindViewById<TextView>(Resource.Id.title);
            TextView Paragraph = rootView.FindViewById<TextView>(Resource.Id.dppnonsub_para);
            TextView Btnfreetrial = rootView.FindViewById<TextView>(Resource.Id.dp_free_trial);

            Title.Typeface = FontHelper.PrimaryTypeface;
            Paragraph.Typeface = FontHelper.SecondaryTypeface;
            Btnfreetrial.Typeface = FontHelper.PrimaryTypeface;

            Btnfreetrial.Click += (sender, e) =>
            {
                // The free-trial path runs only when the account has no pass status (a null
                // DeliveryPassInfo also gives null here) and the cached cart says the member
                // qualifies. Every other case opens FDRDeliveryPassFragment.
                if (AccountService.Instance.DeliveryPassInfo?.DeliveryPassStatus == null && CartService.Instance._cachedCartDetail.DpFreeTrialEligible)
                {
                    // The cast needs the host activity to implement
                    // CartAdapter.OnDeliveryPassClickListener; any other host throws
                    // InvalidCastException on tap.
                    DPFreeTrialListener = (CartAdapter.OnDeliveryPassClickListener)Activity;
                    DPFreeTrialListener.OnDeliveryPassClick(Resource.Id.dp_fdr_layout, false);
                }
                else
                {
                    FDRDeliveryPassFragment df = new FDRDeliveryPassFragment(Activity);
                    df.Show(Activity.SupportFragmentManager, "FDRDeliveryPassFragment");
                }

            };

            // The toolbar is part of the activity layout, not this fragment's view, so it is
            // looked up through Activity.
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.include_top_toolbar);
            toolbar.SetTitle(Resource.String.title_delivery_pass);
            return rootView;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Errors while hiding items are only written to the console, so menu creation still
            // finishes.
            try
            {
                int size = menu.Size();
                for (int i = 0; i < size; i++)
                {
                    IMenuItem item = menu.GetItem(i);
                    item.SetVisible(false);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
        }


        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
