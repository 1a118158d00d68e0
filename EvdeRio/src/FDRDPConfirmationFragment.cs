/*
 * Confirms a delivery pass purchase, shows a receipt-style footer of the order totals and offers
 * two exits: pass settings or shopping. The constructor with arguments passes in the product name
 * that the title and footer labels use. OnCreateView fills the views, starts a background refresh
 * of the pass info and builds the cart summary from the cached cart. Leaving this screen closes
 * the whole host activity, because OnDestroy calls GoToHome, which finishes it.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using BELLERIA.Data;
using SharedForms.Interfaces;
using System;
using System.Threading.Tasks;
using Talvador.Droid.Shared;
using Plugin.CurrentActivity;
using Android.Graphics;
using SharedForms.Models.Enums;
using Android.Content.PM;

namespace EvdeRio
{
    public class FDRDPConfirmationFragment : AndroidX.Fragment.App.Fragment
    {
        View rootView;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        TextView btnDlvPassSettings;
        TextView btnStartShopping;
        int containerId;
        string deliveryPassProductName;
        /// <summary>
        /// containerId is stored here but is not read anywhere in this class.
        /// </summary>
        public FDRDPConfirmationFragment(int containerId, string deliveryPassProductName)
        {
            this.containerId = containerId;
            this.deliveryPassProductName = deliveryPassProductName;
        }

        /// <summary>
        /// Android uses this public empty constructor when it recreates the fragment. The product
        /// name is then null and the text falls back to the default "DeliveryPass" wording.
        /// </summary>
        public FDRDPConfirmationFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The activity's toolbar is saved here so OnCreateOptionsMenu can retitle it later.
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.include_top_toolbar);
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.frag_dp_fdr_confirmation, container, false);

            btnDlvPassSettings = rootView.FindViewById<TextView>(Resource.Id.confirmation_btn_dlvpass_settings);
            btnDlvPassSettings.Click += BtnDlvPassSettings_Click;

            btnStartShopping = rootView.FindViewById<TextView>(Resource.Id.start_shopping);
            btnStartShopping.Click += BtnStartShopping_Click;

            var dpmembership = this.rootView.FindViewById<TextView>(Resource.Id.order_cartheading);
            var dptitle = this.rootView.FindViewById<TextView>(Resource.Id.dpconfirmation_header);
            dpmembership.Typeface = FontHelper.PrimaryTypeface;
            dptitle.Typeface = FontHelper.SecondaryTypeface;
            btnStartShopping.Typeface = FontHelper.VERDANA_BOLD;
            btnDlvPassSettings.Typeface = FontHelper.SecondaryTypeface;


            // A name that is null, empty or only whitespace becomes "DeliveryPass". For example, a
            // product named "Midweek Pass" gives "You have purchased a Midweek Pass! ...".
            var textMsg = string.IsNullOrEmpty(deliveryPassProductName) || string.IsNullOrWhiteSpace(deliveryPassProductName) ? "DeliveryPass" : deliveryPassProductName;
            dptitle.Text = "You have purchased a " + textMsg + "! Your selected payment method has been charged.";

            LinearLayout includeFooter = this.rootView.FindViewById<LinearLayout>(Resource.Id.include_footer);
            // The footer is filled only if the inflated layout includes it.
            if (includeFooter != null)
            {
                SetFooter(includeFooter);
            }

            // The pass info refresh is started and not awaited, so the view returns before it
            // ends. The result is not used in this class.
            Task.Run(async () =>
            {
                return await AccountService.Instance.GetDeliveryPassInfo();
            });


            LoadFooterSection(rootView);

            return rootView;
        }

        /// <summary>
        /// The view parameter is not used; the holder is bound to rootView and filled from the cart
        /// that CartService caches.
        /// </summary>
        private void LoadFooterSection(View view)
        {
            CartSummaryHolder cartSummaryHolder = new CartSummaryHolder();
            CartSummaryViewModel viewModel = new CartSummaryViewModel(CartService.Instance._cachedCartDetail, false);
            CartHelper.SetCartSummaryViews(cartSummaryHolder, rootView);
            CartHelper.SetCartSummary(cartSummaryHolder, viewModel);
        }

        /// <summary>
        /// Styles the footer and turns it into a one-line pass receipt. The monthly, charge and
        /// delivery-fee rows are hidden, and the product name and "Total" are shown as labels.
        /// </summary>
        private void SetFooter(View view)
        {
            TextView total = (TextView)view.FindViewById(Resource.Id.include_footer_cart_items);
            TextView cartTotal = (TextView)view.FindViewById(Resource.Id.include_footer_label_total);
            TextView monthlySubscription = (TextView)view.FindViewById(Resource.Id.include_footer_total);

            TextView mTextDpPromoLabel = (TextView)view.FindViewById(Resource.Id.include_footer_label_dp_promotion);
            TextView mTextDpPromoValue = (TextView)view.FindViewById(Resource.Id.include_footer_total_dp_promotion);
            TextView mTextDCPDLabel = (TextView)view.FindViewById(Resource.Id.include_footer_label_dcpd);
            TextView mTextSubTotalLabel = (TextView)view.FindViewById(Resource.Id.include_footer_label_subtotal);
            TextView mTextSubTotalValue = (TextView)view.FindViewById(Resource.Id.include_footer_total_subtotal);
            TextView mTextDeliveryLabel = (TextView)view.FindViewById(Resource.Id.include_footer_label_delivery);
            TextView mTextDeliveryValue = (TextView)view.FindViewById(Resource.Id.include_footer_total_delivery);
            TextView mTextInStoreSubTotalLabel = (TextView)view.FindViewById(Resource.Id.include_footer_label_instoresubtotal);
            TextView mTextInStoreSubTotalValue = (TextView)view.FindViewById(Resource.Id.include_footer_total_instoresubtotal);
            TextView mTextInStoreDeliveryLabel = (TextView)view.FindViewById(Resource.Id.include_footer_label_instoredelivery);
            TextView mTextInStoreDeliveryValue = (TextView)view.FindViewById(Resource.Id.include_footer_total_instoredelivery);

            total.Typeface = FontHelper.SecondaryTypeface;
            cartTotal.Typeface = FontHelper.SecondaryTypeface;
            mTextInStoreSubTotalLabel.Typeface = FontHelper.SecondaryTypeface;
            mTextInStoreSubTotalValue.Typeface = FontHelper.SecondaryTypeface;
            mTextInStoreDeliveryLabel.Typeface = FontHelper.SecondaryTypeface;
            mTextInStoreDeliveryValue.Typeface = FontHelper.SecondaryTypeface;
            mTextDpPromoLabel.Typeface = FontHelper.SecondaryTypeface;
            mTextDpPromoValue.Typeface = FontHelper.SecondaryTypeface;
            mTextSubTotalLabel.Typeface = FontHelper.SecondaryTypeface;
            mTextSubTotalValue.Typeface = FontHelper.SecondaryTypeface;
            mTextDeliveryLabel.Typeface = FontHelper.SecondaryTypeface;
            mTextDeliveryValue.Typeface = FontHelper.SecondaryTypeface;

            RelativeLayout mLayoutCharge = view.FindViewById<RelativeLayout>(Resource.Id.include_footer_layout_charge);
            RelativeLayout mLayoutDeliveryFee = view.FindViewById<RelativeLayout>(Resource.Id.include_footer_layout_deliverycharge);

            monthlySubscription.Visibility = ViewStates.Gone;
            mLayoutCharge.Visibility = ViewStates.Gone;
            mLayoutDeliveryFee.Visibility = ViewStates.Gone;

            cartTotal.Text = string.IsNullOrEmpty(deliveryPassProductName) || string.IsNullOrWhiteSpace(deliveryPassProductName) ? "DeliveryPass Membership" : deliveryPassProductName;
            mTextDCPDLabel.Text = "Total";
            // When Arguments are set, "PromoDetails" must hold at least two strings: a promo label
            // suffix at index 0 and a value at index 1. A shorter or missing array throws here.
            if (Arguments != null)
            {
                var promoDetails = Arguments.GetStringArray("PromoDetails");
                mTextDpPromoLabel.Text = this.Resources.GetString(Resource.String.dp_PromoAppliedTxt) + " " + promoDetails[0];
                mTextDpPromoValue.Text = promoDetails[1];
            }
        }

        /// <summary>
        /// Picks the screen that DeliveryPassActivity opens. An active or pending pass goes to
        /// settings, and a member with no pass status who is not free-trial eligible goes to plans.
        /// Every other case also goes to settings because of the default value.
        /// </summary>
        void BtnDlvPassSettings_Click(object sender, EventArgs e)
        {
            DeliveryPassType dpType = DeliveryPassType.DPSettings;

            if (AccountService.Instance.IsDPActiveOrPending())
            {
                dpType = DeliveryPassType.DPSettings;
            }
            else if (AccountService.Instance.DeliveryPassInfo?.DeliveryPassStatus == null && !CartService.Instance._cachedCartDetail.DpFreeTrialEligible)
            {
               //Non subscribed members
                dpType = DeliveryPassType.DPPlans;
            }

            Intent intent = new Intent(this.Activity, typeof(DeliveryPassActivity));
            // The type is passed as a JSON string under "dpType", so the receiving activity must
            // deserialize it.
            intent.PutExtra("dpType", JsonHelper.Serialize(dpType));
            Activity.StartActivityForResult(intent, FDConstants.DELIVERY_PASS);
            Activity.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_slide_out_bottom);
        }

        void BtnStartShopping_Click(object sender, EventArgs e)
        {
            FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Home, null);
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Inflates the main menu only to hide each of its items, which leaves the toolbar showing
        /// only the delivery pass title.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.main, menu);
            int size = menu.Size();
            for (int i = 0; i < size; i++)
            {
                IMenuItem item = menu.GetItem(i);
                item.SetVisible(false);
            }
            toolbar.SetTitle(Resource.String.title_delivery_pass);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Sets IsCalledFromReceipt in SharedData before finishing the host activity. Code
        /// elsewhere can read that flag to know the user returned from a receipt flow.
        /// </summary>
        void GoToHome()
        {
            SharedData.Instance.IsCalledFromReceipt = true;
            Activity.Finish();
        }

        public override void OnDestroy()
        {
            // Every destruction of this fragment finishes its activity, so closing the
            // confirmation closes the whole delivery pass flow.
            GoToHome();
            base.OnDestroy();
        }
    }

}
