/*
 * Shows the shopping cart as an expandable list and keeps it in step with the cart service.
 * OnCreateView inflates the layout, wires the buttons and subscribes to address and express
 * updates. OnResume, those updates, product-count messages, promo codes and deletions all end in
 * LoadCart, which fetches the cart detail and rebuilds or rebinds the shared CartAdapter. Child
 * clicks use a SwipeDetector to tell swipes from taps: a right-to-left swipe reveals a per-row
 * delete button, and a tap opens the product page. OnDestroy removes the message-bus handler and
 * service subscriptions added during the fragment's life.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using DSoft.Messaging;
using BELLERIA.Data;
using AndroidX.AppCompat.Widget;
using Android.Text;
using AndroidX.RecyclerView.Widget;
using EvdeRio;
using static SharedForms.Interfaces.FormsHelperMethods;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;
using System.Collections.Generic;
using System.Linq;

namespace EvdeRio
{
    /// <summary>
    /// Base fragment for cart screens. Subclasses get the protected views, the cart models, the
    /// adapter and the eventHandler, all of which are filled in by OnCreateView and LoadCart.
    /// </summary>
    public class BaseCartFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// View model rebuilt on every LoadCart from the fetched cart detail, then extended with
        /// footer, header or express rows before it is handed to the adapter.
        /// </summary>
        protected CartViewModel cart;
        protected CartViewModel nonExpressCart;
        /// <summary>
        /// Created once on the first non-empty load and reused afterwards. It is also stored in
        /// CartHelper.cartAdapter so other code reaches the same instance.
        /// </summary>
        protected CartAdapter cartAdapter;
        protected CartAdapter nonExpressCartAdapter;


        /// <summary>
        /// Root view inflated in OnCreateView. While it is null, OnResume skips the reload, and
        /// UpdateCart and the refresh callbacks pass it to LoadCart.
        /// </summary>
        View cartView;

        protected TextView tipButton;

        protected TextView cartSubtotalHeader;
        protected TextView deleteSelected, deleteAll;
        protected TextView needHelp;
        protected TextView emptyCartText;
        protected TextView cancelBottomButton, saveBottomButton, modifyView;
        protected TextView priceSubtotal;
        public TextView checkoutButton;

        protected RelativeLayout cartHeader, promoHeader, liveChatLayout;
        protected LinearLayout deleteButtons, modifyOrderButtonContainer,bottomButton;

        EditText promoEntry;

        /// <summary>
        /// Not read or written anywhere in this class. Subclasses may use it.
        /// </summary>
        protected bool editMode = false;

        protected ProgressBar cartProgress;
        ProgressBar cartProgressbar;

        protected IMenu menu;
        RelativeLayout productCartContainer, emptyCartContainer;
        protected Button cartStartShopping;
        ExpandableListView cartList;
        protected MessageBusEventHandler eventHandler;

        /// <summary>
        /// currentHolder is the row from the latest child click, and DeleteButton_Click acts on it.
        /// previousHolder is the row from the click before, so its delete button can be closed
        /// later.
        /// </summary>
        CartViewHolder currentHolder, previousHolder;
        
        /// <summary>
        /// Created with the adapter and attached as the list's touch listener. CartList_ChildClick
        /// asks it whether the touch that led to the click was a swipe and in which direction.
        /// </summary>
        SwipeDetector swipeDetector;
        /// <summary>
        /// Delete button that is currently revealed, if any. While it is visible, the next child
        /// click only closes it.
        /// </summary>
        TextView previousButton;

        protected AndroidX.AppCompat.Widget.Toolbar toolbar;

        protected AndroidX.AppCompat.App.AppCompatActivity context;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The toolbar is taken from the activity layout, not from the fragment view, so it is
            // available before OnCreateView and is used by ShowLogo.
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
        }

        public override void OnResume()
        {
            base.OnResume();

            // After a receipt, the cart unwinds the navigation instead of showing itself. The flag
            // is cleared at the end, so this runs only once each time it is set.
            if (SharedData.Instance.IsCalledFromReceipt)
            {
                var fm = Activity.SupportFragmentManager;

                // Issues one pop per back-stack entry counted at the start, which empties the
                // stack without reading the count again between pops.
                for (int i = 0; i < fm.BackStackEntryCount; i++)
                {
                    fm.PopBackStack();
                }

                var activity = Activity;
           
                // The activity is matched by its runtime type name. A checkout host is closed, and
                // any other host switches to the Browse tab.
                if (activity.GetType().ToString().Contains("CheckoutActivity"))
                {
                    activity.Finish();
                }
                else
                {
                    FormsHelper.SwitchToTab(GlobalTabSection.Browse, null);
                }
                SharedData.Instance.IsCalledFromReceipt = false;
            }
            else
            {


                // Normal resume: register for product-count messages first, then force a fresh
                // cart load so changes made elsewhere are shown.
                RegisterForProductUpdateNotifications();
                if (cartView != null)
                {
                    LoadCart(cartView,true);
                }
                // The modify-instructions overlay appears only when all three flags are set: the
                // overlay should show, the order is in modify mode, and the modify button was
                // clicked.
                if(OrderService.Instance.ShouldShowModifyOverlay &&  OrderService.Instance.InModifyMode && OrderCompleteFragment.isModifyButtonClicked)
                {
                var editInstructions = new ModifyInstructionsOverlay(Activity);
                editInstructions.Show(Activity.SupportFragmentManager, "ModifyInstructionsOverlay");
                }

                // The live-chat strip is shown only while the shared preference says a chat
                // session has started. A false value hides it.
                liveChatLayout.Visibility = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity) == false ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {


            // Inflated without attaching to the container, because the fragment manager adds the
            // returned view itself.
            cartView = inflater.Inflate(Resource.Layout.my_cart, container, false);

            checkoutButton = cartView.FindViewById<TextView>(Resource.Id.show_checkout_budget);
            cartSubtotalHeader = cartView.FindViewById<TextView>(Resource.Id.cart_subtotal_header);
            priceSubtotal = cartView.FindViewById<TextView>(Resource.Id.price_subtotal);

            checkoutButton.Typeface = FontHelper.PrimaryTypeface;
            checkoutButton.Text = Resources.GetString(Resource.String.review_checkout);
            cartSubtotalHeader.Typeface = FontHelper.PrimaryTypeface;
            priceSubtotal.Typeface = FontHelper.PrimaryTypeface;
            liveChatLayout = cartView.FindViewById<RelativeLayout>(Resource.Id.liveChatLayout);
            liveChatLayout.Click += Live_chat_Click;
            cartHeader = cartView.FindViewById<RelativeLayout>(Resource.Id.cart_header);
            promoHeader = cartView.FindViewById<RelativeLayout>(Resource.Id.promo_header);
            var have_a_promo_button = cartView.FindViewById<TextView>(Resource.Id.have_a_promo);
            have_a_promo_button.Click += this.DisplayPromo;
            var savePromoBtn = cartView.FindViewById<ImageView>(Resource.Id.savePromoBtn);
            savePromoBtn.Click += HidePromo;
            promoEntry = cartView.FindViewById<EditText>(Resource.Id.promo_entry);
            promoEntry.EditorAction += ApplyPromo;


            deleteButtons = cartView.FindViewById<LinearLayout>(Resource.Id.cart_buttons);
            deleteSelected = cartView.FindViewById<TextView>(Resource.Id.delete_cart_selected);
            deleteAll = cartView.FindViewById<TextView>(Resource.Id.delete_cart_all);
            cartProgress = cartView.FindViewById<ProgressBar>(Resource.Id.cartProgressBar);
            needHelp = cartView.FindViewById<TextView>(Resource.Id.needHelp);

            // The Need Help handler is attached only when BusinessPlatform.IsFDR is false. On that
            // platform, tapping it does nothing here.
            if (!BusinessPlatform.IsFDR)
            {
                needHelp.Click += NeedHelp;
            }
            modifyOrderButtonContainer = cartView.FindViewById<LinearLayout>(Resource.Id.modifying_order_buttons);
            bottomButton = cartView.FindViewById<LinearLayout>(Resource.Id.show_checkout_budget_button);
            cancelBottomButton = cartView.FindViewById<TextView>(Resource.Id.cancel_modify_button);
            saveBottomButton = cartView.FindViewById<TextView>(Resource.Id.save_modify_button);
            cancelBottomButton.Text = Resources.GetString(Resource.String.cancel_uppercase);
            saveBottomButton.Text = Resources.GetString(Resource.String.save_cart);
            // Looked up in the activity layout rather than in the cart view, so it can be null if
            // the host activity has no such view.
            modifyView = (TextView)Activity.FindViewById(Resource.Id.modifying_order_text);
            // In modify mode, the cancel and save pair replaces the single checkout button at the
            // bottom.
            if (OrderService.Instance.InModifyMode)
            {
                modifyOrderButtonContainer.Visibility = ViewStates.Visible;
                bottomButton.Visibility = ViewStates.Gone;
            }





            cartList = cartView.FindViewById<ExpandableListView>(Resource.Id.cartlist);

            cartList.ChildClick += CartList_ChildClick;

            // Removing before adding keeps exactly one subscription per instance, even if
            // OnCreateView runs again after the view is recreated. OnDestroy removes it.
            AddressService.Instance.CurrentAddressChanged -= RefreshViewAferDbUpdate;
            AddressService.Instance.CurrentAddressChanged += RefreshViewAferDbUpdate;

            ExpressService.Instance.OnExpressContextUpdated -= OnExpressContextUpdated;
            ExpressService.Instance.OnExpressContextUpdated += OnExpressContextUpdated;

            return cartView;
        }

        /// <summary>
        /// The express service may raise this from any thread, so the reload is marshalled to the
        /// main thread. The enabled value itself is ignored, and the cart is simply force-reloaded.
        /// </summary>
        private void OnExpressContextUpdated(bool enabled)
        {
            MainThreadHelper.InvokeOnMainThreadIfRequired(() => UpdateCart());
        }

        /// <summary>
        /// Handler for address changes. It force-reloads the cart through UpdateCart.
        /// </summary>
        public void RefreshViewAferDbUpdate()
        {

            UpdateCart();

        }
        void Live_chat_Click(object sender, EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity, 0);
        }

        /// <summary>
        /// Reacts only to the keyboard's Done action, so other editor actions on the promo field
        /// are ignored.
        /// </summary>
        private async void ApplyPromo(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                var result = await BELLERIA.Data.CartService.Instance.ApplyPromoCode(promoEntry.Text);
                if (result.HasErrors)
                {
                    // After the await the fragment may have been detached, making Activity null,
                    // so the application context is used for the toast instead.
                    if (IsAdded)
                    {
                        Toast.MakeText(Activity, Resource.String.something_went_wrong, ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(Application.Context, Resource.String.something_went_wrong, ToastLength.Short).Show();
                    }
                    return;
                }

                // On success, the cart reloads without forcing and the promo row closes. The row
                // is hidden only while attached, because HidePromo needs Activity to reach the
                // input method service.
                this.LoadCart(cartView);
                if (IsAdded)
                {
                    HidePromo(null, null);
                }
            }
        }

        /// <summary>
        /// Swaps the subtotal header for the promo entry row and focuses the field. The keyboard is
        /// not shown explicitly.
        /// </summary>
        void DisplayPromo(object sender, EventArgs e)
        {
            cartHeader.Visibility = ViewStates.Gone;
            promoHeader.Visibility = ViewStates.Visible;
            promoEntry.RequestFocus();
        }

        /// <summary>
        /// Reverses DisplayPromo and dismisses the soft keyboard using the promo field's window
        /// token. It is used by both the save icon and a successful promo apply.
        /// </summary>
        void HidePromo(object sender, EventArgs e)
        {
            cartHeader.Visibility = ViewStates.Visible;
            promoHeader.Visibility = ViewStates.Gone;
            var inputMethodManager = (InputMethodManager) this.Activity.GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(promoEntry.WindowToken, 0);
        }
        /// <summary>
        /// Fetches the cart and redraws the screen: progress first, then either the product list or
        /// the empty-cart screen. forceUpdate is passed straight to GetCartDetailCached. Any
        /// exception, including ones thrown by the view lookups or the subtotal methods, is logged
        /// and swallowed, which leaves whatever visibility state had been reached.
        /// </summary>
        public async void LoadCart(View view, bool forceUpdate = false)
        {


            try
            {
                // Views are looked up from the view passed in on every call, so these fields
                // always point at the layout currently being loaded.
                emptyCartContainer = view.FindViewById<RelativeLayout>(Resource.Id.empty_cart_container);
                productCartContainer = view.FindViewById<RelativeLayout>(Resource.Id.product_cart_container);
                cartProgressbar = view.FindViewById<ProgressBar>(Resource.Id.cartprogressbar);
                emptyCartText = view.FindViewById<TextView>(Resource.Id.emptyCartText);
                cartStartShopping = view.FindViewById<Button>(Resource.Id.cartStartShopping);
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    cartProgressbar.Visibility = ViewStates.Visible;
                    emptyCartContainer.Visibility = ViewStates.Gone;
                    productCartContainer.Visibility = ViewStates.Gone;
                });

                var cartDetail = await CartService.Instance.GetCartDetailCached(forceUpdate);

                MainThreadHelper.InvokeOnMainThreadIfRequired(() => cartProgressbar.Visibility = ViewStates.Gone);

                cart = new CartViewModel(cartDetail, false);
                // Because && binds tighter than ||, this reads as (cart is non-null with items) or
                // (the detail has remaining line items). Either condition leads to the list being
                // shown.
                if (cart != null && cart.CartItems.Count > 0 || (cartDetail?.RemainingLineItems?.LineItems?.Count > 0))
                {
                    // A load that finishes after the fragment is detached changes nothing on
                    // screen.
                    if (IsAdded)
                    {
                        MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                        {
                            // First load: decorate the model, create the adapter and set up the
                            // list. The SwipeDetector is created only here, so a click can only
                            // arrive after an adapter exists.
                            if (cartAdapter == null)
                            {
                                // Decoration order is fixed: footer first, then a header only when
                                // remaining line items exist, then the express toggle only when
                                // eligible and not modifying an order.
                                cart = HelperMethods.AddFooterItem(cart);
                                if (cartDetail?.RemainingLineItems?.LineItems?.Count > 0)
                                {
                                    cart = HelperMethods.AddHeaderItem(cart);
                                }
                                if (ExpressService.Instance.ExpressEligible && !OrderService.Instance.InModifyMode)
                                {
                                    cart = HelperMethods.AddExpressToggle(cart);
                                }

                                cartAdapter = new CartAdapter(cart, this.Activity, isCalledfromOrder: false, (AppCompatActivity)this.Activity);
                                CartHelper.cartAdapter = cartAdapter;
                                cartList.SetGroupIndicator(null);
                                cartList.SetAdapter(cartAdapter);
                                swipeDetector = new SwipeDetector();
                                cartList.SetOnTouchListener(swipeDetector);
                            }
                            else
                            {
                                // Later loads reuse the adapter. It is detached, its cart and
                                // summary are replaced with the newly decorated model, and then it
                                // is attached again so the list rebinds to the new data.
                                CartHelper.cartAdapter = null;
                                 cartList.SetAdapter((IExpandableListAdapter)null);
                                cart = HelperMethods.AddFooterItem(cart);
                                if (cartDetail?.RemainingLineItems?.LineItems?.Count > 0)
                                {
                                    cart = HelperMethods.AddHeaderItem(cart);
                                }
                                if (ExpressService.Instance.ExpressEligible && !OrderService.Instance.InModifyMode)
                                {
                                    cart = HelperMethods.AddExpressToggle(cart);
                                }

                                cartAdapter.cart = cart;
                                var summary = cart.CartDetail;
                                cartAdapter.cartSummary = new CartSummaryViewModel(summary, false);
                                CartHelper.cartAdapter = cartAdapter;
                                cartList.SetAdapter(cartAdapter);
                            }
                            // Replaced on every load. The adapter calls it to trigger a non-forced
                            // reload of this fragment's view.
                            cartAdapter.RefreshCart = (Action)(() =>
                            {
                                LoadCart(cartView);
                            });
                        });

                        // Get the order subtotal.
                        if (BusinessPlatform.IsFDR)
                        {
                            // On this platform, the subtotal header is hidden whenever remaining
                            // line items exist. Otherwise it is shown and filled by
                            // UpdateTotalFDR.
                            if (cartDetail?.RemainingLineItems?.LineItems?.Count > 0)
                            {
                                cartHeader.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                cartHeader.Visibility = ViewStates.Visible;

                                UpdateTotalFDR();
                            }
                        }
                        else
                        {
                            UpdateTotalFDX();
                        }
                        
                        productCartContainer.Visibility = ViewStates.Visible;
                        emptyCartContainer.Visibility = ViewStates.Gone;


                    }
                }
                else
                {
                    // If the cart is empty and there are no remaining line items (or the count is
                    // unknown), the empty screen is shown.
                    if (!(cartDetail?.RemainingLineItems?.LineItems?.Count > 0))
                    {
                        emptyCartText.Typeface = FontHelper.SecondaryTypeface;
                        cartStartShopping.Typeface = FontHelper.SecondaryTypeface;

                        productCartContainer.Visibility = ViewStates.Gone;
                        emptyCartContainer.Visibility = ViewStates.Visible;
                    }

                }
                // LoadCart runs many times, so the start-shopping handler is attached only while
                // the button has no click listeners. This keeps taps from stacking handlers.
                if (!cartStartShopping.HasOnClickListeners)
                {
                    cartStartShopping.Click += (object sender, EventArgs e) =>
                    {
                        try
                        {
                            // Goes back through RegisterActivity.CurrentActivity. If that throws,
                            // it falls back to this fragment's own activity.
                            RegisterActivity.CurrentActivity.OnBackPressed();
                        }
                        catch
                        {
                            (this.Activity)?.OnBackPressed();
                        }
                    };
                }
            }
            catch (Exception e)
            {
                // Logged rather than rethrown, because an async void method has no caller that
                // could catch it.
                InsightsHelper.Warn(e);
            }
        }

        /// <summary>
        /// Fills the header with a unit count and the price line with the subtotal, formatted as
        /// currency in the current culture.
        /// </summary>
        void UpdateTotalFDR()
        {
            // Sums ProductConfiguration.Quantity over every item in every group. For example,
            // groups holding quantities 2 and 1 give 3, which reads "3 items". A total above 32767
            // makes Convert.ToInt16 throw, and LoadCart's catch logs that.
            var itemsCount = Convert.ToInt16(cart.CartItems.Sum(a => a.Sum(b => b.Item.ProductConfiguration.Quantity)));
            string unit = itemsCount.ToString() + " ";
            // Only counts above 1 are plural, so 1 gives "1 item" and 0 also gives "0 item".
            if (itemsCount > 1)
            {
                unit += "items";
            }
            else
            {
                unit += "item";
            }

            var priceText = "Subtotal: " + string.Format("{0:C}", this.cart.CartSummaryViewModel.OrderSubtotal);

            if (cartSubtotalHeader != null)
            {
                cartSubtotalHeader.Text = Convert.ToString(unit);
            }
            if (priceSubtotal != null)
            {
                priceSubtotal.Text = priceText;
            }
        }

        /// <summary>
        /// Writes the count and subtotal into the single header. For example, quantities 2 and 1
        /// with a 12.50 subtotal give "3 ITEMS  SUBTOTAL: " followed by 12.50 as currency. It has
        /// the same Int16 limit as UpdateTotalFDR.
        /// </summary>
        void UpdateTotalFDX()
        {
            var itemsCount = Convert.ToInt16(cart.CartItems.Sum(a => a.Sum(b => b.Item.ProductConfiguration.Quantity))).ToString();
            var headerText = itemsCount + " ITEMS  SUBTOTAL: " + string.Format("{0:C}", this.cart.CartSummaryViewModel.OrderSubtotal);
            if (cartSubtotalHeader != null)
            {
                cartSubtotalHeader.Text = headerText;
            }
        }


        /// <summary>
        /// Splits a row horizontally between the item view and its delete button. Both get zero
        /// width, so LinearLayout divides the space by weight: 0.8 to 0.2 when shown, and 1 to 0
        /// when hidden.
        /// </summary>
        void SetDeleteButtonStatus(bool isVisible, CartViewHolder holder)
        {
            var mainParams= new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent);

            LinearLayout.LayoutParams deleteParams;

            // The delete button's height is taken from currentHolder, not from the holder passed
            // in. It is 96dp, converted to pixels, when that row's WineFooterAlcohol view is
            // visible, and it matches the parent otherwise.
            if (currentHolder.WineFooterAlcohol.Visibility == ViewStates.Visible)
            {
                deleteParams = new LinearLayout.LayoutParams(0, (int)HelperMethods.DipToPixels(96));
            }
            else
            {
                deleteParams = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.MatchParent);
            }
                                      

            if (isVisible)
            {
                mainParams.Weight = 0.8f;
                deleteParams.Weight = 0.2f;
                
                holder.MainItemViewholder.LayoutParameters = mainParams;
                holder.DeleteButton.LayoutParameters = deleteParams;
            }
            else
            {
                mainParams.Weight = 1f;
                deleteParams.Weight = 0f;

                holder.MainItemViewholder.LayoutParameters = mainParams;
                holder.DeleteButton.LayoutParameters = deleteParams;
            }
        }
        /// <summary>
        /// Each child click is handled by the first of these rules that applies: close an open
        /// delete button, close open quantity controls, or act on the row as a swipe or a tap.
        /// </summary>
        void CartList_ChildClick (object sender, ExpandableListView.ChildClickEventArgs e)
        {
			// A revealed delete button absorbs this click, which only hides it. The layout is
			// reset on previousHolder, or on the clicked row if no previous holder is known.
			if (previousButton != null && previousButton.Visibility == Android.Views.ViewStates.Visible)
			{
                previousButton.Visibility = Android.Views.ViewStates.Gone;
                if(previousHolder != null)
                {
                    SetDeleteButtonStatus(false, previousHolder);
                }
                else
                {
                    SetDeleteButtonStatus(false, (CartViewHolder)e.ClickedView.Tag);
                }
			   return;
			}

            // If the adapter's last edited row still shows its plus control, this click only hides
            // those controls and resets the editing group and child to -1.
            if (cartAdapter.PreviousHolder != null && cartAdapter.PreviousHolder.Plus.Visibility == ViewStates.Visible)
            {

                cartAdapter.HideControls(cartAdapter.PreviousHolder);
                cartAdapter.editingItemChild = -1;
                cartAdapter.editingItemGroup = -1;
                return;
            }


			// Footer, header and toggle rows carry other tag types and are ignored here.
			if (e.ClickedView.Tag.GetType() == typeof(CartViewHolder))
			{
				currentHolder = (CartViewHolder)e.ClickedView.Tag;

                if (currentHolder == null)
                {
                    return;
                }


                // Detaching first means a row that is opened repeatedly never holds more than one
                // delete handler.
                currentHolder.DeleteButton.Click -= DeleteButton_Click;

                //If the Item was swiped
                if (swipeDetector.swipeDetected())
				{
					
                    //Remove any previous delete button sticking around
                    if (previousButton != null)
                    {
                        previousButton.Visibility = ViewStates.Gone;
                        SetDeleteButtonStatus(false, previousHolder);
                    }

                    //If it was swiped up or down , remove the delete button
                    if (((int)swipeDetector.getAction()) == 0 || swipeDetector.getAction() == SwipeDetector.Action.BT ||
                        swipeDetector.getAction() == SwipeDetector.Action.TB)
					{

						currentHolder.DeleteButton.Visibility = ViewStates.Gone;
                        SetDeleteButtonStatus(false, currentHolder);
                    }
                    //If it was swiped Right to Left, show the delete
                    if (swipeDetector.getAction() == SwipeDetector.Action.RL)
                    {
						// Right-to-left reveals the delete button and records it both here and on
						// the adapter. It also closes any quantity controls so that only one edit
						// affordance is shown.
						currentHolder.DeleteButton.Visibility = ViewStates.Visible;
                        currentHolder.DeleteButton.Typeface = FontHelper.SecondaryTypeface;
                        previousButton = currentHolder.DeleteButton;
                        cartAdapter.PreviousButton = currentHolder.DeleteButton;

                        cartAdapter.HideControls(currentHolder);
                        cartAdapter.editingItemChild = -1;
                        cartAdapter.editingItemGroup = -1;

                        currentHolder.DeleteButton.Click += DeleteButton_Click;
                        SetDeleteButtonStatus(true, currentHolder);

                    }
				}
				else
				{
                    //If the delete was already open, then close it
                    if (currentHolder.DeleteButton.Visibility == ViewStates.Visible)
                    {
                        currentHolder.DeleteButton.Visibility = ViewStates.Gone;
                        SetDeleteButtonStatus(false, currentHolder);
                        return;
                    }


                    //If Item was Tapped
                    if (!HelperMethods.GetSharedBooleanData("isPDPOpen", Activity))
                    {
                        cartAdapter.HideControls(currentHolder);
                        cartAdapter.editingItemChild = -1;
                        cartAdapter.editingItemGroup = -1;
                        FormsHelper.ShowPDP(currentHolder.lineItem.ProductConfiguration.CachedProduct, 0,false);
                    }



                }

                // Remembered so the next swipe or click can close this row's delete button.
                previousHolder = currentHolder;
			}
        }

        /// <summary>
        /// Deletes the row from the most recent child click, not necessarily the row whose button
        /// raised the event.
        /// </summary>
        void DeleteButton_Click(object sender, EventArgs e)
        {
            DeleteItem(currentHolder);
        }

        /// <summary>
        /// Removes the line from the server cart. On success it hides the open delete button and
        /// reloads without forcing. On error it shows a toast, which falls back to the application
        /// context when detached.
        /// </summary>
        async void DeleteItem(CartViewHolder holder)
        {
            try
            {
                cartProgress.Visibility = ViewStates.Visible;

                var isSuccess = await CartService.Instance.Remove(holder?.lineItem?.CartLineId);

                // The analytics event is sent before the result is checked, so it fires for failed
                // removals too.
                AnalyticsService.RemoveFromCart(holder?.lineItem?.ProductConfiguration.CachedProduct);

                if (isSuccess.HasErrors)
                {
                    cartProgress.Visibility = ViewStates.Gone;
                    if (IsAdded)
                    {
                        Toast.MakeText(Activity, Resource.String.something_went_wrong, ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(Application.Context, Resource.String.something_went_wrong, ToastLength.Short).Show();
                    }
                    return;
                }
                else
                {

                    cartProgress.Visibility = ViewStates.Gone;
                    previousButton.Visibility = ViewStates.Gone;

                    cartList?.AnnounceForAccessibility("Item Deleted");
                    LoadCart(cartView);
}
}
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }


        /// <summary>
        /// The handler is created once with the product-count event id. Its action is reassigned
        /// and registered again on every call from OnResume.
        /// </summary>
        public void RegisterForProductUpdateNotifications()
        {
            if (eventHandler == null)
            {
                eventHandler = new MessageBusEventHandler();
                eventHandler.EventId = Constants.UPDATE_PRODUCT_COUNT;
            }


            eventHandler.EventAction = (sender, evnt) =>
            {
                // Message-bus callbacks may come from any thread, so the refresh runs on the UI
                // thread. It runs only once the list has an adapter, which means after the first
                // non-empty load.
                this.Activity.RunOnUiThread(() =>
                {
                    try
                    {
                         if (cartList.ExpandableListAdapter != null)
                        {
                            cartAdapter.NotifyDataSetChanged();
                            LoadCart(cartView);
                        }
                    }
                    catch (Exception e)
                    {
                        InsightsHelper.Warn(e);
                    }
                });
            };

            MessageBus.Default.Register(eventHandler);
        }

        /// <summary>
        /// Restores the toolbar logo if the cart was open while modifying an order, then
        /// deregisters the message handler, clears pending messages for the event id and drops both
        /// service subscriptions.
        /// </summary>
        public override void OnDestroy()
        {
            if(OrderService.Instance.InModifyMode)
            {
                ShowLogo(true);
            }
            cartList = null;
            MessageBus.Default.DeRegister(eventHandler);
            MessageBus.Default.Clear(Constants.UPDATE_PRODUCT_COUNT);
            AddressService.Instance.CurrentAddressChanged -= RefreshViewAferDbUpdate;
            ExpressService.Instance.OnExpressContextUpdated -= OnExpressContextUpdated;
            base.OnDestroy();
        }

        /// <summary>
        /// Shows or hides the activity's logo. Hiding it also sets the toolbar title to the cart
        /// label. Nothing happens when the activity has no logo view.
        /// </summary>
        protected void ShowLogo(bool logoVisible)
        {
            var logo = Activity.FindViewById<ImageView>(Resource.Id.logoImage);
            if (logo != null)
            {
                if (logoVisible)
                {
                    logo.Visibility = ViewStates.Visible;
                }
                else
                {
                    logo.Visibility = ViewStates.Gone;
                    if (toolbar != null)
                    {
                        toolbar.Title = Resources.GetString(Resource.String.my_cart);
                    }
                }
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }

        /// <summary>
        /// Force-reloads using the stored root view. It is the shared entry point for address and
        /// express updates.
        /// </summary>
        public void UpdateCart()
        {
            LoadCart(cartView, true);
        }

        /// <summary>
        /// Opens address verification on a clone of the current address, so edits there do not
        /// touch the live object until saved. It runs only while the app is in the foreground and
        /// the activity is not finishing.
        /// </summary>
        protected void ShowVerifyInformationFragment()
        {
            Address clonedAddress = AddressService.Instance.CurrentAddress.Clone();

            if (BaseActivity.isAppInForeGround && !Activity.IsFinishing)
            {
                Bundle bundle = new Bundle();
                bundle.PutInt("ContainerId", Resource.Id.baseLayout);

                VerifyAddressFragment verifyAddress = new VerifyAddressFragment(clonedAddress);
                verifyAddress.Arguments = bundle;

                // Replaces the base layout and adds the change to the back stack under the
                // verify-information string, so Back returns to the cart.
                Activity?.SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.baseLayout, verifyAddress)
                    .AddToBackStack(GetString(Resource.String.cart_verify_your_information))
                    .Commit();
            }
        }

        void NeedHelp(object sender, EventArgs e)
        {
            // The flag is written before the attachment check, so it is set even when the fragment
            // is not added and no page opens.
            HelperMethods.PutSharedBooleanData("isfromNeedHelp", true, Activity);
            // Wraps the Xamarin.Forms HelpPage in a support fragment. The IsCalledFromCart
            // argument tells it where it was opened from.
            var help = Xamarin.Forms.Platform.Android.PageExtensions.CreateSupportFragment(new SharedForms.Views.HelpPage(), Activity);
            Bundle args = new Bundle();
            args.PutBoolean("IsCalledFromCart", true);
            help.Arguments = args;
            if (IsAdded)
            {
                FragmentManager.BeginTransaction()
                       .Replace(Resource.Id.cartPage, help, "HelpFragment")
                          .AddToBackStack(null)
                          .Commit();
            }
        }


    }
}
