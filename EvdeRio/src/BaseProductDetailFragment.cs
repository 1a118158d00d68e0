/*
 * Shows one product in an Android fragment and lets the user set quantity, variations and sales
 * unit before adding the product to the cart or updating its cart line. OnCreateView picks one of
 * two layouts by BusinessPlatform.IsFDR, fills price and collapsible info sections, wires the
 * quantity and add buttons, then starts two async void loaders: LoadDetail fetches the
 * ProductDetail and builds either the picker-based variation list or bundle carousels, and
 * CartCheck looks for an existing cart line. All choices meet in the shared productConfig
 * (Quantity, Options, CheckVariations, SalesUnit), and GetProductPrice recomputes the subtotal
 * from it after each change. Adding runs AddToCart → UpdateAddToCart (address and order-type
 * gates) → UpdateAddProductToCart, which adds, updates or removes through CartService and closes
 * the fragment on success.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Com.Aigestudio.Wheelpicker;
using DSoft.Messaging;
using BELLERIA.Data;
using Square.Picasso;
using Constants = Talvador.Core.Constants;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using System.Threading.Tasks;
using System.Linq;
using Android.Webkit;
using EvdeRio;
using System.ComponentModel;
using Talvador.Core;
using Talvador.Droid.Shared;
using System.Collections;

namespace EvdeRio 

{
    /// <summary>
    /// Implements WheelPicker.IOnItemSelectedListener so sales-unit wheel scrolling reports
    /// positions through OnItemSelected, and IUpdateConfigurationData so FDRVariationAdapter, which
    /// is constructed with this fragment, can push variation choices back through
    /// UpdateConfigurationData. The protected members are reachable from derived fragments.
    /// </summary>
    public class BaseProductDetailFragment : BaseFragment, WheelPicker.IOnItemSelectedListener, IUpdateConfigurationData
    {
        #region Variable Declarations

        /// <summary>
        /// Set once UpdateAddToCart gets past the address check. OnDestroyView reads it: if it is
        /// still false, productConfig.Quantity is rolled back to notUpdatedQuantity, so quantity
        /// taps made without pressing add are not kept on the configuration.
        /// </summary>
        public bool isAddBtnClicked = false;
        public bool VariationItemSelected;
        /// <summary>
        /// Set by SalesUnitBtnDone_Click when the user confirms a sales unit from the wheel.
        /// </summary>
        public bool SalesUnitItemSelected;
        /// <summary>
        /// Page shown in the popup dialog when the guaranteed-fresh line is tapped, through
        /// LoadWebViewPopup with isGuaranteedFresh true.
        /// </summary>
        protected const string _freshUrl = "https://www.evderio.com/shared/brandpop.jsp?brandId=bd_fd_fresh_guarantee";
        /// <summary>
        /// Static so the nested CustomWebViewClient, which holds no reference to this fragment, can
        /// hide it in OnPageFinished. LoadWebViewPopup reassigns it on each popup it builds, so it
        /// refers to the most recently built popup's bar.
        /// </summary>
        protected static ProgressBar loadingProgress;
        protected Product product;
        protected ImageView productImage;
        protected ImageView closeButton;
        protected ImageView minusButton, plusButton, productTypeImg;
        protected ImageView kosherImage;
        protected TextView currentQty, additionalSection1, additionalSection2, additionalSection3, productAllergensSection, subTotal, preparationInstructionsSection, alcoholInformationLabel, salesunit_label, salesunit_choose_btn, saveCouponAmount, saveCouponBodyDesc, saveCouponExpiryDate, couponTapToSave;
        /// <summary>
        /// Carries everything sent to the cart: Quantity, Options (option name per variation name),
        /// CheckVariations and SalesUnit. Built from product in the constructor; CartCheck replaces
        /// it with the existing cart line's configuration when a line is found, so later edits then
        /// change that line's configuration object.
        /// </summary>
        protected ProductConfiguration productConfig;
        /// <summary>
        /// Non-null switches the add flow to update mode: UpdateAddProductToCart then calls
        /// UpdateCart, or Remove when the quantity is 0, with its CartLineId instead of AddToCart,
        /// and the quantity handlers show update texts and enable the button only when the quantity
        /// differs.
        /// </summary>
        protected LineItem existingLineItem;
        /// <summary>
        /// Line passed in when the page is opened to edit a cart entry. For configurable products
        /// CartCheck uses only this value; for other products it takes precedence over looking the
        /// product up in the cart.
        /// </summary>
        protected LineItem updateCartLineItem;
        protected Button addButton;
        protected ProgressBar addButtonSpinner;
        protected ProgressBar loadingBar;
        /// <summary>
        /// Optional activity from the constructor, null when the parameterless constructor ran.
        /// Colors, the FDRVariationAdapter and the order-type overlay use it, while most view work
        /// uses Activity; UpdateAddToCart casts it to FragmentActivity and BaseActivity.
        /// </summary>
        protected AppCompatActivity context;
        /// <summary>
        /// Result of productConfig.GetProductVariations in LoadDetail. The bundle loop indexes it
        /// with variationCounter alongside productDetail.Variations, and SelectProduct reads the
        /// selected option of each "Choose One" entry from it.
        /// </summary>
        protected List<Variation> variations;
        /// <summary>
        /// Quantity snapshot taken after CartCheck is started in OnCreateView and again inside
        /// CartCheck when a cart line is found; OnDestroyView restores it when the add button was
        /// never used.
        /// </summary>
        protected decimal notUpdatedQuantity;
        protected Toolbar toolbar;
        protected LinearLayout bundleSection, productBottomCartSection, bundleNewProductSection, bundleWhatsIncludedSection;
        /// <summary>
        /// One carousel adapter per bundle variation that has options, keyed by the Variation
        /// object from productDetail.Variations. The "what's included" pass and SelectProduct read
        /// each adapter's selected product.
        /// </summary>
        protected Dictionary<Variation, HorizontalProductListAdapter> variationAdapters;


        protected RelativeLayout additionalInfo2, additionalInfo1, additionalInfo3, productAllergensHeader, preparationInstructionHeader, additionalInfoCouponsHeader, alcoholInformationHeader;
        protected AlertDialog dialog;
        /// <summary>
        /// OnItemSelected tells the wheels apart by their view id, not by these references.
        /// </summary>
        protected Com.Aigestudio.Wheelpicker.WheelPicker variation_picker, salesunit_picker;
        /// <summary>
        /// (Name, Description) pairs from details.SalesUnits. The wheel shows Description; Name is
        /// what goes into productConfig.SalesUnit and Options. The list index equals the wheel
        /// position.
        /// </summary>
        protected List<Tuple<string, string>> SalesUnitCollectionList;        
        /// <summary>
        /// One entry per FDR variation that has options, each a list of (option Name, "Description
        /// (Cvp)" label, ProductId). VariationTitleList and VariationRowIdList are appended in the
        /// same loop iteration, so the three lists stay index-aligned, and FDRVariationAdapter
        /// receives all three together.
        /// </summary>
        protected List<List<Tuple<string, string, string>>> VariationCollectionList = new List<List<Tuple<string, string, string>>>();
        protected List<string> VariationTitleList = new List<string>();
        /// <summary>
        /// Row id that marks a sales-unit choice: UpdateConfigurableData sets
        /// productConfig.SalesUnit only when rowId equals this, and the same string is used as the
        /// Options key for the sales unit.
        /// </summary>
        protected string SalesUnitRowId = "SalesUnits";
        protected List<string> VariationRowIdList = new List<string>();

        protected string SalesUnitTitle;
        protected RelativeLayout fdr_additional_info;
        protected RelativeLayout fdr_salesunit_info;
        /// <summary>
        /// Both positions are updated live by OnItemSelected while the wheel scrolls.
        /// SalesUnitBtnDone_Click commits SalesUnitSelectedItemPosition, and
        /// Salesunit_choose_btn_Click reapplies it so the wheel reopens on the last chosen row;
        /// before any scroll it is 0, the first entry.
        /// </summary>
        protected int VariationSelectedItemPosition;
        protected int SalesUnitSelectedItemPosition;
        protected Tuple<string, string> VariationSelectedItem;
        protected Tuple<string, string> SalesUnitSelectedItem;

        protected Android.App.Dialog variationDialog = null;
        protected Android.App.Dialog salesunitDialog = null;


        protected View view;
        protected RecyclerView fdr_variation_list;
        FDRVariationAdapter variationAdapter;
        protected LinearLayout additionalInfoCouponsBody;
        protected LinearLayout alcoholInformationBody;
        protected ImageView couponHeaderImage;
        protected ImageView expressDeliveryImage;

        /// <summary>
        /// Read only in OnCreateView, so it must be set before the view is created; true hides the
        /// quantity and add-to-cart bar.
        /// </summary>
        public bool HideCartSection;
        private ProductDetail productDetail;
        /// <summary>
        /// Lets SelectProduct add the "YOUR BUNDLE" header once; later calls only swap the cards
        /// placed after that header.
        /// </summary>
        public bool isFirstTime = true;
        /// <summary>
        /// Filled in LoadDetail from RetrieveJavascriptPopLink with the keys LinkString,
        /// LinkAddress and DescWithoutLink. CareInstructions_Click reads LinkAddress, and it is
        /// wired only when this dictionary is non-null.
        /// </summary>
        private Dictionary<string, string> popupLink;
        /// <summary>
        /// The host activity, cast in OnAttach; attaching to an activity that does not implement
        /// ICallLogin throws InvalidCastException there.
        /// </summary>
        private ICallLogin callLoginListner;
        protected IMenu menu;
        /// <summary>
        /// Assigned only by the product constructor and handed to the host as the pdp argument of
        /// callLogin.
        /// </summary>
        private BaseProductDetailFragment pdpInstance;
        #endregion

        /// <summary>
        /// Android creates fragments through a public parameterless constructor; when this one
        /// runs, product, productConfig, variationAdapters and pdpInstance stay null.
        /// </summary>
        public BaseProductDetailFragment()
        {
        }

        /// <summary>
        /// Options starts as an empty dictionary so UpdateOptions and the bundle code can index it
        /// without a null check. context and updateCartLineItem are optional and stay null when
        /// omitted.
        /// </summary>
        public BaseProductDetailFragment(Product product, AppCompatActivity context = null, LineItem updateCartLineItem = null)
        {
            this.product = product;
            productConfig = new ProductConfiguration(product);
            productConfig.Options = new Dictionary<string, string>();
            variationAdapters = new Dictionary<Variation, HorizontalProductListAdapter>();
            this.context = context;
            this.updateCartLineItem = updateCartLineItem;
                pdpInstance = this;
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps this instance, with the product and configuration it was built with, across
            // configuration changes instead of recreating it through the parameterless
            // constructor.
            RetainInstance = true;
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // Looked up here because the activity's views are available once OnActivityCreated
            // runs.
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.mainappbar);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            callLoginListner = (ICallLogin)context;


        }

        /// <summary>
        /// Binds views and handlers, then starts LoadDetail and CartCheck, both async void, so they
        /// keep running after the view is returned. Any exception in the body is logged and
        /// whatever view was inflated, possibly null or partly bound, is returned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                if (BELLERIA.Data.BusinessPlatform.IsFDR)
                    view = inflater.Inflate(Resource.Layout.CDP_Fragment, container, false);
                else
                    view = inflater.Inflate(Resource.Layout.ProductDetail_Fragment, container, false);

                productTypeImg = view.FindViewById<ImageView>(Resource.Id.productTypeImg);
                productTypeImg.Visibility = ViewStates.Gone;

                addButton = view.FindViewById<Button>(Resource.Id.addProductButton);
                addButtonSpinner = view.FindViewById<ProgressBar>(Resource.Id.addButtonSpinner);
                loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);

                productImage = view.FindViewById<ImageView>(Resource.Id.productImage);

                currentQty = view.FindViewById<TextView>(Resource.Id.currentQty);
                // Starting value only; CartCheck overwrites it with the cart line's quantity when
                // the product is already in the cart.
                currentQty.Text = product.QuantityMinimumOrDefault.ToString();

                subTotal = view.FindViewById<TextView>(Resource.Id.subTotal);

                productBottomCartSection = view.FindViewById<LinearLayout>(Resource.Id.cartSection);

                closeButton = view.FindViewById<ImageView>(Resource.Id.backButton);

                minusButton = view.FindViewById<ImageView>(Resource.Id.minusButton);
                plusButton = view.FindViewById<ImageView>(Resource.Id.plusButton);

                plusButton.Click += IncreaseQty;
                plusButton.ContentDescription = "Increase Quantity";

                minusButton.Click += DecreaseQty;
                minusButton.ContentDescription = "Decrease Quantity";

                addButton.Click += AddToCart;

                TextView productName = view.FindViewById<TextView>(Resource.Id.ProductDetailsTitle);
                TextView brandName = view.FindViewById<TextView>(Resource.Id.Title);
                var salesUnitText = view.FindViewById<TextView>(Resource.Id.salesUnitDesc);
                var BundleToListText = view.FindViewById<TextView>(Resource.Id.bundleToListPrice);
                var priceText = view.FindViewById<TextView>(Resource.Id.Price);
                var basePriceText = view.FindViewById<TextView>(Resource.Id.basePrice);
                var scalepricedesctext = view.FindViewById<TextView>(Resource.Id.scalepricedesc);

                // "FREE" only when CurrentPrice is exactly 0; otherwise a literal dollar sign plus
                // two decimals, so 3.5 becomes "$3.50". It is used only to pick the FDR "FREE"
                // branch below.
                string  priceString = this.product.CurrentPrice == 0 ? "FREE" : string.Format("{0:$0.00}", product.CurrentPrice);

                kosherImage = view.FindViewById<ImageView>(Resource.Id.kosherImage);
                brandName.Text = product.BrandName;
                productName.Text = product.ProductName;
                priceText.Text = product.PriceText;
                salesUnitText.Text = product.SalesUnitDesc;
                // Wraps the unit price in parentheses with a dollar sign, so "1.25/lb" shows as
                // "($1.25/lb)".
                if (this.product.UnitPriceText != null && this.product.UnitPriceText != "")
                {
                    BundleToListText.Text = "($" + product.UnitPriceText + ")";
                }
                #region PriceFDR
                // On FDR a sale (CurrentPrice below BasePrice) turns the price red and shows the
                // struck-through base price; a zero price shows FREE in red; any other price is
                // green. The scale price description is shown separately whenever SkuInfo has a
                // non-empty sales unit.
                if (BusinessPlatform.IsFDR)
                {
                    if (product.CurrentPrice < product.BasePrice)
                    {
                        priceText.SetTextColor(HelperMethods.GetColor(Resource.Color.red, context));
                        basePriceText.Text = product.BasePriceText;
                        basePriceText.Visibility = ViewStates.Visible;
                        basePriceText.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;

                    }
                    else if (priceString == "FREE")
                    {
                        priceText.Text = priceString;
                        priceText.SetTextColor(HelperMethods.GetColor(Resource.Color.red, context));
                    }
                    else
                        priceText.SetTextColor(HelperMethods.GetColor(Resource.Color.green, context));

                    if (product.SkuInfo != null && product.SkuInfo.SalesUnit != "" && product.SkuInfo.SalesUnit != null)
                    {
                        scalepricedesctext.Visibility = ViewStates.Visible;
                        scalepricedesctext.Text = product.SkuInfo.ScalePriceDesc;
                    }


                }
                #endregion
                else
                {

                    // Off FDR the sale and the scale description are exclusive: a sale hides the
                    // scale description, and the scale description appears only when there is no
                    // sale and SkuInfo has a sales unit.
                    if (product.CurrentPrice < product.BasePrice)
                    {
                        basePriceText.Text = product.BasePriceText;
                        scalepricedesctext.Visibility = ViewStates.Gone;
                        basePriceText.Visibility = ViewStates.Visible;
                        basePriceText.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
                    }
                    else if (product.SkuInfo != null && product.SkuInfo.SalesUnit != "" && product.SkuInfo.SalesUnit != null)
                    {
                        scalepricedesctext.Visibility = ViewStates.Visible;
                        basePriceText.Visibility = ViewStates.Gone;
                        scalepricedesctext.Text = product.SkuInfo.ScalePriceDesc;
                    }
                }

                ImageView addInfoCoupon2expand = view.FindViewById<ImageView>(Resource.Id.additional_info_coupon2_expand);
                ImageView addInfoCoupon2collapse = view.FindViewById<ImageView>(Resource.Id.additional_info_coupon2_collapse);
                ImageView addInfo1expand = view.FindViewById<ImageView>(Resource.Id.additional_info1_expand);
                ImageView addInfo1collapse = view.FindViewById<ImageView>(Resource.Id.additional_info1_collapse);
                ImageView addInfo2expand = view.FindViewById<ImageView>(Resource.Id.additional_info2_expand);
                ImageView addInfo2collapse = view.FindViewById<ImageView>(Resource.Id.additional_info2_collapse);
                ImageView productAllergens_expand = view.FindViewById<ImageView>(Resource.Id.product_allergens_expand);
                ImageView productAllergens_collapse = view.FindViewById<ImageView>(Resource.Id.product_allergens_collapse);
                ImageView addInfo3expand = view.FindViewById<ImageView>(Resource.Id.additional_info3_expand);
                ImageView addInfo3collapse = view.FindViewById<ImageView>(Resource.Id.additional_info3_collapse);
                ImageView prepInstructionExpand = view.FindViewById<ImageView>(Resource.Id.preparation_instruction_expand);
                ImageView prepInstructionCollapse = view.FindViewById<ImageView>(Resource.Id.preparation_instruction_collapse);
                ImageView alcoholinformationexpand = view.FindViewById<ImageView>(Resource.Id.alcohol_information_expand);
                ImageView alcoholinformationcollapse = view.FindViewById<ImageView>(Resource.Id.alcohol_information_collapse);
                saveCouponAmount = view.FindViewById<TextView>(Resource.Id.additional_info_coupon_dollar);
                saveCouponBodyDesc = view.FindViewById<TextView>(Resource.Id.additional_info_coupon_product_desc);
                saveCouponExpiryDate = view.FindViewById<TextView>(Resource.Id.additional_info_coupon_exp_desc);
                couponTapToSave = view.FindViewById<TextView>(Resource.Id.coupon_savemore_tap_desc);
                couponHeaderImage = view.FindViewById<ImageView>(Resource.Id.coupon_img);
                expressDeliveryImage = view.FindViewById<ImageView>(Resource.Id.expressdelivery_img);
                additionalInfo2 = view.FindViewById<RelativeLayout>(Resource.Id.additional_info_container_2);
                additionalInfo1 = view.FindViewById<RelativeLayout>(Resource.Id.additional_info_container_1);
                productAllergensHeader = view.FindViewById<RelativeLayout>(Resource.Id.product_allergens_header);
                additionalInfo3 = view.FindViewById<RelativeLayout>(Resource.Id.additional_info_container_3);
                preparationInstructionHeader = view.FindViewById<RelativeLayout>(Resource.Id.preparation_instruction_container);
                additionalInfoCouponsHeader = view.FindViewById<RelativeLayout>(Resource.Id.additional_info_coupon_container);
                additionalInfoCouponsBody = view.FindViewById<LinearLayout>(Resource.Id.additional_info_coupon_body);
                alcoholInformationBody = view.FindViewById<LinearLayout>(Resource.Id.alcohol_information_body);
                alcoholInformationHeader = view.FindViewById<RelativeLayout>(Resource.Id.alcohol_information_header);

                var Guaranteedfreshheader = view.FindViewById<TextView>(Resource.Id.guaranteedfresh_title);
                var Guaranteedfreshbody = view.FindViewById<TextView>(Resource.Id.guaranteedfresh_description);
                Guaranteedfreshbody.Click += GuaranteedFreshBody_Click;

                // Freshness is nullable; the guarantee is shown only for a positive number of
                // days, so 5 gives "At least 5 days from delivery". It is underlined because
                // tapping it opens the guarantee popup.
                if (product.SkuInfo?.Freshness != null)
                {
                    if (product.SkuInfo.Freshness > 0)
                    {
                        Guaranteedfreshheader.Visibility = ViewStates.Visible;
                        Guaranteedfreshbody.Visibility = ViewStates.Visible;
                        Guaranteedfreshbody.Text = "At least " + product.SkuInfo.Freshness + " days from delivery";
                        Guaranteedfreshbody.PaintFlags = PaintFlags.UnderlineText;
                    }
                }
                // The body's current visibility is the toggle state; each tap flips it and swaps
                // the expand and collapse icons to match.
                additionalInfoCouponsHeader.Click += (sender, e) =>
                {
                    if (additionalInfoCouponsBody.Visibility == ViewStates.Visible)
                    {
                        additionalInfoCouponsBody.Visibility = ViewStates.Gone;
                        addInfoCoupon2expand.Visibility = ViewStates.Visible;
                        addInfoCoupon2collapse.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        additionalInfoCouponsBody.Visibility = ViewStates.Visible;
                        addInfoCoupon2expand.Visibility = ViewStates.Gone;
                        addInfoCoupon2collapse.Visibility = ViewStates.Visible;
                    }
                };

                var ratingBar = view.FindViewById<RatingBar>(Resource.Id.expertRating);
                var ratingView = view.FindViewById<LinearLayout>(Resource.Id.expertRatingView);
                // The rating row stays hidden when the rating is null or 0; a value of 4 shows
                // four stars and the spoken label "Expert Rating: 4 stars".
                if (product.ExpertRating != null)
                { 
                    if (product.ExpertRating != 0)
                    {

                        ratingView.Visibility = ViewStates.Visible;
                        ratingBar.Rating = (float)product.ExpertRating.Value;
                        ratingBar.ContentDescription = "Expert Rating: " + ratingBar.Rating.ToString() + " stars";
                    }
                }
                


                var groupDescHeader = view.FindViewById<TextView>(Resource.Id.groupDescHeader);
                var groupDesc = view.FindViewById<TextView>(Resource.Id.groupDesc);

                if (product.GroupDesc != null)
                {
                    groupDescHeader.Visibility = ViewStates.Visible;
                    groupDesc.Visibility = ViewStates.Visible;
                    groupDesc.Text = product.GroupDesc;

                }
                // The express icon appears only when the user is express-eligible, this product is
                // an express item, and express context is not already turned on.
                if (ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(product.ProdId) && !ExpressService.Instance.ExpressContextEnabled)
                {
                    expressDeliveryImage.Visibility = ViewStates.Visible;
                }
                else
                {
                    expressDeliveryImage.Visibility = ViewStates.Gone;
                }

                groupDesc.Click += GroupScale_Click;
                groupDescHeader.Click += GroupScale_Click;

                // Runs synchronously only up to its first await, so productDetail is still null
                // when OnCreateView continues; the sections it fills become visible later, after
                // their click handlers below are already wired.
                LoadDetail(view);

                additionalSection1 = view.FindViewById<TextView>(Resource.Id.additional_info1);
                // The section toggles below share one pattern: the body is looked up on each tap,
                // Gone versus Visible is the state, the change is announced for accessibility, and
                // the expand and collapse icons are swapped.
                additionalSection1.Click += (a, b) =>
                {
                    var container = view.FindViewById<LinearLayout>(Resource.Id.additional_info_body1);
                    if (container.Visibility == ViewStates.Gone)
                    {
                        additionalSection1.AnnounceForAccessibility(additionalSection1.Text + "Information Expanded");
                        container.Visibility = ViewStates.Visible;
                        addInfo1expand.Visibility = ViewStates.Gone;
                        addInfo1collapse.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        additionalSection1.AnnounceForAccessibility(additionalSection1.Text + "Information Collapsed");
                        container.Visibility = ViewStates.Gone;
                        addInfo1expand.Visibility = ViewStates.Visible;
                        addInfo1collapse.Visibility = ViewStates.Gone;
                    }
                };

                additionalSection2 = view.FindViewById<TextView>(Resource.Id.additional_info2);
                additionalSection2.Click += (a, b) =>
                {
                    var container = view.FindViewById<LinearLayout>(Resource.Id.additional_info_body2);
                    if (container.Visibility == ViewStates.Gone)
                    {
                        additionalSection2.AnnounceForAccessibility(additionalSection2.Text + "Information Expanded");
                        container.Visibility = ViewStates.Visible;
                        addInfo2expand.Visibility = ViewStates.Gone;
                        addInfo2collapse.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        additionalSection2.AnnounceForAccessibility(additionalSection2.Text + "Information Collapsed");
                        container.Visibility = ViewStates.Gone;
                        addInfo2expand.Visibility = ViewStates.Visible;
                        addInfo2collapse.Visibility = ViewStates.Gone;
                    }
                };
                productAllergensSection = view.FindViewById<TextView>(Resource.Id.product_allergens);
                productAllergensSection.Click += (a, b) =>
                {
                    var container = view.FindViewById<LinearLayout>(Resource.Id.product_allergens_body);
                    if (container.Visibility == ViewStates.Gone)
                    {
                        productAllergensSection.AnnounceForAccessibility(productAllergensSection.Text + "Information Expanded");

                        container.Visibility = ViewStates.Visible;
                        productAllergens_expand.Visibility = ViewStates.Gone;
                        productAllergens_collapse.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        productAllergensSection.AnnounceForAccessibility(productAllergensSection.Text + "Information Collapsed");
                        container.Visibility = ViewStates.Gone;
                        productAllergens_expand.Visibility = ViewStates.Visible;
                        productAllergens_collapse.Visibility = ViewStates.Gone;
                    }
                };
                additionalSection3 = view.FindViewById<TextView>(Resource.Id.additional_info3);
                additionalSection3.Click += (a, b) =>
                {
                    var container = view.FindViewById<LinearLayout>(Resource.Id.additional_info_body3);
                    if (container.Visibility == ViewStates.Gone)
                    {
                        additionalSection3.AnnounceForAccessibility(additionalSection3.Text + "Information Expanded");
                        container.Visibility = ViewStates.Visible;
                        addInfo3expand.Visibility = ViewStates.Gone;
                        addInfo3collapse.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        additionalSection3.AnnounceForAccessibility(additionalSection3.Text + "Information Collapsed");
                        container.Visibility = ViewStates.Gone;
                        addInfo3expand.Visibility = ViewStates.Visible;
                        addInfo3collapse.Visibility = ViewStates.Gone;
                    }
                };
                preparationInstructionsSection = view.FindViewById<TextView>(Resource.Id.preparation_instruction);
                preparationInstructionsSection.Click += (a, b) =>
                {
                    var container = view.FindViewById<LinearLayout>(Resource.Id.preparation_instruction_body);
                    if (container.Visibility == ViewStates.Gone)
                    {
                        preparationInstructionsSection.AnnounceForAccessibility(preparationInstructionsSection.Text + "Information Expanded");
                        container.Visibility = ViewStates.Visible;
                        prepInstructionExpand.Visibility = ViewStates.Gone;
                        prepInstructionCollapse.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        preparationInstructionsSection.AnnounceForAccessibility(preparationInstructionsSection.Text + "Information Collapsed");
                        container.Visibility = ViewStates.Gone;
                        prepInstructionExpand.Visibility = ViewStates.Visible;
                        prepInstructionCollapse.Visibility = ViewStates.Gone;
                    }

                };
                alcoholInformationLabel = view.FindViewById<TextView>(Resource.Id.alcohol_information);
                alcoholInformationLabel.Click += (a, b) =>
                {
                    if (alcoholInformationBody.Visibility == ViewStates.Gone)
                    {
                        alcoholInformationLabel.AnnounceForAccessibility(alcoholInformationLabel.Text + "Information Expanded");
                        alcoholInformationBody.Visibility = ViewStates.Visible;
                        alcoholinformationexpand.Visibility = ViewStates.Gone;
                        alcoholinformationcollapse.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        alcoholInformationLabel.AnnounceForAccessibility(alcoholInformationLabel.Text + "Information Collapsed");
                        alcoholInformationBody.Visibility = ViewStates.Gone;
                        alcoholinformationexpand.Visibility = ViewStates.Visible;
                        alcoholinformationcollapse.Visibility = ViewStates.Gone;
                    }
                };
                // Tagged with the activity so Picasso can group, pause or cancel this request
                // together with the page's other image loads.
                Picasso.With(Activity).Load(product.PrimaryImageHighQuality).Tag(Activity).Into(productImage);

                if (HideCartSection)
                    productBottomCartSection.Visibility = ViewStates.Gone;
                // CartCheck may replace productConfig after its awaits. The snapshot taken next
                // reads the quantity as it stands when CartCheck first yields, and CartCheck takes
                // its own snapshot again if it finds a cart line.
                CartCheck();
                notUpdatedQuantity = productConfig.Quantity;

                // An unavailable product disables all quantity and add controls. CartCheck also
                // ties addButton.Enabled to Available, and GetProductPrice keeps subTotal visible
                // for this case so the message stays shown.
                if (product.Available == false)
                {
                    subTotal.Visibility = ViewStates.Visible;
                    subTotal.Text = "Product Temporarily Unavailable";
                    addButton.Enabled = false;
                    plusButton.Enabled = false;
                    minusButton.Enabled = false;
                    addButton.SetBackgroundColor(Color.Gray);
                }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
            }

            return view;
        }

        /// <summary>
        /// data.Item1 is the option key and data.Item2 the value; rowId matters only when it equals
        /// SalesUnitRowId, which also records the value as the sales unit. Options is always
        /// updated, with the last write winning; CheckVariations only when updateConfigOptions is
        /// true.
        /// </summary>
        public void UpdateConfigurableData(string rowId, Tuple<string, string> data, bool updateConfigOptions = false)
        {
            if (rowId == SalesUnitRowId)
            {
                productConfig.SalesUnit = new ProductConfiguration.SalesUnitId() { Name = data.Item2 };
            }
            UpdateOptions(data);
            if (updateConfigOptions)
            {
                UpdateCheckOptions(data);
            }
        }

        /// <summary>
        /// Adds only keys not seen yet, so the first recorded value for a variation stays:
        /// ("Size","L") followed by ("Size","M") leaves "L" here. A null dictionary is created on
        /// first use.
        /// </summary>
        public void UpdateCheckOptions(Tuple<string, string> options)
        {
            if (productConfig.CheckVariations == null)
                productConfig.CheckVariations = new Dictionary<string, string>();
            if (!productConfig.CheckVariations.ContainsKey(options.Item1))
            {
                productConfig.CheckVariations.Add(options.Item1, options.Item2);
            }
        }

        /// <summary>
        /// Insert or overwrite, so the latest choice wins: ("Size","L") followed by ("Size","M")
        /// leaves "M". A null dictionary is created first.
        /// </summary>
        public void UpdateOptions(Tuple<string, string> options)
        {
            if (productConfig.Options == null)
                productConfig.Options = new Dictionary<string, string>();

            if (productConfig.Options.ContainsKey(options.Item1))
                productConfig.Options[options.Item1] = options.Item2;
            else
                productConfig.Options.Add(options.Item1, options.Item2);
        }

        /// <summary>
        /// async void, so callers go on without waiting and the text changes when the calculation
        /// returns. A null result hides the subtotal, except for unavailable products, where it
        /// stays visible to keep the unavailable message.
        /// </summary>
        async void GetProductPrice()
        {
            var potentialResult = await productConfig.CalcTotalPrice(true);
            var result = potentialResult?.TotalPrice;
            var estimatedQuantity = potentialResult?.EstimatedQuantity;


            if (result != null)
            {
                subTotal.Visibility = ViewStates.Visible;
                // Plain total formatted as currency for the current culture, for example "$12.50
                // TOTAL" in a US culture.
                subTotal.Text = result.Value.ToString("C") + " TOTAL";
                // A non-zero estimated quantity switches to the estimated form: the total, then
                // the weight through a fixed two-decimal pattern, then the unit, which is
                // BasePriceUnit while express context is on and SalesUnit otherwise.
                if (estimatedQuantity!= null && (decimal)estimatedQuantity != 0)
                {
                    subTotal.Text = " EST TOTAL: " + ((decimal)result).ToString("C") + ((decimal)estimatedQuantity).ToString("  EST WEIGHT: 0.00") + (ExpressService.Instance != null && ExpressService.Instance.ExpressContextEnabled ? productConfig.CachedProduct?.SkuInfo?.BasePriceUnit : productConfig.CachedProduct?.SkuInfo?.SalesUnit);
                }
            }
            else if (product.Available == false)
            {
                subTotal.Visibility = ViewStates.Visible;
            }
            else
                subTotal.Visibility = ViewStates.Invisible;
        }

        private void GuaranteedFreshBody_Click(object sender, EventArgs e)
        {
            LoadWebViewPopup(true);
        }

        /// <summary>
        /// Three outcomes: the fresh flag loads the guarantee page into a dialog; a link address
        /// loads that page into a dialog headed "Care Instructions"; otherwise the product's
        /// about-media path is opened outside the app with an ACTION_VIEW intent and the method
        /// returns before any dialog is shown. Nothing happens once the fragment is detached.
        /// </summary>
        private void LoadWebViewPopup(bool isGuaranteedFresh, String flowerLinkAddress = null)
        {
            if (Activity != null)
            {
                AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(Activity);
                View webviewView = Activity.LayoutInflater.Inflate(Resource.Layout.GuaranteedFresh_Layout, null);
                WebView webView = (WebView)webviewView.FindViewById(Resource.Id.myWebView);
                // Stored in the shared static field so CustomWebViewClient can hide this bar when
                // the page finishes loading.
                BaseProductDetailFragment.loadingProgress = (ProgressBar)webviewView.FindViewById(Resource.Id.loadingBar);
                TextView titleView = webviewView.FindViewById<TextView>(Resource.Id.closeTitle);
                TextView webViewHeader = webviewView.FindViewById<TextView>(Resource.Id.guaranteedFreshHeaderTitle);
                BaseProductDetailFragment.loadingProgress.Visibility = ViewStates.Visible;
                titleView.Visibility = ViewStates.Visible;
                webViewHeader.Visibility = ViewStates.Visible;
                titleView.ContentDescription = "Close";
                // Built on every call but used only in the external-intent branch; with no detail
                // loaded yet the path part is empty.
                string link = "https://www.evderio.com" + productDetail?.ProductExtraData?.ProductAboutMediaPath;
                webView.SetWebViewClient(new CustomWebViewClient());
                webView.Settings.JavaScriptEnabled = true;
                webView.Settings.SetSupportZoom(true);
                // 180 percent starting zoom; zoom support stays on so the user can change it.
                webView.SetInitialScale(180);
                if (isGuaranteedFresh)
                {
                    webViewHeader.SetText(Resource.String.guaranteedFreshHeader);
                    webView.LoadUrl(_freshUrl);
                }
                else if (flowerLinkAddress != null)
                {
                    webViewHeader.Text = "Care Instructions";
                    webView.LoadUrl(flowerLinkAddress);
                }
                else
                {
                    webViewHeader.Text = "Instructions";
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(link));
                    StartActivity(intent);
                    return;
                }
                titleView.Click += closePopupClicked;
                dialogBuilder.SetView(webviewView);
                // The dialog is kept in the shared dialog field so closePopupClicked can dismiss
                // it.
                dialog = dialogBuilder.Show();
            }
        }
        

        /// <summary>
        /// Its only job is hiding the shared static progress bar once a page finishes loading.
        /// </summary>
        public class CustomWebViewClient : WebViewClient
        {


            public override void OnPageFinished(WebView view, string url)
            {

                BaseProductDetailFragment.loadingProgress.Visibility = ViewStates.Gone;

            }
        }

        /// <summary>
        /// Builds the white label placed above a bundle section, with 20 pixels of left and 10 of
        /// bottom padding.
        /// </summary>
        private TextView getHeaderText(String bundleTitleText)
        {
            TextView headerText = new TextView(Activity)
            {
                Text = bundleTitleText
            };
            headerText.SetPadding(20, 0, 0, 10);
            headerText.SetTextColor(Color.White);
            return headerText;
        }

        private void CareInstructions_Click(object sender, EventArgs e)
        {
            // LinkAddress already carries the site prefix added by RetrieveJavascriptPopLink; this
            // handler is attached only when popupLink was found.
            LoadWebViewPopup(false, popupLink["LinkAddress"]);
        }

        private void PreparationInstructions_Click(object sender, EventArgs e)
        {
            // No fresh flag and no link, so LoadWebViewPopup takes its external-intent branch for
            // the about-media page.
            LoadWebViewPopup(false);
        }

        private void GroupScale_Click(object sender, EventArgs e)
        {
            AlertHelperAndroid.DisplayAlertFragment(new ProductDetailGroupScaleFragment(product, context));
        }

        /// <summary>
        /// Does nothing once the activity is gone or finishing. Inside ProductDetailActivity the
        /// whole activity is finished with a slide-out animation; in any other host only this
        /// fragment is removed and the back stack popped.
        /// </summary>
        private void CloseFragment(object sender, EventArgs e)
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                if(Activity.GetType() == typeof(ProductDetailActivity))
                {
                    Activity.Finish();
                    Activity.OverridePendingTransition(Resource.Animation.no_change, Resource.Animation.slide_out_right);
                }
                else
                {
                    Activity?.SupportFragmentManager.BeginTransaction()
                                                    .SetCustomAnimations(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right,
                                                                         Resource.Animation.slide_in_left, Resource.Animation.slide_out_right)
                                                    .Remove(this)
                                                    .Commit();
                    Activity?.SupportFragmentManager.PopBackStack();
                }
            }
            
        }

        /// <summary>
        /// Turns wine data into label/value rows in the alcohol section. Type and Varietal hold
        /// lists that are joined with ", "; the rest are strings whose commas get a following
        /// space, so "Napa,Sonoma" becomes "Napa, Sonoma". Rows with empty rendered content are
        /// skipped.
        /// </summary>
        private void LoadAlcoholInformation(WineData wineData)
        {
            var inflator = Activity.LayoutInflater;
            var wineInformation = new Dictionary<string, object>
            {
                { "Country", wineData.Country },
                { "Region/State", wineData.Region },
                { "Sub-Region", wineData.City },
                { "Type", wineData.Types },
                { "Varietal", wineData.Varietals },
                { "Vintage", wineData.Vintage },
                { "Alcohol", wineData.AlcoholGrade },
                { "Importer", wineData.Importer },
                { "Grape", wineData.Grape },
                { "Classification", wineData.Classification },
                { "Aging Notes", wineData.AgingNotes },
            };
            foreach (var infoItem in wineInformation)
            {
                string stringValue = "";
                List<string> listValue = null;
                if (infoItem.Key == "Type" || infoItem.Key == "Varietal")
                    listValue = (List<string>)infoItem.Value;
                else
                    stringValue = (string)infoItem.Value;


                // The inline Func only returns the row layout id; each row is inflated without a
                // parent and added below only if it has content.
                View container = inflator.Inflate(new Func<int>(() =>
                {
                    return Resource.Layout.ProductDetail_AdditionalInfoTextView;
                })(), null);

                TextView title = container.FindViewById<TextView>(Resource.Id.title);
                TextView content = container.FindViewById<TextView>(Resource.Id.content);

                title.Text = infoItem.Key;
                if (listValue != null)
                    content.TextFormatted = HelperMethods.FromHtml(string.Join(", ", listValue));
                else
                {
                    if (!string.IsNullOrEmpty(stringValue))
                        content.TextFormatted = HelperMethods.FromHtml(stringValue?.Replace(",", ", "));
                }

                if (!string.IsNullOrEmpty(content.Text))
                    alcoholInformationBody.AddView(container);
            }
        }

        /// <summary>
        /// First fills the text, nutrition, allergen, instruction and alcohol sections from the
        /// fetched detail; an exception there is logged and the bundle part still runs with
        /// productDetail possibly null. Then FDR builds the picker-based variation list, while
        /// other platforms build bundle carousels when the detail has variations.
        /// </summary>
        private async void LoadDetail(View view)
        {
            try
            {
                Task<ProductDetail> task = this.product.GetDetail();
                // productDetail stays null until this completes; handlers that read it, such as
                // the external-link branch of LoadWebViewPopup, see no data before then.
                productDetail = await task;

                if (!string.IsNullOrEmpty(productDetail?.KosherImageUrl))
                {
                    kosherImage.Visibility = ViewStates.Visible;
                    Picasso.With(Activity).Load(productDetail.KosherImageUrl).Tag(Activity).Into(kosherImage);
                }
                else
                {
                    kosherImage.Visibility = ViewStates.Gone;
                }

                var productPrefixName = view.FindViewById<TextView>(Resource.Id.ProductPrefixTitle);

                // The alternate name shows above the product name only when non-empty.
                if (productDetail.AkaName != null && productDetail.AkaName != "")
                {
                    productPrefixName.Visibility = ViewStates.Visible;
                    productPrefixName.Text = productDetail.AkaName;
                }

                var productDescription = view.FindViewById<TextView>(Resource.Id.product_description);
                var proDesclink = view.FindViewById<TextView>(Resource.Id.product_describelink);
                var proDesclink2 = view.FindViewById<TextView>(Resource.Id.product_describelink2);
                if (productDetail.Description != null && productDetail.Description != "") 
                {
                    // Splits a description with an embedded popup link into its link text, address
                    // and the description without the link. Null means no link was found or parsing
                    // failed.
                    popupLink = RetrieveJavascriptPopLink(productDetail.Description);
                    additionalInfo1.Visibility = ViewStates.Visible;
                    if (popupLink != null)
                    {
                        proDesclink.Visibility = ViewStates.Visible;
                        proDesclink.Text = popupLink["LinkString"];
                        proDesclink.PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
                        proDesclink.Click += CareInstructions_Click;
                        productDescription.TextFormatted = HelperMethods.FromHtml(popupLink["DescWithoutLink"].Trim());
                    }
                    else
                    {
                        proDesclink.Visibility = ViewStates.Gone;
                        productDescription.TextFormatted = HelperMethods.FromHtml(productDetail.Description);
                    }
                }
                var allergens_text = view.FindViewById<TextView>(Resource.Id.allergens_text);
                if (productDetail.AllegernsDisplayString != null && productDetail.AllegernsDisplayString != "")
                {
                    productAllergensHeader.Visibility = ViewStates.Visible;
                    allergens_text.TextFormatted = HelperMethods.FromHtml(productDetail.AllegernsDisplayString);
                }


                WebView product_nutrition_text = view.FindViewById<WebView>(Resource.Id.product_nutrition);
                // A nutrition panel URL is preferred and loaded with JavaScript through
                // JSInjectedWebViewClient. Otherwise raw nutrition HTML is base64-encoded for
                // LoadData, so characters such as # or % in the markup are not read as URL syntax
                // and non-ASCII text keeps its UTF-8 encoding.
                if (productDetail != null && productDetail.FoodNutritionPanelUrl != null && productDetail.FoodNutritionPanelUrl != "")
                {
                    additionalInfo2.Visibility = ViewStates.Visible;
                    product_nutrition_text.Settings.JavaScriptEnabled = true;
                    product_nutrition_text.Settings.BuiltInZoomControls = true;
                    product_nutrition_text.Settings.CacheMode = CacheModes.NoCache;
                    product_nutrition_text.Settings.DefaultFontSize = 12;
                    product_nutrition_text.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    product_nutrition_text.SetWebViewClient(new JSInjectedWebViewClient());
                    product_nutrition_text.LoadUrl(productDetail.FoodNutritionPanelUrl);
                }
                else if (productDetail != null && productDetail.Nutrition != null && productDetail.Nutrition != "")
                {
                    additionalInfo2.Visibility = ViewStates.Visible;
                    product_nutrition_text.LoadData(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(productDetail.Nutrition)), "text/html; charset=utf-8", "base64");
                    product_nutrition_text.Settings.CacheMode = CacheModes.NoCache;
                    product_nutrition_text.Settings.DefaultFontSize = 12;
                    product_nutrition_text.SetBackgroundColor(Android.Graphics.Color.Transparent);
                }
                var ingredients_text = view.FindViewById<TextView>(Resource.Id.ingredients_text);
                if (productDetail.Ingredients != null && productDetail.Ingredients != "")
                {
                    additionalInfo3.Visibility = ViewStates.Visible;
                    ingredients_text.TextFormatted = HelperMethods.FromHtml(productDetail.Ingredients);
                }
                
                var heatingInstruction = view.FindViewById<TextView>(Resource.Id.HeatingInstruction); 
                
                // Heating instructions win. Without them, extra-data link text becomes an
                // underlined tappable line whose tap opens the about-media page outside the app;
                // both link text and media path must be present.
                if (productDetail.HeatingInstructions != null && productDetail.HeatingInstructions != "")
                {
                    
                    preparationInstructionHeader.Visibility = ViewStates.Visible;
                    heatingInstruction.TextFormatted = HelperMethods.FromHtml(productDetail.HeatingInstructions);
                }
                else if (!String.IsNullOrEmpty(productDetail.ProductExtraData?.LinkText) && !String.IsNullOrEmpty(productDetail.ProductExtraData?.ProductAboutMediaPath))
                {
                    preparationInstructionHeader.Visibility = ViewStates.Visible;
                    heatingInstruction.TextFormatted = HelperMethods.FromHtml(productDetail.ProductExtraData.LinkText);
                    heatingInstruction.PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
                    heatingInstruction.Click += PreparationInstructions_Click;
                    heatingInstruction.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
                }

                bool stackable = true;
                // A deal of 35 shows "Save 35%"; no label is set for zero or a negative value.
                if (productDetail.HighestDealPercentage > 0 && stackable)
                {
                    TextView save35Text = view.FindViewById<TextView>(Resource.Id.Save35);
                    save35Text.Text = "Save " + productDetail.HighestDealPercentage + "%";
                    
                }

                // Products priced by weight reveal the second description link.
                if (productDetail.PricedByWeight)
                {
                    proDesclink2.Visibility = ViewStates.Visible;
                }

                // The alcohol section needs both an alcohol product and wine data in the detail's
                // extra data.
                if (product != null && product.IsAlcohol)
                    if (productDetail != null && productDetail.ProductExtraData?.WineData != null)
                    {
                        alcoholInformationHeader.Visibility = ViewStates.Visible;
                        LoadAlcoholInformation(productDetail.ProductExtraData.WineData);
                    }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
            }
            bundleSection = view.FindViewById<LinearLayout>(Resource.Id.bundleSection);
            bundleWhatsIncludedSection = view.FindViewById<LinearLayout>(Resource.Id.bundleWhatsIncludedSection);
            bundleNewProductSection = view.FindViewById<LinearLayout>(Resource.Id.bundleNewProductSection);

            if (BELLERIA.Data.BusinessPlatform.IsFDR)
                LoadAdditionalProductSectionsFDR(view);
            else if (productDetail?.Variations?.Count > 0)
            {
                // Each carousel row is 245 dp converted to pixels, so a screen density of 2.0
                // gives 490 px.
                var rowParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                    (int)(Resources.DisplayMetrics.Density * 245));

                bundleSection.Visibility = ViewStates.Visible;
                bundleNewProductSection.Visibility = ViewStates.Visible;
                bundleWhatsIncludedSection.Visibility = ViewStates.Visible;
                subTotal.Visibility = ViewStates.Visible;
                // Shows the base price as the starting total before any bundle choice.
                subTotal.Text = $"{product.BasePrice:C} TOTAL";

                // Keeps the first variation per VariationName, so duplicate names yield one
                // carousel and one variationAdapters key.
                productDetail.Variations = productDetail.Variations.GroupBy(x => x.VariationName)
                                                                   .Select(y => y.First()).ToList();
                var variationCounter = 0;
                var variationWithChooseCounter = 0;
                // variationCounter counts only variations with options, so this list must hold
                // those same variations in the same order for the index lookups below to match.
                variations = await productConfig.GetProductVariations();
                foreach (var variation in productDetail.Variations)
                {
                    if (variation.VariationOptions?.Count > 0)
                    {
                        var carouselListView = new RecyclerView(Activity);

                        var carouselLayout = new LinearLayoutManager(Activity);
                        carouselLayout.Orientation = LinearLayoutManager.Horizontal;
                        carouselListView.SetLayoutManager(carouselLayout);
                        HorizontalProductListAdapter carouselAdapter = new HorizontalProductListAdapter(await BELLERIA.Data.ProductService.Instance.GetProductsFromProductIdList(variation.VariationOptions.Select(x => x.ProductId).ToList(), "Bundles"), (AppCompatActivity)Activity, true);
                        // The click's e is the tapped position; the adapter is refreshed before
                        // SelectProduct recomputes the bundle.
                        carouselAdapter.ItemClick += (sender, e) =>
                        {
                            carouselAdapter.NotifyDataSetChanged();
                            SelectProduct(e, "YOUR BUNDLE");
                        };

                        // A single option is preselected and its carousel hidden further down, so
                        // a fixed component is still counted and selected but offers no choice.
                        if (variation.VariationOptions.Count == 1)
                        {
                            carouselAdapter.SetSelectedProduct(0);
                        }

                        variationAdapters.Add(variation, carouselAdapter);

                        carouselListView.SetAdapter(carouselAdapter);

                        // Restores an earlier "Choose One" selection by finding the selected
                        // option's index in its option list.
                        if(variations[variationCounter].SelectedOption != null && variations[variationCounter].VariationDescription != null && variations[variationCounter].VariationDescription.Contains("Choose One"))
                            carouselAdapter.SetSelectedProduct(variations[variationCounter].VariationOptions.IndexOf(variations[variationCounter].SelectedOption));

                        
                        carouselListView.LayoutParameters = rowParams;
                        if (variation.VariationOptions?.Count == 1)
                            carouselListView.Visibility = ViewStates.Gone;

                        // "Choose One" variations get a header above their carousel; the counter
                        // next to it tracks how many there are.
                        if (variation.VariationDescription != null && variation.VariationDescription.Contains("Choose One"))
                        { 
                            bundleSection.AddView(getHeaderText("CHOOSE ONE"));
                            variationWithChooseCounter++; 
                        }
                        bundleSection.AddView(carouselListView);
                        variationCounter++;
                    }
                }

                var productsFromServer = new List<Product>();
                int selCounter = 0;
                // Variations without a description are fixed components: each adapter's selected
                // product goes into the "what's included" list and an option name is written into
                // Options. If the adapter has no selection, or no option matches the selected
                // product, First throws, the message is printed and that variation is skipped.
                foreach (KeyValuePair<Variation, HorizontalProductListAdapter> variation in variationAdapters)
                {
                    var Vari = variation.Key;
                    if (Vari.VariationDescription == null)
                    {
                        try
                        {
                            var adap = variation.Value;
                            var productToDiplay = adap.GetSelectedProduct();
                            productsFromServer.Add(productToDiplay);
                            Vari.SelectedOption = Vari.VariationOptions.First(p => p.ProductId == productToDiplay.ProdId);
                            productConfig.Options[Vari.VariationName] = Vari.VariationOptions[0].Name;
                            selCounter++;

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }

                    }
                }

                // Reuses ProductCardAdapter.GetView to build one card per included product, then
                // recolors each card white on transparent to fit the bundle section.
                if (productsFromServer != null && productsFromServer.Count > 0)
                {
                    var context = (AppCompatActivity)Activity;
                    var productCardAdapter = new ProductCardAdapter(context, productsFromServer, await CartService.Instance.GetCartDetailCached(true));
                    productCardAdapter.hideDetails = true;

                    bundleWhatsIncludedSection.AddView(getHeaderText("WHAT'S INCLUDED"));
                    for (int i = 0; i < productsFromServer.Count; i++)
                    {
                        var card = productCardAdapter.GetView(i, null, null);
                        card.SetBackgroundColor(Color.Transparent);
                        card.FindViewById<RelativeLayout>(Resource.Id.constraintLayout1).SetBackgroundColor(Color.Transparent);
                        card.FindViewById<TextView>(Resource.Id.Title).SetTextColor(Color.White);
                        card.FindViewById<TextView>(Resource.Id.ProductDetailsTitle).SetTextColor(Color.White);
                        bundleWhatsIncludedSection.AddView(card);
                    }
                }

                // Builds the initial "YOUR BUNDLE" cards from the current "Choose One" selections.
                SelectProduct(0);

            }
        }

        /// <summary>
        /// Works from the cached detail only; if the detail has not been loaded yet, the messaging,
        /// variation and sales-unit sections are all left untouched.
        /// </summary>
        public void LoadAdditionalProductSectionsFDR(View view)
        {

            var details = productConfig.CachedProduct.GetDetailIfLoaded();

            var messagingtext = view.FindViewById<TextView>(Resource.Id.product_messaging);
            var messagingcointainer = view.FindViewById<RelativeLayout>(Resource.Id.productMessaging);

            if (details != null)
            {
                // Shows the product warning banner when HelperMethods returns a message and hides
                // it otherwise.
                string msg = HelperMethods.GetProductWarningMsg(details);
                if (!string.IsNullOrEmpty(msg))
                {
                    messagingtext.Text = msg;
                    messagingcointainer.Visibility = ViewStates.Visible;
                    messagingtext.Typeface = FontHelper.SecondaryTypeface;
                }
                else
                    messagingcointainer.Visibility = ViewStates.Gone;

            }


            if (details?.Variations != null && details.Variations.Count > 0)
            {
                foreach(var variation in details.Variations)
                {
                    
                    if (variation.VariationOptions?.Count == 1 && variation.VariationOptions == null)
                        continue;
                    
                    if (variation.VariationOptions != null && variation.VariationOptions.Any())
                    {
                        VariationRowIdList.Add(variation.VariationName);

                        // Example: an option with Name "L", Description "Large" and Cvp "4.99"
                        // becomes ("L", "Large (4.99)", its ProductId).
                        List<Tuple<string, string, string>> varList = ((from vo in variation.VariationOptions select Tuple.Create(vo.Name, (vo.Description + " (" + vo.Cvp + ")"), vo.ProductId)).ToList());
                        VariationCollectionList.Add(varList);
                        // A single-option variation is titled by that option's description;
                        // otherwise VariationDescription is used, falling back to VariationName.
                        var VariationTitle = variation != null ? variation.VariationOptions.Count == 1 ? variation.VariationOptions[0].Description : (variation.VariationDescription != null ? variation.VariationDescription : variation.VariationName) : string.Empty;

                        VariationTitleList.Add(VariationTitle);
                        
                        // A single option is chosen automatically, and through
                        // UpdateConfigurationData it is also recorded in CheckVariations.
                        if (variation.VariationOptions.Count == 1)
                            UpdateConfigurationData(variation.VariationName, new Tuple<string, string>(variation.VariationName, varList.First().Item1), true);
                    }
                }

                if (VariationCollectionList.Any())
                {
                    fdr_additional_info = view.FindViewById<RelativeLayout>(Resource.Id.fdr_additional_info);
                    fdr_additional_info.Visibility = ViewStates.Visible;

                    fdr_variation_list = view.FindViewById<RecyclerView>(Resource.Id.fdr_variation_list);
                    
                    RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Activity);
                    fdr_variation_list.SetLayoutManager(layoutManager);
                    fdr_variation_list.NestedScrollingEnabled = false;

                    fdr_variation_list.SetItemAnimator(new DefaultItemAnimator());

                    variationAdapter = new FDRVariationAdapter(context, fdr_variation_list, this, VariationCollectionList, VariationTitleList, VariationRowIdList);
                    fdr_variation_list.SetAdapter(variationAdapter);
                }
            }

            // More than one sales unit shows the label and choose button; exactly one is recorded
            // at once without any UI and without touching CheckVariations; an empty list leaves
            // everything hidden.
            if (details?.SalesUnits != null)
            {
                SalesUnitCollectionList = (from su in details.SalesUnits select Tuple.Create(su.Name, su.Description)).ToList();
                SalesUnitTitle = details.SalesUnitsDescription;
                if (SalesUnitCollectionList.Any() && SalesUnitCollectionList.Count > 1)
                {
                    fdr_salesunit_info = view.FindViewById<RelativeLayout>(Resource.Id.fdr_salesunit_info);
                    fdr_salesunit_info.Visibility = ViewStates.Visible;

                    salesunit_label = view.FindViewById<TextView>(Resource.Id.salesunit_label);
                    salesunit_label.Text = SalesUnitTitle;

                    salesunit_choose_btn = view.FindViewById<TextView>(Resource.Id.salesunit_choose_btn);
                    salesunit_choose_btn.Click += Salesunit_choose_btn_Click;
                }
                else if (SalesUnitCollectionList.Any() && SalesUnitCollectionList.Count == 1)
                {
                    UpdateConfigurableData(SalesUnitRowId, new Tuple<string, string>(SalesUnitRowId, details.SalesUnits.First().Name));
                }
            }

        }

        /// <summary>
        /// Opens a full-width dialog at the bottom, 250 dp tall, holding a wheel of sales-unit
        /// descriptions; with density 3.0 that is 750 px. The Done button commits the choice;
        /// touching outside cancels without changing anything.
        /// </summary>
        private void Salesunit_choose_btn_Click(object sender, EventArgs e)
        {
            string[] salesunit_items = null;
            if (SalesUnitCollectionList.Any() && SalesUnitCollectionList.Count > 0)
            {
                salesunit_items = SalesUnitCollectionList.Select(item => item.Item2).ToArray();
            }
            int height;
            View salesUnitBottomView = Activity.LayoutInflater.Inflate(Resource.Layout.SalesUnitBottomView, null);
            salesunit_picker = salesUnitBottomView.FindViewById<WheelPicker>(Resource.Id.salesunit_picker);
            TextView Salesunittitle = salesUnitBottomView.FindViewById<TextView>(Resource.Id.salesunit_title);
            TextView SelectButton = salesUnitBottomView.FindViewById<TextView>(Resource.Id.salesunitdone);
            Salesunittitle.Text = SalesUnitTitle;
            SelectButton.Click += SalesUnitBtnDone_Click;
            salesunitDialog = new Android.App.Dialog(Activity, Android.Resource.Style.ThemeLight);
            salesunitDialog.RequestWindowFeature((int)Android.Views.WindowFeatures.NoTitle);
            salesunitDialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            salesunitDialog.SetContentView(salesUnitBottomView);
            if (context != null)
            {                
                height = (int)(250 * context.Resources.DisplayMetrics.Density);
            }
            else {                
                height = (int)(250 * Activity.Resources.DisplayMetrics.Density);
            }
            salesunitDialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, height);
            salesunitDialog.Window.SetGravity(GravityFlags.Bottom);
            salesunitDialog.SetCanceledOnTouchOutside(true);
            salesunitDialog.SetCancelable(true);
            salesunit_picker.Data = salesunit_items;
            salesunit_picker.SelectedItemPosition = SalesUnitSelectedItemPosition;
            salesunit_picker.SetOnItemSelectedListener(this);
            salesunitDialog.Show();
        }

        /// <summary>
        /// Commits the last wheel position: the label shows the description, the button reads
        /// "Edit", and the Name goes into the configuration with CheckVariations updated too. If
        /// the wheel never scrolled, the stored position, initially 0, is used.
        /// </summary>
        private void SalesUnitBtnDone_Click(object sender, EventArgs e)
        {
            SalesUnitItemSelected = true;
            SalesUnitSelectedItem = SalesUnitCollectionList[SalesUnitSelectedItemPosition];
            salesunit_label.Text = SalesUnitSelectedItem.Item2.ToString();
            salesunit_choose_btn.Text = "Edit";

            UpdateConfigurableData(SalesUnitRowId, new Tuple<string, string>(SalesUnitRowId, SalesUnitSelectedItem.Item1), true);
            if(salesunitDialog != null)
                salesunitDialog.Dismiss();
        }

        /// <summary>
        /// Configurable products match only the line passed in; others fall back to finding
        /// productConfig.Id in the cart. A found line replaces productConfig and shows its quantity
        /// through "0.##", so 2.00 shows "2" and 1.50 shows "1.5", and disables add until the
        /// quantity changes. Without a line, quantity resets to the product minimum. Either way the
        /// price is recomputed.
        /// </summary>
        private async void CartCheck(CartDetail cartDetail = null)
        {
            if(cartDetail == null)
             cartDetail = await CartService.Instance.GetCartDetailCached();
            if (await productConfig.IsConfigurableProduct())
                existingLineItem = updateCartLineItem;
            else
                existingLineItem = updateCartLineItem == null ? cartDetail.FindItem(productConfig.Id) : updateCartLineItem;
            if (existingLineItem != null)
            {
                productConfig = existingLineItem.ProductConfiguration;
                notUpdatedQuantity = productConfig.Quantity;
                var quantity = string.Format("{0:0.##}", existingLineItem.ProductConfiguration.Quantity);
                currentQty.Text = quantity;

                // The text is changed only while the fragment is attached to a live activity; the
                // grey color and disabled state that follow are applied regardless.
                if (Activity != null && !Activity.IsFinishing && IsAdded == true)
                {
                    addButton.Text = "UPDATE CART";
                }
                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.gray_color, context));
                addButton.Enabled = false;
            }
            else
            {
                productConfig.Quantity = product.QuantityMinimumOrDefault;
                addButton.Enabled = product.Available == true;
            }

            GetProductPrice();
        }

        /// <summary>
        /// First copies each "Choose One" carousel's selected product into that variation's
        /// SelectedOption and Options; a selection with no matching option throws, is printed and
        /// skipped. Then the cards are built from the selected options of the variations list and
        /// placed under the "YOUR BUNDLE" header.
        /// </summary>
        async void SelectProduct(int position, string bundleTitleText = "")
        {
            List<Product> products = new List<Product>();
            foreach (KeyValuePair<Variation, HorizontalProductListAdapter> variation in variationAdapters)
            {
                Variation variationKey = variation.Key;
                if (variationKey.VariationDescription != null && variationKey.VariationDescription.Contains("Choose One"))
                {
                    var adap = variation.Value;
                    var productToDiplay = adap.GetSelectedProduct();

                    if (productToDiplay != null)
                    {
                        try
                        {
                            variationKey.SelectedOption = variationKey.VariationOptions.First(p => p.ProductId == productToDiplay.ProdId);
                            if (!productConfig.Options.ContainsValue(variationKey.SelectedOption.Name))
                            {
                                // The option matched to the carousel's selected product is
                                // recorded, not the one at the clicked position.
                                productConfig.Options[variationKey.VariationName] = variationKey.SelectedOption.Name;
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                }
            }
            if (variations != null && variations.Count > 0)
            {
                foreach (var variation in variations)
                {
                    if (variation.SelectedOption != null && variation.VariationDescription != null && variation.VariationDescription.Contains("Choose One"))
                    {
                        products.Add(variation.SelectedOption.Product);
                    }
                }
            }

            AppCompatActivity context = (AppCompatActivity)Activity;
            ProductCardAdapter productCardAdapter = new ProductCardAdapter(context, products, await CartService.Instance.GetCartDetailCached());
            productCardAdapter.hideDetails = true;
            
            if(products.Count > 0 && isFirstTime)
            {
                bundleNewProductSection.AddView(getHeaderText("YOUR BUNDLE"));
                isFirstTime = false;
            }
            // Slot 0 holds the header, so card i goes to child i + 1; any card already there is
            // removed first, so repeated calls replace cards in place instead of appending.
            for (int i = 0; i < products.Count; i++)
            {
                View children = null;
                children = bundleNewProductSection.GetChildAt(i + 1);

                View view = productCardAdapter.GetView(i, null, null);
                view.SetBackgroundColor(Color.Transparent);
                view.FindViewById<RelativeLayout>(Resource.Id.constraintLayout1).SetBackgroundColor(Color.Transparent);
                view.FindViewById<TextView>(Resource.Id.Title).SetTextColor(Color.White);
                view.FindViewById<TextView>(Resource.Id.ProductDetailsTitle).SetTextColor(Color.White);
                if (children != null)
                    bundleNewProductSection.RemoveView(children);

                bundleNewProductSection.AddView(view, i + 1);
            }

            // The loading bar is hidden only here, once the bundle section has been built.
            loadingBar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Unparseable or empty text counts as 0. Below the minimum the quantity jumps to the
        /// minimum, otherwise it grows by the increment: with minimum 1 and increment 0.5, "1"
        /// becomes 1.5. The button state compares the new value with productConfig.Quantity as it
        /// stood before this tap; that quantity is updated only when the maximum is not exceeded.
        /// </summary>
        private void IncreaseQty(object sender, EventArgs e)
        {
            var quantity = 0.0m;
            if (!string.IsNullOrEmpty(currentQty.Text))
            {
                decimal.TryParse(currentQty.Text, out quantity);
            }

            if (quantity < product.QuantityMinimumOrDefault)
                quantity = product.QuantityMinimumOrDefault;
            else
            {
                quantity += product.QuantityIncrementOrDefault;
            }

            minusButton.Enabled = true;

            // Within the maximum the text, button and configuration are updated; above it the
            // display and configuration stay as they were.
            if (quantity <= product.QuantityMaximumOrDefault)
            {
                currentQty.Text = string.Format("{0:0.##}", quantity);
                currentQty.AnnounceForAccessibility(currentQty.Text);
                if (existingLineItem != null)
                {
                    if (quantity == productConfig.Quantity)
                    {
                        addButton.Enabled = false;
                        if (BELLERIA.Data.BusinessPlatform.IsFDR)
                            addButton.Text = Resources.GetString(Resource.String.cdp_addButtonCartText);
                        else
                            addButton.Text = Resources.GetString(Resource.String.pdp_addButtonText);
                        addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.gray_color, context));

                    }
                    else
                    {
                        addButton.Enabled = true;
                        if (BELLERIA.Data.BusinessPlatform.IsFDR)
                        {
                            addButton.Text = Resources.GetString(Resource.String.cdp_addButtonCartText);
                            if (BELLERIA.Data.OrderService.Instance.InModifyMode)
                                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.date_select_background, context));
                            else
                                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.green, context));
                        }
                        else
                        {
                            addButton.Text = Resources.GetString(Resource.String.pdp_addButtonText);
                            addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.update_button_color, context));
                        }
                    }
                }
                else
                {
                    addButton.Enabled = true;
                    addButton.Text = Resources.GetString(Resource.String.pdp_addCartAddButtonText);
                    if (BELLERIA.Data.BusinessPlatform.IsFDR)
                    {
                        if (BELLERIA.Data.OrderService.Instance.InModifyMode)
                            addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.date_select_background, context));
                        else
                            addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.green, context));
                    }
                    else
                        addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.update_button_color, context));
                }

                productConfig.Quantity = quantity;
                GetProductPrice();
            }
            else
            {
                if (quantity == productConfig.Quantity)
                {
                    addButton.Enabled = false;
                    if (BELLERIA.Data.BusinessPlatform.IsFDR)
                        addButton.Text = Resources.GetString(Resource.String.cdp_addButtonCartText);
                    else
                        addButton.Text = Resources.GetString(Resource.String.pdp_addButtonText);
                    addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.gray_color, context));
                }
            }
        }
        
        /// <summary>
        /// Shows the spinner in place of the button, then stops to show the address locator popup
        /// when no address is set and no login is underway; that early return leaves the spinner up
        /// until a sign-in or create handler restores the button. Otherwise the text quantity goes
        /// into the configuration, variations are validated, and the order-type overlay runs before
        /// the cart call when required.
        /// </summary>
        public async Task UpdateAddToCart(bool isLoggingIn = false)
        {
            try
            {
                addButton.Visibility = ViewStates.Gone;
                addButtonSpinner.Visibility = ViewStates.Visible;

                if (OrderService.Instance.InModifyMode)
                    addButtonSpinner.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.date_select_background, context));
                else
                    addButtonSpinner.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.green, context));
                

                if (AddressService.Instance.CurrentAddress == null && !context.IsFinishing && !isLoggingIn)
                {
                    // Any previous locator is removed first so only one sits in FragmentContainer5
                    // before the new one replaces it.
                    var fragmentLocator = ((FragmentActivity)context)?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                    if (fragmentLocator != null && fragmentLocator.GetType() == typeof(AddressLocatorModuleFragment))
                    {
                        ((FragmentActivity)context).SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_in_left,
                                             Resource.Animation.slide_out_right,
                                             Resource.Animation.slide_in_left,
                                             Resource.Animation.slide_out_right)
                        .Remove(fragmentLocator).Commit();

                    }

                    AddressLocatorModuleFragment addressLocatorModuleFragment = AddressLocatorModuleFragment.newInstance(
                        AddressLocatorModuleEnum.POPUP, true, null, this);
                    addressLocatorModuleFragment.LoginClick += OnClickSignIn;
                    addressLocatorModuleFragment.SignUpClick += OnClickCreate;
                    addressLocatorModuleFragment.disableMenu = true;

                    Activity.SupportFragmentManager.BeginTransaction()
                            .SetCustomAnimations(Resource.Animation.slide_in_left,
                                                 Resource.Animation.slide_out_right,
                                                 Resource.Animation.slide_in_left,
                                                 Resource.Animation.slide_out_right)
                            .Replace(Resource.Id.FragmentContainer5, addressLocatorModuleFragment, "AddressLocator")
                            .AddToBackStack("AddressLocator")
                            .Commit();

                    Activity.FindViewById(Resource.Id.FragmentContainer5).BringToFront();

                return;
            }

            isAddBtnClicked = true;

                var quantity = 0.0m;
                // The displayed text, not the configuration, is the source of the quantity sent;
                // unparseable text becomes 0.
                decimal.TryParse(currentQty.Text, out quantity);

                productConfig.Quantity = quantity;

                var checkSelectOption = true;

                // Awaited before the validity check; the returned list itself is not used here.
                await productConfig.GetProductVariations();

                checkSelectOption = productConfig.CheckVariationSelectionValid();

                // The overlay runs only when required, the selection is valid and the quantity is
                // positive; any other case goes straight to the cart call, including a quantity of
                // 0 on an existing line, which removes it. The overlay's callback either proceeds
                // with the cart call or restores the button.
                if (SelectOrderTypeOverlay.ShouldShow && checkSelectOption && productConfig.Quantity > 0)
                {
                    SelectOrderTypeOverlay selectOrderType = new SelectOrderTypeOverlay((AppCompatActivity)context, productConfig);
                    // Showing is skipped after the activity has saved its state, where committing
                    // a fragment transaction would throw; the callback is still attached.
                    if(!((BaseActivity)context).isSavedInstanceStateDone())
                        selectOrderType.Show(((FragmentActivity)context).SupportFragmentManager, "SelectOrderTypeOverlay");
                    selectOrderType.orderTypeSelected += async (addtocart) =>
                    {
                        if (addtocart)
                        {
                            await UpdateAddProductToCart();
                            selectOrderType.UpdateModifyCounter();
                        }
                        else
                        {
                            addButton.Visibility = ViewStates.Visible;
                            addButtonSpinner.Visibility = ViewStates.Gone;
                        }
                    };

                }
                else
                    await UpdateAddProductToCart();
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }
        
        /// <summary>
        /// Chooses the operation: add when there is no cart line, remove (recorded for analytics
        /// first) when an existing line's quantity is 0, otherwise update. On success the toast is
        /// picked by substring of ErrorString, and any other success text is treated as a removal;
        /// a health-warning error opens the alcohol dialog instead.
        /// </summary>
        async Task UpdateAddProductToCart()
        {
            try
            {
                FdResponse result = null;
                if (existingLineItem == null)
                    result = await CartService.Instance.AddToCart(productConfig);
                else
                {
                    if (productConfig.Quantity == 0)
                    { 
                        AnalyticsService.RemoveFromCart(productConfig?.CachedProduct);
                        result = await CartService.Instance.Remove(existingLineItem.CartLineId);
                    }
                    else
                        result = await CartService.Instance.UpdateCart(productConfig, existingLineItem.CartLineId);

                }

                if (!result.HasErrors)
                {
                    // Toasts use the activity while attached and the application context
                    // otherwise, so the message still shows after the fragment has gone.
                    if (result.ErrorString.Contains("Item has been added to cart successfully."))
                    {
                        if(this.IsAdded)
                            Toast.MakeText(Activity, Resource.String.addToCartSuccessMSG, ToastLength.Short).Show();
                        else
                            Toast.MakeText(Android.App.Application.Context, Resource.String.addToCartSuccessMSG, ToastLength.Short).Show();
                    }
                    else if (result.ErrorString.Contains("item has been updated"))
                    {
                        if(this.IsAdded)
                            Toast.MakeText(Activity, Resource.String.updateCartSuccessMSG, ToastLength.Long).Show();
                        else
                            Toast.MakeText(Android.App.Application.Context, Resource.String.updateCartSuccessMSG, ToastLength.Long).Show();
                    }
                    else
                    { 
                        if(this.IsAdded)
                            Toast.MakeText(Activity, Resource.String.cartItem_remove_success, ToastLength.Short).Show();
                        else
                            Toast.MakeText(Android.App.Application.Context, Resource.String.cartItem_remove_success, ToastLength.Short).Show();
                    }
                    if (!BusinessPlatform.IsFDR)
                    {
                        // Recommendations load only off FDR and only when there was no existing
                        // line with a cart line id, so an update does not trigger them.
                        if (existingLineItem?.CartLineId == null)
                        {
                            HelperMethods.LoadRecommendedProducts(product, (AppCompatActivity)Activity);
                        }
                    }
                    CartHelper.SetCartItemCount();

                    // Refreshes the cart badge, then closes this page after any successful add,
                    // update or remove.
                    CloseFragment(null, null);
                }
                else if (result.Errors.ContainsKey(ApiErrors.HealthWarning))
                    alcoholDialogBox();
                else
                {
                    if (this.IsAdded)
                        Toast.MakeText(Activity, result.ErrorString, ToastLength.Short).Show();
                    else
                        Toast.MakeText(Android.App.Application.Context, result.ErrorString, ToastLength.Short).Show();
                }


                // Reached for failures and warnings too, so the button comes back after any
                // outcome. When the awaited call throws, the catch logs and restores the button
                // as well.
                addButton.Visibility = ViewStates.Visible;
                addButtonSpinner.Visibility = ViewStates.Gone;
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
                addButton.Visibility = ViewStates.Visible;
                addButtonSpinner.Visibility = ViewStates.Gone;
            }
            
        }

        public async void AddToCart(object sender, EventArgs e)
        {
            await UpdateAddToCart();
        }

        /// <summary>
        /// Shows the alcohol health warning in a web view, using a different layout on FDR.
        /// closeTitle1 confirms through AlcoholVerify and closeTitle dismisses. The dialog replaces
        /// the shared dialog field, so the dismiss handlers close whichever popup was opened last.
        /// </summary>
        private void alcoholDialogBox()
        {
            try
            {
                AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(Activity);
                View webviewView;
                if(BusinessPlatform.IsFDR)
                    webviewView = Activity.LayoutInflater.Inflate(Resource.Layout.DownLoadAppScreen_Layout, null);
                else
                    webviewView = Activity.LayoutInflater.Inflate(Resource.Layout.GuaranteedFresh_Layout, null);

                WebView webView = (WebView)webviewView.FindViewById(Resource.Id.myWebView);
                TextView title = webviewView.FindViewById<TextView>(Resource.Id.closeTitle);
                TextView titleview = webviewView.FindViewById<TextView>(Resource.Id.closeTitle1);
                titleview.Visibility = ViewStates.Visible;
                title.Visibility = ViewStates.Visible;
                title.ContentDescription = "Close";
               
                webView.SetWebViewClient(new WebViewClient());
                webView.Settings.JavaScriptEnabled = true;
                // The warning is static HTML loaded with an empty base URL and no history URL.
                webView.LoadDataWithBaseURL("", AlcoholAcknowledgeHealthWarningRequest.HtmlWarning, "text/html", "UTF-8", "");

                dialogBuilder.SetView(webviewView);
                titleview.Click += AlcoholVerify;
                title.Click += closePopupClicked;
                dialog = dialogBuilder.Show();
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
            }

        }

        private void closePopupClicked(object sender, EventArgs e)
        {
            dialog.Dismiss();
        }

        /// <summary>
        /// Acknowledging the warning reruns the full add flow from AddToCart, including the address
        /// and order-type gates; a false result leaves the cart untouched.
        /// </summary>
        private async void AlcoholVerify(object sender, EventArgs e)
        {
            dialog.Dismiss();
            var result = await AlcoholService.Instance.AcknowledgeAlcoholWarning();
            if (result)
            {
                AddToCart(null, null);
            }
        }

        /// <summary>
        /// At the minimum the quantity drops straight to 0, meaning remove; otherwise it drops by
        /// the increment, so with minimum 1 and increment 1, "3" becomes 2 and "1" becomes 0. The
        /// text is always updated. Button states compare with productConfig.Quantity before it is
        /// updated at the end of the method.
        /// </summary>
        private void DecreaseQty(object sender, EventArgs e)
        {
            var quantity = 0.0m;
            if (!string.IsNullOrEmpty(currentQty.Text))
            {
                decimal.TryParse(currentQty.Text, out quantity);
            }

            if (quantity == product.QuantityMinimumOrDefault)
            {
                quantity = 0.0m;
            }
            else
            {
                quantity -= product.QuantityIncrementOrDefault;
            }

            currentQty.Text = string.Format("{0:0.##}", quantity);
            currentQty.AnnounceForAccessibility(currentQty.Text);
            if (quantity >= product.QuantityMinimumOrDefault)
            {
                if (existingLineItem != null)
                {
                    if (quantity == productConfig.Quantity)
                    {
                        addButton.Enabled = false;
                        if (BELLERIA.Data.BusinessPlatform.IsFDR)
                            addButton.Text = Resources.GetString(Resource.String.cdp_addButtonCartText);
                        else
                            addButton.Text = Resources.GetString(Resource.String.pdp_addButtonText);
                        addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.gray_color, context));

                    }
                    else
                    {
                        addButton.Enabled = true;
                        if (BELLERIA.Data.BusinessPlatform.IsFDR)
                        {
                            addButton.Text = Resources.GetString(Resource.String.cdp_addButtonCartText);
                            if (BELLERIA.Data.OrderService.Instance.InModifyMode)
                                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.date_select_background, context));
                            else
                                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.green, context));
                        }
                        else
                        {
                            addButton.Text = Resources.GetString(Resource.String.pdp_addButtonText);
                            addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.update_button_color, context));
                        }
            
                    }
                }
                // A quantity of exactly 1 hides the subtotal here, but GetProductPrice at the end
                // sets its visibility again once the price is calculated.
                if (quantity == 1)
                {
                    subTotal.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                // Below the minimum: a value equal to the increment greys out add; at 0 the minus
                // button disables, and add stays grey if 0 was already the configured quantity,
                // otherwise it is enabled, reading "remove" off FDR.
                if (quantity == product.QuantityIncrementOrDefault)
                {
                    addButton.Enabled = false;
                    addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.gray_color, context));
                }
                else if (quantity == 0)
                {
                    minusButton.Enabled = false;
                    subTotal.Visibility = ViewStates.Invisible;
                    if (quantity == productConfig.Quantity)
                    {
                        addButton.Enabled = false;
                        addButton.Text = Resources.GetString(Resource.String.pdp_addCartAddButtonText);
                        addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.gray_color, context));
                    }
                    else
                    {
                        if (BELLERIA.Data.BusinessPlatform.IsFDR)
                        {
                            addButton.Text = Resources.GetString(Resource.String.cdp_addCartAddButtonText);
                            if (BELLERIA.Data.OrderService.Instance.InModifyMode)
                                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.date_select_background, context));
                            else
                                addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.green, context));
                        }
                        else
                        {
                            addButton.Text = Resources.GetString(Resource.String.pdp_RemovefromCartAddButtonText);
                            addButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.update_button_color, context));
                        }

                        addButton.Enabled = true;
                    }
                }
            }

            // Written after the button logic so the comparisons above saw the previous quantity.
            productConfig.Quantity = quantity;
            GetProductPrice();

        }

        /// <summary>
        /// Hands login to the host activity with this page, then restores the add button that
        /// UpdateAddToCart left replaced by the spinner.
        /// </summary>
        private void OnClickSignIn()
        {
            callLoginListner.callLogin(pdpInstance, HelperMethods.AccessMode.Login);
            addButton.Visibility = ViewStates.Visible;
            addButtonSpinner.Visibility = ViewStates.Gone;
        }

        private void OnClickCreate()
        {
            callLoginListner.callLogin(pdpInstance, HelperMethods.AccessMode.CreateAccount);
            addButton.Visibility = ViewStates.Visible;
            addButtonSpinner.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Posts UPDATE_PRODUCT_COUNT, detaches the button handlers, restores the quantity if
        /// nothing was added, clears the "isPDPOpen" flag and removes any group-scale alert opened
        /// by GroupScale_Click. Any exception is logged, and base.OnDestroyView runs either way.
        /// </summary>
        public override void OnDestroyView()
        {
            try
            {
                MessageBus.Default.Post(Constants.UPDATE_PRODUCT_COUNT);
                plusButton.Click -= IncreaseQty;
                minusButton.Click -= DecreaseQty;
                addButton.Click -= AddToCart;
                additionalSection1 = null;
                additionalSection2 = null;
                additionalSection3 = null;
                if (!isAddBtnClicked)
                {
                    productConfig.Quantity = notUpdatedQuantity;
                }
                    if (Activity != null)
                    {
                        HelperMethods.PutSharedBooleanData("isPDPOpen", false, Activity);
                        if (Activity.SupportFragmentManager != null && Activity.SupportFragmentManager.Fragments.Count > 0)
                        {
                            foreach (Fragment fragment in (IEnumerable<Fragment>)Activity.SupportFragmentManager.Fragments)
                            {
                                if (fragment != null && fragment.GetType() == typeof(ProductDetailGroupScaleFragment))
                                {
                                AlertHelperAndroid.RemoveAlertFragment(fragment);
                                }
                            }
                        }
                    }


            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
            }
            base.OnDestroyView();
        }

        /// <summary>
        /// Tracks positions only; nothing is committed until the matching Done button is pressed.
        /// </summary>
        public void OnItemSelected(WheelPicker picker, Java.Lang.Object data, int position)
        {
            if (picker.Id == Resource.Id.variation_picker)
                VariationSelectedItemPosition = position;
            else if (picker.Id == Resource.Id.salesunit_picker)
                SalesUnitSelectedItemPosition = position;
        }
        /// <summary>
        /// Implemented by the host activity (cast in OnAttach) to start login or account creation
        /// for this page.
        /// </summary>
        public interface ICallLogin
        {
            void callLogin(BaseProductDetailFragment pdp, HelperMethods.AccessMode mode);
        }   

       /// <summary>
       /// Entry point used by FDRVariationAdapter; its updateConfigOptions argument is ignored and
       /// true is always passed, so choices made this way are also recorded in CheckVariations.
       /// </summary>
       public void UpdateConfigurationData(string rowId, Tuple<string, string> data, bool updateConfigOptions = false)
       {
           UpdateConfigurableData(rowId, data, true);
       }

        /// <summary>
        /// Returns null when the description has no "javascript:pop" part. Any exception during
        /// parsing, including a missing link text, is logged and also yields null, and LoadDetail
        /// then shows the full description unchanged.
        /// </summary>
        private Dictionary<string, string> RetrieveJavascriptPopLink(string detailString)
        {
            try
            {
                List<string> descriptionParts;

                // Example: 'Fresh.<a href="javascript:pop('/x.jsp?id=5',400,300)">Click here for
                // care instructions.</a> Keep cool.' splits into "Fresh.", the pop segment and "
                // Keep cool."; removing the segment leaves the description "Fresh. Keep cool.".
                descriptionParts = new List<string>(detailString.Split(new string[] { "<a href=\"", "</a>" }, StringSplitOptions.None));

                string popSegment = descriptionParts.Find(item => item.Contains("javascript:pop"));
                if (popSegment == null)
                    return null;
                descriptionParts.Remove(popSegment);

                List<string> popParts;
                // Splitting the pop segment on <, > and commas gives pieces such as
                // "javascript:pop('/x.jsp?id=5'", "400", "300)\"" and the link sentence; the
                // address is the first piece with the pop prefix and quotes stripped,
                // "/x.jsp?id=5".
                popParts = new List<string>(popSegment.Split(new string[] { "<", ">", "," }, StringSplitOptions.None));
                string linkString = popParts.Find(item => item == "Click here for care instructions."|| item.Contains("microwave-only"));
                string linkAddress = popParts.Find(item => item.Contains("javascript:pop")).Replace("javascript:pop('", "").Replace("'", "").Split(new string[] { "," }, StringSplitOptions.None)[0];
                // The microwave-only link gets fixed display text with two leading line breaks,
                // and a leading slash is added to its address.
                if (linkString.Contains("microwave-only"))
                {
                    linkString = "\n\nMicrowave-only, BPA Free Container";
                    linkAddress = "/" + linkAddress;
                }
                string remainingDescription = "";
                descriptionParts.ForEach(delegate (string value)
                {
                    remainingDescription += value;
                });
                LinkAttributedString(linkString, linkAddress);
                Dictionary<string, string> popupLink = new Dictionary<string, string>
                {
                    { "LinkString", linkString },
                    { "LinkAddress", "https://www.evderio.com" + linkAddress },
                    { "DescWithoutLink", remainingDescription }
                };
                return popupLink;
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
                return null;
            }

        }

        /// <summary>
        /// Takes the text before the first "&amp;", then after "?", then after "=":
        /// "/x.jsp?id=5&amp;y=1" yields "5". A missing "?" or "=" throws, which is logged, and an
        /// empty string is returned.
        /// </summary>
        private string LinkAttributedString(string linkString, string linkAddress)
        {
            string productId = "";
            try
            {
                linkAddress = linkAddress.Split(new string[] { "&" }, StringSplitOptions.None)[0];
                productId = linkAddress.Split(new string[] { "?" }, StringSplitOptions.None)[1];
                productId = productId.Split(new string[] { "=" }, StringSplitOptions.None)[1];
                


            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
            }
            return productId;

        }
    }
}
