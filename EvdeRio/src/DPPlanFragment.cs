/*
 * Shows the delivery pass plans a user can buy, split into an "anytime" group and a "midweek"
 * group, each in its own RecyclerView. OnCreateView inflates the layout, colours the first
 * character of three header strings, assigns fonts, wires the terms link and then starts
 * LoadAllDPProducts without awaiting it. LoadAllDPProducts fetches the plans from AccountService,
 * sorts each product into a group by its MidWeekSku flag and picks a layout per group. It then
 * binds a DPPlansAdapter to each list, and the progress bar stays visible while the fetch runs.
 * OnResume sets the host activity's toolbar title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;
using Talvador.Droid.Shared;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using BELLERIA.Data;
using Java.Lang;
using SharedForms.Models;
using SharedForms.Views;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    public class DPPlanFragment : Fragment
    {
        View rootView;
        ProgressBar progressBar;
        /// <summary>
        /// Full product list from the last fetch; the two lists below are rebuilt from it on each
        /// load.
        /// </summary>
        List<DeliveryPassProduct> dpProducts;
        List<DeliveryPassProduct> dpProductsAnytime;
        List<DeliveryPassProduct> dpProductsMidweek;
        RecyclerView dpPlansAnytimeList;
        RecyclerView dpPlansMidweekList;
        DPPlansAdapter dpPlansAdapterAnytime;
        DPPlansAdapter dpPlansAdapterMidweek;
        TextView dpAnytime;
        TextView dpMidweek;
        TextView dpSevenDays;
        TextView dpMidDays;
        Toolbar toolbar;
        IMenu menu;
        DeliveryPassPlansInfo dpProductInfo;
        /// <summary>
        /// Passed unchanged to both adapters; it is false whenever the fragment was built through
        /// the parameterless constructor.
        /// </summary>
        bool fromGetFreeDelivery;

        /// <summary>
        /// Android uses the parameterless constructor when it recreates a fragment, so a restored
        /// instance always has fromGetFreeDelivery set to false.
        /// </summary>
        public DPPlanFragment()
        {
        }

        public DPPlanFragment(bool fromGetFreeDelivery = false)
        {
            this.fromGetFreeDelivery = fromGetFreeDelivery;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            // The toolbar belongs to the host activity, not to rootView, so the host layout must
            // contain Resource.Id.toolbar. Setting the title on every resume restores it after
            // another screen has changed it.
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.dp_plan_fragment_title);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.fdr_purchase_dp_anytime, container, false);
            TextView dpTotalPrice = rootView.FindViewById<TextView>(Resource.Id.dpTotalPrice);
            TextView dpTotalRegularPrice = rootView.FindViewById<TextView>(Resource.Id.dpTotalRegularPrice);
            TextView dpTitleAnytime = rootView.FindViewById<TextView>(Resource.Id.dpTitleAnytime);
            TextView dpTitleMidweek = rootView.FindViewById<TextView>(Resource.Id.dpTitleMidweek);
            TextView dpMessage = rootView.FindViewById<TextView>(Resource.Id.dp_purchase_message);
            dpAnytime = rootView.FindViewById<TextView>(Resource.Id.dpAnytime);
            dpMidweek = rootView.FindViewById<TextView>(Resource.Id.dpMidweek);
            dpSevenDays = rootView.FindViewById<TextView>(Resource.Id.dpSevenDays);
            dpMidDays = rootView.FindViewById<TextView>(Resource.Id.dpMidDays);
            TextView tvTerms = rootView.FindViewById<TextView>(Resource.Id.dp_earn_premium_credits);
            TextView tvStart = rootView.FindViewById<TextView>(Resource.Id.tv_start_a_free_delivery_with_purchase_of);
            TextView tvTrial = rootView.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_flyer);
            progressBar = rootView.FindViewById<ProgressBar>(Resource.Id.dp_purchase_progressbar);
            // The three spans below colour only the character range 0..1, which is the first
            // character of each string, so each of these resources must hold at least one
            // character or SetSpan throws.
            SpannableString dollarsSign = new SpannableString(Resources.GetString(Resource.String.dp_plan_fragment_dollar));
            SpannableString dollarsSignSave = new SpannableString(Resources.GetString(Resource.String.dp_plan_fragment_dollar_save));
            SpannableString dollarsSignStart = new SpannableString(Resources.GetString(Resource.String.dp_plan_fragment_free_delivery));

            // ExclusiveExclusive keeps the colour from spreading to text inserted at either edge
            // of the span.
            dollarsSign.SetSpan(new ForegroundColorSpan(HelperMethods.GetColor(Resource.Color.fd_light_blue_cyan, null)), 0, 1, SpanTypes.ExclusiveExclusive);
            dollarsSignSave.SetSpan(new ForegroundColorSpan(HelperMethods.GetColor(Resource.Color.fd_light_blue_cyan, null)), 0, 1, SpanTypes.ExclusiveExclusive);
            dollarsSignStart.SetSpan(new ForegroundColorSpan(HelperMethods.GetColor(Resource.Color.fd_light_blue_cyan, null)), 0, 1, SpanTypes.ExclusiveExclusive);

            dpTitleAnytime.TextFormatted = dollarsSign;
            dpTitleMidweek.TextFormatted = dollarsSignSave;
            dpMessage.TextFormatted = dollarsSignStart;

            dpPlansAnytimeList = rootView.FindViewById<RecyclerView>(Resource.Id.dpPlansAnytimeList);
            dpPlansMidweekList = rootView.FindViewById<RecyclerView>(Resource.Id.dpPlansMidweekList);
            dpTotalPrice.Typeface = FontHelper.SecondaryTypeface;
            dpTitleAnytime.Typeface = FontHelper.SecondaryTypeface;
            dpTitleMidweek.Typeface = FontHelper.SecondaryTypeface;
            dpAnytime.Typeface = FontHelper.PrimaryTypeface;
            dpMidweek.Typeface = FontHelper.PrimaryTypeface;
            dpSevenDays.Typeface = FontHelper.SecondaryTypeface;
            dpMidDays.Typeface = FontHelper.SecondaryTypeface;
            dpMessage.Typeface = FontHelper.SecondaryTypeface;
            tvTerms.Typeface = FontHelper.SecondaryTypeface;
            tvStart.Typeface = FontHelper.SecondaryTypeface;
            tvTrial.Typeface = FontHelper.SecondaryTypeface;
            // Only tvStart opens the terms popup.
            tvStart.Click += OnTermsConditionsClick;

            // Runs as async void, so the view is returned before the plans arrive. Every view
            // field the load touches has already been assigned above.
            LoadAllDPProducts();

            return rootView;
        }

        /// <summary>
        /// Fetches the plans, splits them into the anytime and midweek lists and binds an adapter
        /// to each RecyclerView. If the service returns null, or a result with no products, no
        /// adapter or layout manager is set, and the group headers keep their visibility from the
        /// layout.
        /// </summary>
        public async void LoadAllDPProducts()
        {
            if (progressBar != null)
                progressBar.Visibility = ViewStates.Visible;

            dpProductInfo = await AccountService.Instance.GetDeliveryPassPlans();
            // A null plans object gives a null list here, which the check below treats the same as
            // an empty one.
            dpProducts = dpProductInfo?.Products;

            if (dpProducts != null && dpProducts.Any())
            {
                dpProductsAnytime = new List<DeliveryPassProduct>();
                dpProductsMidweek = new List<DeliveryPassProduct>();

                // Partition by SKU flag. For example, three products with one midweek give two
                // anytime items, shown in a grid, and one midweek item, shown as a single column.
                foreach (var product in dpProducts)
                {
                    if (product.MidWeekSku)
                    {
                        dpProductsMidweek.Add(product);
                    }
                    else
                    {
                        dpProductsAnytime.Add(product);
                    }
                }
                if (dpProductsAnytime.Count > 0)
                {
                    dpAnytime.Visibility = ViewStates.Visible;
                    dpSevenDays.Visibility = ViewStates.Visible;
                    // Two or more products get a two-column vertical grid; exactly one gets a
                    // plain vertical list so it spans the full width.
                    if (dpProductsAnytime.Count > 1)
                    {
                        var layoutManager = new GridLayoutManager(Activity as AppCompatActivity, 2)
                        {
                            Orientation = GridLayoutManager.Vertical
                        };
                        dpPlansAnytimeList.SetLayoutManager(layoutManager);
                    }
                    else
                    {
                        var layoutManager = new LinearLayoutManager(Activity as AppCompatActivity)
                        {
                            Orientation = LinearLayoutManager.Vertical
                        };
                        dpPlansAnytimeList.SetLayoutManager(layoutManager);
                    }
                }
                // Same rule as the anytime group; the header and the day-range label are shown
                // only when this group has at least one product.
                if (dpProductsMidweek.Count > 0)
                {
                    dpMidweek.Visibility = ViewStates.Visible;
                    dpMidDays.Visibility = ViewStates.Visible;
                    if (dpProductsMidweek.Count > 1)
                    {
                        var layoutManager = new GridLayoutManager(Activity as AppCompatActivity, 2)
                        {
                            Orientation = GridLayoutManager.Vertical
                        };
                        dpPlansMidweekList.SetLayoutManager(layoutManager);
                    }
                    else
                    {
                        var layoutManager = new LinearLayoutManager(Activity as AppCompatActivity)
                        {
                            Orientation = LinearLayoutManager.Vertical
                        };
                        dpPlansMidweekList.SetLayoutManager(layoutManager);
                    }

                }
                // Both adapters are created even when a group is empty, so an empty group binds an
                // adapter with zero items.
                dpPlansAdapterAnytime = new DPPlansAdapter(Activity as AppCompatActivity, dpProductsAnytime, fromGetFreeDelivery);
                dpPlansAdapterMidweek = new DPPlansAdapter(Activity as AppCompatActivity, dpProductsMidweek, fromGetFreeDelivery);
                dpPlansAnytimeList.SetAdapter(dpPlansAdapterAnytime);
                dpPlansMidweekList.SetAdapter(dpPlansAdapterMidweek);
                dpPlansAdapterAnytime.NotifyDataSetChanged();
                dpPlansAdapterMidweek.NotifyDataSetChanged();
            }

            // Reached on every path, including an empty or null result, so the spinner never stays
            // visible after the fetch.
            if (progressBar != null)
                progressBar.Visibility = ViewStates.Gone;
        }

        void OnTermsConditionsClick(object sender, EventArgs e)
        {
            HelperMethods.LoadWebViewPopup("Terms and Conditions", FdApiClientUrl.DP_TERMS_URL, Activity);
        }
    }
}
