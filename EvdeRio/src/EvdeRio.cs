/*
 * Two classes drive product purchase steps on Android. AddToCartProduct handles a product tile's
 * quick-add control. ShowAddToCart records the tile here and in CartHelper and shows a loading
 * state. It then opens an address locator popup when there is no current address, or sends the
 * user to the product page when the product has variations, several sales units, a warning or
 * alcohol. Otherwise it increments the quantity and adds the product to the cart. AlcoholFragment
 * is a dialog with AgeVerify, Address and Timeslot modes that reports its outcome through
 * alcoholActionComplete.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using System;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Crashes;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms.Platform.Android;
using BELLERIA.Data;
using Android.Graphics;
using AndroidX.Fragment.App;
using System.Linq;
using AndroidX.Core.App;
using Xamarin.Essentials;

namespace EvdeRio
{
    /// <summary>
    /// Tracks the tile most recently passed to ShowAddToCart. ShowHideQuickAddSection and
    /// UpdateAddToCart act on that tile, so ShowAddToCart must run first; ShowHideQuickAddSection
    /// dereferences currentViewHolder without checking it.
    /// </summary>
    public class AddToCartProduct
    {
        /// <summary>
        /// Raised through OnClickLogin when the address locator popup's login or sign-up action
        /// fires; the AccessMode argument tells which one.
        /// </summary>
        public event EventHandler<HelperMethods.AccessMode> LoginBtnClick;
        private AndroidX.AppCompat.App.AppCompatActivity context;
        /// <summary>
        /// When true, ShowAddToCart puts the address locator into the pdp_fragment container
        /// instead of fragment_container.
        /// </summary>
        public bool fromGroupScaleFrag = false;

        /// <summary>
        /// Replays ShowAddToCart for the remembered tile, always with isGridView true. Passing
        /// isLoggingIn true skips the missing-address check. It does nothing until a tile has been
        /// shown.
        /// </summary>
        public void UpdateAddToCart(bool isLoggingIn = false)
        {
            if (currentViewHolder != null && currentView != null)
                ShowAddToCart(currentViewHolder, currentView, true, isLoggingIn);
        }
        
        /// <summary>
        /// Reloaded from the cached cart before each increment and decrement, then passed to the
        /// holder's cart calls.
        /// </summary>
        private BELLERIA.Data.CartDetail cartDetail;
        /// <summary>
        /// Set only after every redirect check in ShowAddToCart passes. It can therefore differ
        /// from currentViewHolder when a later tap was redirected to the product page or address
        /// popup.
        /// </summary>
        private ProductViewHolder showingQuickAdd;

        public AddToCartProduct(AndroidX.AppCompat.App.AppCompatActivity context)
        {
            this.context = context;
        }

        /// <summary>
        /// Both fields are assigned at the start of ShowAddToCart and mirrored into CartHelper's
        /// static fields.
        /// </summary>
        public ProductViewHolder currentViewHolder = null;
        public View currentView = null;

        /// <summary>
        /// True shows the loading state: the control and spinner are shown, and the add button,
        /// quantity badge and server quantity are hidden. False hides the control and spinner,
        /// shows the server quantity, and then shows either the badge or the add button.
        /// </summary>
        public void ShowHideQuickAddSection(bool showQuichAdd)
        {
            if (showQuichAdd)
            {
                currentViewHolder.QuickAddControl.Visibility = ViewStates.Visible;
                currentViewHolder.LoadingProgressBar.Visibility = ViewStates.Visible;
                currentViewHolder.isProgressBarLoading = true;
                currentViewHolder.QuickAddButton.Visibility = ViewStates.Gone;
                currentViewHolder.QuickAddQuantity.Visibility = ViewStates.Gone;
                currentViewHolder.QuickAddCurrentQuantityServer.Visibility = ViewStates.Gone;
            }
            else
            {
                currentViewHolder.QuickAddControl.Visibility = ViewStates.Gone;
                currentViewHolder.LoadingProgressBar.Visibility = ViewStates.Gone;
                currentViewHolder.isProgressBarLoading = false;
                currentViewHolder.QuickAddCurrentQuantityServer.Visibility = ViewStates.Visible;
                decimal quantity = default(decimal);
                // Empty or unparsable server text leaves quantity at 0. For example, "2" gives 2
                // and shows the badge, while "" gives 0 and shows the add button.
                if (!string.IsNullOrEmpty(currentViewHolder.QuickAddCurrentQuantityServer.Text))
                    decimal.TryParse(currentViewHolder.QuickAddCurrentQuantityServer.Text, out quantity);

                if (quantity > 0)
                    currentViewHolder.QuickAddQuantity.Visibility = ViewStates.Visible;
                else
                {
                    currentViewHolder.QuickAddButton.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Because it is async void, control returns to the caller at the first await and the rest
        /// runs later. Each early return, apart from the address branch, calls
        /// ShowHideQuickAddSection(false) before ShowProduct.
        /// </summary>
        public async void ShowAddToCart(ProductViewHolder holder, View convertView, bool isGridView = true, bool isLoggingIn = false)
        {
            // The featured content beacon is posted once per product object; the
            // ContentBeaconFired flag stops repeat posts on later taps.
            if (holder.product.IsFeatured && !holder.product.ContentBeaconFired)
            {
                HookLogicHelper.instance.PostContentBeacon(holder.product.ContentBeacon);
                holder.product.ContentBeaconFired = true;
            }
            // The chained assignment keeps this instance and CartHelper pointing at the same
            // holder and view.
            currentViewHolder = CartHelper.ProductViewHolder = holder;
            currentView = CartHelper.convertView = convertView;
            // Grid tiles hide the decrement, count and increment views; list rows show them.
            if (isGridView)
            {
                holder.QuickAddDecrement.Visibility = holder.QuickAddCurrentQuantity.Visibility = holder.QuickAddIncrement.Visibility = ViewStates.Gone;
            }
            else
            {
                holder.QuickAddDecrement.Visibility = holder.QuickAddCurrentQuantity.Visibility = holder.QuickAddIncrement.Visibility = ViewStates.Visible;
            }

            // The spinner is shown before any await, so the tile shows loading while details are
            // fetched.
            ShowHideQuickAddSection(true);
            
            // With no current address, and when not logging in, the address popup opens instead of
            // the add. This branch returns without calling ShowHideQuickAddSection(false);
            // UpdateAddToCart can replay the tile afterwards.
            if (BELLERIA.Data.AddressService.Instance.CurrentAddress == null && !isLoggingIn)
            {
                // Any existing AddressLocator fragment is removed first, so only one fragment with
                // that tag is added.
                var frag = context?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                if (frag != null && frag.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    if (!context.IsFinishing)
                        context?.SupportFragmentManager?.BeginTransaction()
                            .SetCustomAnimations(Resource.Animation.slide_up, Resource.Animation.slide_down, Resource.Animation.slide_up, Resource.Animation.slide_down)
                            .Remove(frag)
                            .Commit();
                }
                CartHelper.ProductViewHolder = holder;
                // The popup gets this instance, and its login and sign-up callbacks are routed to
                // LoginBtnClick.
                var addressLocatorFragment = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, context, null, this);
                addressLocatorFragment.LoginClick += () => OnClickLogin(HelperMethods.AccessMode.Login);
                addressLocatorFragment.SignUpClick += () => OnClickLogin(HelperMethods.AccessMode.CreateAccount);
                addressLocatorFragment.disableMenu = true;
                int containerId = Resource.Id.fragment_container;
                if (fromGroupScaleFrag)
                {
                    containerId = Resource.Id.pdp_fragment;
                }
                else
                {
                    containerId = Resource.Id.fragment_container;
                }
                // The transaction is skipped while the activity is finishing.
                if (!context.IsFinishing)
                {
                    context?.SupportFragmentManager?.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up, Resource.Animation.slide_down, Resource.Animation.slide_up, Resource.Animation.slide_down)
                        .Replace(containerId, addressLocatorFragment, "AddressLocator")
                        .AddToBackStack("AddressLocator")
                        .Commit();
                    // Raises the container above its siblings so the popup draws on top.
                    context.FindViewById(containerId).BringToFront();
                }
                return;
            }

            BELLERIA.Data.ProductDetail productdetails = await holder.product.GetDetail();

            // Products with any variation need a choice, so they open the product page instead.
            if (productdetails.Variations != null && productdetails.Variations.Any())
            {
                ShowHideQuickAddSection(false); ShowProduct(holder.product, Resource.Id.fragment_container);  return;
            }
            // One sales unit continues to quick add; two or more open the product page.
            if (productdetails.SalesUnits != null && productdetails.SalesUnits.Any())
            {
                var SalesUnitList = productdetails.SalesUnits.Select(su => Tuple.Create(su.Name, su.Description)).ToList();
                if (SalesUnitList.Any() && SalesUnitList.Count > 1)
                {
                    ShowHideQuickAddSection(false); ShowProduct(holder.product, Resource.Id.fragment_container); return;
                }
            }
            // A non-empty warning message from GetProductWarningMsg also routes to the product
            // page.
            if (productdetails != null && !string.IsNullOrEmpty( HelperMethods.GetProductWarningMsg(productdetails)))
            {
                ShowHideQuickAddSection(false);ShowProduct(holder.product, Resource.Id.fragment_container);  return;
            }
            cartDetail = await CartService.Instance.GetCartDetailCached();
            showingQuickAdd = holder;
            // Alcohol products always go to the product page. For other products, the working
            // count is synced to the server count and then incremented.
            if (!holder.product.IsAlcohol)
            {
                // Copying the server quantity makes the increment start from what the cart holds.
                // For example, server "2" with an increment of 1 becomes 3.
                if (holder.QuickAddCurrentQuantity?.Text != holder.QuickAddCurrentQuantityServer?.Text)
                {
                    holder.QuickAddCurrentQuantity.Text = holder.QuickAddCurrentQuantityServer.Text;
                }
                holder.QuickAddControl.Visibility = ViewStates.Visible;
                QuickIncrementCart(holder, cartDetail);
            }
            else
            {
                ShowHideQuickAddSection(false);
                ShowProduct(holder.product, Resource.Id.fragment_container);
                return;
            }
            // Re-reads the count that QuickIncrementCart may have written; an empty value is
            // raised to the minimum.
            decimal currentQuantity = default(decimal);
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out currentQuantity);

            // For example, with a minimum of 1, an empty count parses to 0 and is raised to 1.
            // That is not above the minimum, so the disabled icon is used.
            if (currentQuantity < holder.product.QuantityMinimumOrDefault)
            {
                currentQuantity = holder.product.QuantityMinimumOrDefault;
            }
            if (currentQuantity > holder.product.QuantityMinimumOrDefault)
            {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.pdp_plus_button);
            }
            else
            {
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.pdp_minus_disabled_small);
                // At the minimum, the decrement view's Id is also reassigned to
                // full_cart_fake_image.
                holder.QuickAddDecrement.Id = Resource.Id.full_cart_fake_image;
            }
            decimal cartQuantity = default(decimal);
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantityServer.Text))
                decimal.TryParse(holder.QuickAddCurrentQuantityServer.Text, out cartQuantity);
            // "{0:0.##}" prints at most two decimals, so 2.50 shows as "2.5" and 3 shows as "3".
            holder.QuickAddCurrentQuantity.Text = string.Format("{0:0.##}", currentQuantity);
            holder.QuickAddQuantity.Text = string.Format("{0:0.##}", cartQuantity);
            holder.UpdateBagDisplay(cartQuantity);
            // Stretches the recommend overlay to the full width and to the tile's current height.
            if (holder.RecommendOverlay != null)
                holder.RecommendOverlay.LayoutParameters = new RelativeLayout.LayoutParams(new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, convertView.Height));

        }

        /// <summary>
        /// A null product does nothing. The product page opens, after the click is tracked, only
        /// when the express context is enabled or the product is found by its id.
        /// </summary>
        public void ShowProduct(BELLERIA.Data.Product product, int containerId)
        {
            if (product != null)
            {
                
                if (ExpressService.Instance.ExpressContextEnabled || ProductService.Instance.GetProductByIdIfAvailable(product.ProdId) != null)
                {
                    AnalyticsService.TrackProductClick(product, null, null, null);

                    FormsHelper.ShowPDP(product, 0);
                }
            }
        }

        /// <summary>
        /// At the minimum, the product is removed from the cart, the server text is set to "0" and
        /// the control is hidden. Otherwise one increment is subtracted. For example, with a
        /// minimum of 1 and an increment of 1, a count of 3 becomes 2.
        /// </summary>
        private async void QuickDecrementFromCart(ProductViewHolder holder)
        {
            cartDetail = await CartService.Instance.GetCartDetailCached();
            
            decimal currentQuantity = default(decimal);
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out currentQuantity);
            if (currentQuantity == holder.product.QuantityMinimumOrDefault)
            {
                holder.RemoveFromCart(context, cartDetail);
                holder.QuickAddCurrentQuantityServer.Text = "0";
                HideCurrentQuickAdd();
            }
            else
            {
                currentQuantity -= holder.product.QuantityIncrementOrDefault;
                holder.QuickAddDecrement.SetImageResource(Resource.Drawable.pdp_plus_button);
                holder.QuickAddCurrentQuantity.Text =
                string.Format("{0:0.##}", currentQuantity);
            }

            holder.UpdateBagDisplay(currentQuantity);
        }

        /// <summary>
        /// Adds one increment to the parsed count. A result above the maximum stops the spinner and
        /// alerts without changing the text. For example, with a maximum of 10, 10 plus 1 gives 11
        /// and raises the alert.
        /// </summary>
        private void QuickIncrementCart(ProductViewHolder holder, BELLERIA.Data.CartDetail cartDetail)
        {
            decimal currentQuantity = default(decimal);
            if (!string.IsNullOrEmpty(holder.QuickAddCurrentQuantity.Text))
                decimal.TryParse(holder.QuickAddCurrentQuantity.Text, out currentQuantity);
            currentQuantity += holder.product.QuantityIncrementOrDefault;

            if (currentQuantity > holder.product.QuantityMaximumOrDefault)
            {
                holder.LoadingProgressBar.Visibility = ViewStates.Gone;
                holder.isProgressBarLoading = false;
                Talvador.Core.AlertHelper.ShowAlert(
                     "Sorry, you can't stock up on this! The max limit is " +
                     holder.product.QuantityMaximumOrDefault.ToString() + " per order.");
            }
            else if (currentQuantity <= holder.product.QuantityMaximumOrDefault)
            {
                holder.QuickAddCurrentQuantity.Text =
                  string.Format("{0:0.##}", currentQuantity);
                holder.AddToCart(context, cartDetail);
            }
        }

        /// <summary>
        /// Hides the control and overlay of the last opened tile; it does nothing if no tile has
        /// been opened.
        /// </summary>
        public void HideCurrentQuickAdd()
        {
            if (showingQuickAdd != null)
            {
                showingQuickAdd.QuickAddControl.Visibility = ViewStates.Gone;
                if (showingQuickAdd.RecommendOverlay != null)
                    showingQuickAdd.RecommendOverlay.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Exceptions from subscribers are written to the console, so they do not propagate into
        /// the popup's click callback.
        /// </summary>
        private void OnClickLogin(HelperMethods.AccessMode mode)
        {
            try
            {
                this.LoginBtnClick?.Invoke(this, mode);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }

    /// <summary>
    /// The dialog listens to its own age switch through IOnCheckedChangeListener.
    /// </summary>
    public class AlcoholFragment : AndroidX.Fragment.App.DialogFragment, Android.Widget.CompoundButton.IOnCheckedChangeListener
    {
        private AlcoholMode mode;

        /// <summary>
        /// The retry argument is true after alcohol is removed or the age is verified, and false
        /// after Address mode's go-to-cart or Timeslot mode's proceed.
        /// </summary>
        public delegate void OnPostAlcohol(bool retry);
        public event OnPostAlcohol alcoholActionComplete;
        private TextView headerText;
        private TextView mainText;
        private TextView learnMore;
        private TextView btnRemoveContinue, btnSubmit, switchStatus, please_chosse;
        private ScrollView scrollView;
        private Switch ageVerifySwitch;
        private RelativeLayout alcohol_switch_container;
        AlertDialog dialog;
        ProgressBar alcohol_progress;
        LayoutInflater inflater;
        Context mContext;
        public AlcoholFragment()
        {
        }
        /// <summary>
        /// The inflater comes from the given context, and OnCreateView uses its own inflater
        /// parameter. The parameterless constructor leaves the mode and inflater unset.
        /// </summary>
        public AlcoholFragment(AlcoholMode mode, Context mContext)
        {
            this.mode = mode;
            this.mContext = mContext;
            inflater = (LayoutInflater)mContext.GetSystemService(Context.LayoutInflaterService);
        }


        /// <summary>
        /// By this point the Dialog exists, so its window animation can be set.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.DialogAnimation;
        }
        /// <summary>
        /// The layout depends on BusinessPlatform.IsFDR. The dialog has no title, ignores outside
        /// touches and gets a fixed size from dimension resources. Mode content loads only when the
        /// fragment is added.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view;
            if (BusinessPlatform.IsFDR)
            {
                view = inflater.Inflate(Resource.Layout.fr_alcohol_fragment_layout, container, false);
            }
            else {
                view = inflater.Inflate(Resource.Layout.alcohol_fragment_layout, container, false);
            }
            // The window feature has to be requested before the dialog's content view is set, so
            // it is done here.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(false);

            var height = Resources.GetDimensionPixelSize(Resource.Dimension.dialog_dynamic_height);
            var width = Resources.GetDimensionPixelSize(Resource.Dimension.similar_items_min_width);

            Dialog.Window.SetLayout(width, height);

            ImageView btnClose = view.FindViewById<ImageView>(Resource.Id.close_btn);
            btnClose.Click += (object sender, EventArgs e) => { this.Dismiss(); };

            headerText = view.FindViewById<TextView>(Resource.Id.header_alcohol);
            mainText = view.FindViewById<TextView>(Resource.Id.alcohol_mandatory_message);
            learnMore = view.FindViewById<TextView>(Resource.Id.learn_more);

            btnRemoveContinue = view.FindViewById<TextView>(Resource.Id.alcohol_btn_left);
            btnSubmit = view.FindViewById<TextView>(Resource.Id.alcohol_btn_right);
            switchStatus = view.FindViewById<TextView>(Resource.Id.switch_state);
            ageVerifySwitch = view.FindViewById<Switch>(Resource.Id.age_switch);
            scrollView = view.FindViewById<ScrollView>(Resource.Id.alcohol_scroll);


            headerText.Typeface = Talvador.Droid.Shared.FontHelper.PrimaryTypeface;
            mainText.Typeface = Talvador.Droid.Shared.FontHelper.SecondaryTypeface;
            learnMore.Typeface = Talvador.Droid.Shared.FontHelper.SecondaryTypeface;
            btnRemoveContinue.Typeface = Talvador.Droid.Shared.FontHelper.PrimaryTypeface;
            btnSubmit.Typeface = Talvador.Droid.Shared.FontHelper.PrimaryTypeface;
            // The switch starts unchecked, but the submit button's state changes only through
            // OnCheckedChanged after this.
            ageVerifySwitch.Checked = false;
            alcohol_switch_container = view.FindViewById<RelativeLayout>(Resource.Id.alcohol_switch_container);
            please_chosse = view.FindViewById<TextView>(Resource.Id.please_chosse);
            please_chosse.Typeface = Talvador.Droid.Shared.FontHelper.SecondaryTypeface;

            alcohol_progress = view.FindViewById<ProgressBar>(Resource.Id.alcohol_progress);
            // The listener is registered after setting Checked, so that assignment does not
            // trigger OnCheckedChanged.
            ageVerifySwitch.SetOnCheckedChangeListener(this);
            if (IsAdded)
                LoadDialog();

            return view;
        }

        /// <summary>
        /// Fills the texts and wires the buttons for the current mode. Because it is async void,
        /// AgeVerify mode fills its text after OnCreateView has returned.
        /// </summary>
        private async void LoadDialog()
        {
            switch (mode)
            {
                case AlcoholMode.AgeVerify:
                    {
                        // This completes bare "&nbsp" entities so the HTML parser treats them as
                        // non-breaking spaces. API 24 and above need the explicit legacy mode
                        // overload.
                        var helpText = (await HelpTopicsService.Instance.GetAlcoholAgeVerificationTerms()).Detail.Replace("&nbsp", "&nbsp;");
                        if ((int)Build.VERSION.SdkInt >= 24)
                        {
                            mainText.TextFormatted = Android.Text.Html.FromHtml(helpText, Android.Text.FromHtmlOptions.ModeLegacy);
                        }
                        else
                        {
                            mainText.TextFormatted=Android.Text.Html.FromHtml(helpText);
                        }
                        // In AgeVerify mode, the left button removes alcohol and the right button
                        // verifies the age; the right button is enabled by the switch.
                        btnRemoveContinue.Text = Resources.GetString(Resource.String.not_now);
                        btnSubmit.Text = Resources.GetString(Resource.String.submit);
                        switchStatus.Text = Resources.GetString(Resource.String.alcohol_switch_message);

                        ageVerifySwitch.Visibility = ViewStates.Visible;
                        switchStatus.Visibility = ViewStates.Visible;
                        alcohol_switch_container.Visibility = ViewStates.Visible;
                        learnMore.Visibility = ViewStates.Gone;

                        btnRemoveContinue.Click += Remove_Proceed;
                        btnSubmit.Click += AgeVerify;
                        break;
                    }
                // Address mode hides the switch. Submit is always enabled: it dismisses and
                // reports false, while the left button removes alcohol.
                case AlcoholMode.Address:
                    {
                        headerText.Text = Resources.GetString(Resource.String.alcohol_header);
                        mainText.Text = Resources.GetString(Resource.String.alcohol_address_mode);

                        scrollView.LayoutParameters.Height = Resources.GetDimensionPixelSize(Resource.Dimension.dialog_dynamic_height_half);
                        btnRemoveContinue.Text = Resources.GetString(Resource.String.not_now);
                        btnSubmit.Text = Resources.GetString(Resource.String.go_to_cart);

                        ageVerifySwitch.Visibility = ViewStates.Gone;
                        switchStatus.Visibility = ViewStates.Gone;
                        alcohol_switch_container.Visibility = ViewStates.Gone;
                        learnMore.Visibility = ViewStates.Gone;

                        btnRemoveContinue.Click += Remove_Proceed;
                        btnSubmit.Enabled = true;
                        btnSubmit.Alpha = 1.0f;
                        btnSubmit.Click += (sender, e) =>
                        {
                            this.Dismiss();
                           
                            alcoholActionComplete?.Invoke(false);
                        };

                        break;
                    }
                // Timeslot mode unsubscribes the AgeVerify handlers first, then wires the buttons
                // reversed from the other modes.
                case AlcoholMode.Timeslot:
                    {
                        btnRemoveContinue.Click -= Remove_Proceed;
                        btnSubmit.Click -= AgeVerify;
                        headerText.Text = Resources.GetString(Resource.String.confirm_header);
                        headerText.SetTextColor(Color.ParseColor("#00ACC8"));
                        mainText.Text = Resources.GetString(Resource.String.alcohol_delivery_mode);

                        scrollView.LayoutParameters.Height = Resources.GetDimensionPixelSize(Resource.Dimension.dialog_dynamic_height_half);

                        // These labels are overwritten below, so the left button reads proceed to
                        // checkout and the right button reads not now.
                        btnRemoveContinue.Text = Resources.GetString(Resource.String.not_now);
                        btnSubmit.Text = Resources.GetString(Resource.String.proceed_to_checkout);

                        ageVerifySwitch.Visibility = ViewStates.Gone;
                        switchStatus.Visibility = ViewStates.Gone;
                        alcohol_switch_container.Visibility = ViewStates.Gone;
                        btnSubmit.Text = Resources.GetString(Resource.String.not_now);
                        btnRemoveContinue.Text = Resources.GetString(Resource.String.proceed_to_checkout);

                        // The right ("not now") button removes alcohol; the left button dismisses
                        // and reports false.
                        btnSubmit.Click += Remove_Proceed;
                        btnRemoveContinue.Click += (sender, e) =>
                        {
                            this.Dismiss();
                          
                            alcoholActionComplete?.Invoke(false);
                        };
                        btnSubmit.Alpha = 1.0f;

                        learnMore.Text = "Learn more about alcohol restrictions";
                        // Underlines the learn-more text so it reads as a link; its click opens
                        // LearnMore_Click.
                        learnMore.PaintFlags = PaintFlags.UnderlineText;
                        learnMore.Visibility = ViewStates.Visible;
                        learnMore.Click += LearnMore_Click;
                        btnSubmit.SetBackgroundColor(Color.ParseColor("#00ACC8"));
                        please_chosse.Visibility = ViewStates.Visible;
                        btnRemoveContinue.Enabled = true;
                        btnSubmit.Enabled = true;
                        break;
                    }
            }
        }


        /// <summary>
        /// Disables the button and the root view before awaiting removal. It reports true and
        /// dismisses only when the response has no errors; nothing here re-enables them.
        /// </summary>
        private async void Remove_Proceed(object sender, EventArgs e)
        {
            btnRemoveContinue.Enabled = false;
            btnRemoveContinue.Clickable = false;
            View.Enabled = false;
            View.Clickable = false;
            var response = await CartService.Instance.RemoveAlcoholFromCart();
            if (!response.HasErrors)
            {
                alcoholActionComplete?.Invoke(true);
                this.Dismiss();
            }
        }

        /// <summary>
        /// Builds an alert dialog around a web view and fetches the restriction HTML while the
        /// progress bar shows. It stores the dialog so closePopupClicked can dismiss it.
        /// </summary>
        private async void LearnMore_Click(object sender, EventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this.Activity);
            View inputWebview = Activity.LayoutInflater.Inflate(Resource.Layout.web_view, null);
            Android.Webkit.WebView webview_fresh = (Android.Webkit.WebView)inputWebview.FindViewById(Resource.Id.webview_fresh);
            TextView text_cross = inputWebview.FindViewById<TextView>(Resource.Id.text_cross);
            TextView label = inputWebview.FindViewById<TextView>(Resource.Id.label);
            alcohol_progress.Visibility = ViewStates.Visible;
            text_cross.Visibility = ViewStates.Visible;
            label.Visibility = ViewStates.Visible;
            label.SetText(Resource.String.learn_more_upper);
            webview_fresh.Settings.JavaScriptEnabled = true;
            webview_fresh.Settings.SetSupportZoom(true);
            // The initial scale is a percentage, so 180 zooms to 180%.
            webview_fresh.SetInitialScale(180);
            var HelpTopicText = await HelpTopicsService.Instance.GetAlcoholRestrictionInfo();
            // Passing the HTML base64-encoded as UTF-8 keeps non-ASCII characters and '#' intact
            // in LoadData.
            webview_fresh.LoadData(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(HelpTopicText.Detail)), "text/html; charset=utf-8", "base64");
            text_cross.Click += closePopupClicked;
           
            builder.SetView(inputWebview);
            alcohol_progress.Visibility = ViewStates.Gone;
            dialog = builder.Show();
        }

        /// <summary>
        /// Dismisses the dialog last shown by LearnMore_Click.
        /// </summary>
        private void closePopupClicked(object sender, EventArgs e)
        {
            dialog.Dismiss();
        }

        /// <summary>
        /// Disables input before awaiting verification. It reports true and dismisses only when
        /// VerifyAge returns true.
        /// </summary>
        private async void AgeVerify(object sender, EventArgs e)
        {
            btnSubmit.Enabled = false;
            btnSubmit.Clickable = false;
            View.Enabled = false;
            View.Clickable = false;
            if (await AlcoholService.Instance.VerifyAge())
            {
                alcoholActionComplete?.Invoke(true);

                this.Dismiss();
            }
        }

        /// <summary>
        /// A checked switch enables submit at full opacity; an unchecked switch disables it and
        /// dims it to 0.2 alpha.
        /// </summary>
        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            if (isChecked)
            {
                btnSubmit.Enabled = true;
                btnSubmit.Alpha = 1.0f;

            }
            else
            {
                btnSubmit.Enabled = false;
                btnSubmit.Alpha = 0.2f;
            }
        }
    }
}
