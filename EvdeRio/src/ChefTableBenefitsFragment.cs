/*
 * Shows a fixed list of membership benefits in a RecyclerView, with a reserve-delivery button
 * whose clicks are forwarded to the hosting activity through IOnReserveDeliveryBtnClickListener.
 * OnCreate sets the benefits title on the activity toolbar and builds the list, OnCreateView binds
 * the list and button, and OnDestroy switches the title back to the account menu title.
 */
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using static AndroidX.RecyclerView.Widget.RecyclerView;
using System.Collections.Generic;
using Android.Content.Res;
using AndroidX.AppCompat.Widget;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class ChefTableBenefitsFragment : AndroidX.Fragment.App.Fragment
    {
        private RecyclerView ChefTableList;
        private TextView ReserveDeliveryBtn;
        private List<string> ChefDataList;
        private ChefTableListAdapter adapter;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        IOnReserveDeliveryBtnClickListener ReserveDeliveryBtnClickListener;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.title_chef_table);
            // The host activity must implement IOnReserveDeliveryBtnClickListener; otherwise this
            // cast throws when the fragment is created.
            ReserveDeliveryBtnClickListener = (IOnReserveDeliveryBtnClickListener)Activity;
            // Entries alternate between a heading and its description, giving three pairs in one
            // flat list that is passed as-is to the adapter.
            ChefDataList = new List<string>()
            {
                "Product Guarantee","Not satisfied with a product in your order? We will replace it within 24 hours.","Reserve Delivery Privilege","Schedule a delivery window upto a week in advance or let us hold a regular space for you each week.","Dedicated Service Specialists","Our best agents are equipped to assist you. Email service@grocer.example or call toll free 1-800-555-0199."
            };
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            adapter = null;
            // The toolbar is looked up again only if it is null, then given the account title.
            if (toolbar == null)
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.Title = Resources.GetString(Resource.String.title_menu_my_account);
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.chef_table_benefits, container, false);
            ChefTableList = view.FindViewById<RecyclerView>(Resource.Id.chef_table_benefit_list);
            ReserveDeliveryBtn = view.FindViewById<TextView>(Resource.Id.reserve_delivery_btn);
            ReserveDeliveryBtn.Typeface = FontHelper.PrimaryTypeface;
            // Each tap is forwarded to the activity; nothing is handled here.
            ReserveDeliveryBtn.Click += (a, b) =>
            {
                ReserveDeliveryBtnClickListener.OnReserveDeliveryBtnClick();
            };
            // A LinearLayoutManager with default settings stacks the benefits in one vertical
            // column.
            RecyclerView.LayoutManager chefTableLayout = new LinearLayoutManager(Activity);
            ChefTableList.SetLayoutManager(chefTableLayout);
            ChefTableList.SetItemAnimator(new DefaultItemAnimator());
            adapter = new ChefTableListAdapter(Activity, ChefDataList);
            ChefTableList.SetAdapter(adapter);
            return view;
        }
    }
}
