/*
 * Shows a delivery-date list for the user to pick a date and passes the choice back through shared
 * state. The date groups and grouped timeslots come through the constructor and are handed to
 * FDRDeliveryTimeAdapter in an ExpandableListView. Tapping a child writes its date and a refresh
 * flag into static fields of FDRDeliveryTimeFragment, then pops the back stack so the previous
 * screen can read them. The toolbar title is set on the host activity, and the inherited menu is
 * inflated with every item hidden.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BELLERIA.Data;
using AndroidX.Fragment.App;

namespace EvdeRio
{
    public class FDRDeliveryDateFragment : AndroidX.Fragment.App.Fragment
    {
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        View layoutview;
        ExpandableListView deliverytimeListView;
        List<List<System.DateTime>> allDatelist;
        List<List<Timeslot>> groupedtimeSlotlist;
        LinearLayout legendContainer;
        LinearLayout headerDateContainer;
        LinearLayout mainViewContainer;
        Android.Widget.ImageView toolbarLogo;
        private FDRDeliveryTimeAdapter adapter;
        bool isAdvOrder = false;

        public FDRDeliveryDateFragment()
        {
        }

        /// <summary>
        /// allDatelist and groupedtimeSlotlist are stored as given and passed unchanged to the
        /// adapter; isAdvOrder is passed on with them.
        /// </summary>
        public FDRDeliveryDateFragment(List<List<System.DateTime>> allDatelist, List<List<Timeslot>> groupedtimeSlotlist, bool isAdvOrder = false)
        {
            this.allDatelist = allDatelist;
            this.groupedtimeSlotlist = groupedtimeSlotlist;
            this.isAdvOrder = isAdvOrder;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Needed so OnCreateOptionsMenu is called and can hide the inflated menu items.
            HasOptionsMenu = true;
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Activity != null)
            {
                // The toolbar belongs to the host activity, so it is looked up when the fragment
                // starts rather than in this fragment's layout; its logo is hidden while this
                // screen is shown.
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                toolbar.Title = Resources.GetString(Resource.String.title_DeliveryDate);
                toolbarLogo = toolbar.FindViewById<Android.Widget.ImageView>(Resource.Id.toolbar_logo);
                toolbarLogo.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            layoutview = inflater.Inflate(Resource.Layout.fdr_deliverytime_timeslotinfoview, container, false);
            deliverytimeListView = (ExpandableListView)layoutview.FindViewById<ExpandableListView>(Resource.Id.deliverytime_lv);
            legendContainer = (LinearLayout)layoutview.FindViewById(Resource.Id.legend_container);
            headerDateContainer = (LinearLayout)layoutview.FindViewById(Resource.Id.headerDate_container);
            mainViewContainer = (LinearLayout)layoutview.FindViewById(Resource.Id.mainview_container);
            // The legend and header-date containers are hidden, and HideLegends also gives the
            // legend no layout weight.
            legendContainer.Visibility = Android.Views.ViewStates.Gone;
            headerDateContainer.Visibility = Android.Views.ViewStates.Gone;
            deliverytimeListView.ChildClick += DeliverytimeListView_ChildClick;
            HideLegends();
            LoadAllDates(allDatelist);
            return layoutview;
        }

        /// <summary>
        /// Gives the main view all the weight (1) and the legend none (0); both heights are 0 so
        /// the weights decide the space.
        /// </summary>
        void HideLegends()
        {
            LinearLayout.LayoutParams layoutActive = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, 0);
            LinearLayout.LayoutParams layoutInActive = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0);
            layoutInActive.Weight = 0;
            layoutActive.Weight = 1;
            legendContainer.LayoutParameters = layoutInActive;
            mainViewContainer.LayoutParameters = layoutActive;
        }

        private void LoadAllDates(List<List<System.DateTime>> allDatelist)
        {
            adapter = new FDRDeliveryTimeAdapter(Activity, groupedtimeSlotlist, allDatelist, isAdvOrder);
            // Passing null removes the default expand/collapse arrow from the groups.
            deliverytimeListView.SetGroupIndicator(null);
            deliverytimeListView.SetAdapter(adapter);
        }

        void DeliverytimeListView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Depends on the adapter storing a DeliveryTimeViewHolder as each child view's Tag;
            // the clicked date comes from that holder.
            DeliveryTimeViewHolder holder = (DeliveryTimeViewHolder)e.ClickedView.Tag;
            FDRDeliveryTimeFragment.forDate = holder.DeliveryDate;
            FDRDeliveryTimeFragment.isRefresh = true;
            // Popping the back stack returns to the previous fragment, which is expected to read
            // forDate and isRefresh.
            Activity.SupportFragmentManager.PopBackStack();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.resend_confirm_email, menu);
            // Every item of the inflated menu is hidden, so this screen shows no menu actions.
            for (int loop = menu.Size(), i = 0; i < loop; i++)
            {
                menu.GetItem(i).SetVisible(false);

            }
            base.OnCreateOptionsMenu(menu, inflater);
            if (toolbar != null)
            {
                // Sets the title again in case the menu is built after OnStart has run.
                toolbar.Title = Resources.GetString(Resource.String.title_DeliveryDate);
            }
        }
        public override void OnDestroy()
        {
            adapter = null;
            base.OnDestroy();
        }

    }
}
