/*
 * Shows products as a list or grid or, for an order on the FDR platform, as an expandable list of
 * that order's line items, and keeps the display current. OnCreateView inflates the layout the
 * grid flag picks, wires buttons and subscriptions, installs both adapters with no data and calls
 * LoadProducts, which fills productList when needed and feeds whichever adapter fits. The add-all
 * path turns the order's available products into ProductConfiguration objects, may confirm through
 * a popup, posts them to CartService and then reloads. Address, database and UPDATE_PRODUCT_COUNT
 * notifications refresh the view, and OnDestroyView removes those subscriptions and restores the
 * toolbar logo.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Droid.Shared;
using DSoft.Messaging;
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talvador.Core;
using static SharedForms.Interfaces.FormsHelperMethods;
using Square.Picasso;
using Fragment = AndroidX.Fragment.App.Fragment;
using AndroidX.RecyclerView.Widget;
using LinearLayoutManager = AndroidX.RecyclerView.Widget.LinearLayoutManager;
using InsightsHelper = Talvador.Core.InsightsHelper;
using Constants = Talvador.Core.Constants;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Rg.Plugins.Popup.Services;
using SharedForms.Views;

namespace EvdeRio
{
    public class ProductListFragment : Fragment
    {
        /// <summary>
        /// isGridView picks the layout and adapter mode, hideDetails is handed to the expandable
        /// adapter, showExpressToggle gates the express header, and showLogoAfterDismiss is the
        /// logo visibility that OnDestroyView restores.
        /// </summary>
        private bool isGridView, hideDetails, showExpressToggle, showLogoAfterDismiss;
        private string catId;
        private ProductCardAdapter productAdapter;
        private AbsListView productListView;
        private ExpandableListView expandListView;
        public string HeaderText { set; get; }
        /// <summary>
        /// A null or empty list makes LoadProducts fetch the user's items; AddProductsToCart and
        /// RefreshViewAfterDbUpdate set it to null to force that refetch.
        /// </summary>
        private List<Product> productList;
        private RelativeLayout no_product_list;
        private Button start_shoppingBtn, AddAllToCart;
        /// <summary>
        /// Built once and reused, so each later call to RegisterForProductUpdateNotifications
        /// replaces its action instead of creating a second handler.
        /// </summary>
        private MessageBusEventHandler eventHandler;
        /// <summary>
        /// One-shot flags set by callers: LoadProducts clears each one after using it on an empty
        /// list, so the next reload fetches saved items instead.
        /// </summary>
        public bool isFromSearch = false;
        public bool isFromMyList = false;
        private bool isFromMe;
        public string searchTerm;
        protected RelativeLayout liveChatLayout;
        private ExpressToggleView expressToggleView;
        private TextView no_content_label, orderNumber_label;
        private FilterType type;
        private OrderDetail orderDetail;

        private ShopOrderExpandableAdapter expandableAdapter;
        private ProgressBar progressBar;
        private Toolbar toolbar;
        private ImageView toolbarLogo;

        #region constructor
        /// <summary>
        /// With this constructor every flag is false and productList is null, so LoadProducts goes
        /// straight to fetching items.
        /// </summary>
        public ProductListFragment()
        {
        }

        /// <summary>
        /// Only stores the arguments; nothing is read until OnCreateView runs.
        /// </summary>
        public ProductListFragment(bool isGridView, List<Product> productList = null, bool hideDetails = false, string catId = null, FilterType type = FilterType.SHOP, OrderDetail orderDetail = null, bool isFromMe = false, bool showExpressToggle = false, bool showLogoAfterDismiss = false)
        {
            this.isGridView = isGridView;
            this.isFromMe = isFromMe;
            this.hideDetails = hideDetails;
            this.showExpressToggle = showExpressToggle;
            this.productList = productList;
            this.catId = catId;
            this.type = type;
            this.orderDetail = orderDetail;
            this.showLogoAfterDismiss = showLogoAfterDismiss;
        }
        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            int layoutid = Resource.Layout.item_list_fragment;
            if (isGridView)
                layoutid = Resource.Layout.item_list_fragment_grid;

            Android.Views.View view = inflater.Inflate(layoutid, container, false);
            try
            {
                // Typed as AbsListView so the same field holds either the list from the list
                // layout or the GridView from the grid layout.
                productListView = view.FindViewById<AbsListView>(Resource.Id.product_list);
                no_product_list = view.FindViewById<RelativeLayout>(Resource.Id.no_product_list);
                start_shoppingBtn = view.FindViewById<Button>(Resource.Id.btn_start_shopping);
                no_content_label = view.FindViewById<TextView>(Resource.Id.no_content_label);
                liveChatLayout = view.FindViewById<RelativeLayout>(Resource.Id.liveChatLayout);
                liveChatLayout.Click += Live_chat_Click;
                orderNumber_label = view.FindViewById<TextView>(Resource.Id.orderNumber_label);
    
                productListView.NestedScrollingEnabled = true;

                expressToggleView = view.FindViewById<ExpressToggleView>(Resource.Id.expressToggleView);

                if (showExpressToggle)
                {
                    SetUpExpressHeader();
                }

                // Removed again in OnDestroyView; the handler does nothing unless
                // showExpressToggle is set.
                AddressService.Instance.CurrentAddressChanged += OnAddressChanged;
                start_shoppingBtn.Click += delegate
                {
                    FormsHelper.SwitchToTab(GlobalTabSection.Shop);  
                };
             

                if (BELLERIA.Data.BusinessPlatform.IsFDR)
                {
                    if (!isGridView)
                    {
                        AddAllToCart = view.FindViewById<Button>(Resource.Id.btn_add_to_cart);
                        AddAllToCart.Visibility = ViewStates.Visible;
                        // The delegate reads the orderDetail field when the button is tapped, not
                        // when it is wired.
                        AddAllToCart.Click += delegate { AddAllToCart_Click(orderDetail); };
                        AddAllToCart.Typeface = FontHelper.PrimaryTypeface;
                    }

                    start_shoppingBtn.SetBackgroundResource(Resource.Drawable.fdr_add_to_cart_btn_background);
                    orderNumber_label.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.orderNumberBackground, Activity));
                    orderNumber_label.Typeface = FontHelper.SecondaryTypeface;
                    view.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fdr_primary_bg, Activity));

                    // Only found on FDR; on other platforms progressBar stays null, and
                    // LoadProducts checks for that before touching it.
                    progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
                }

                if (isGridView)
                {
                    GridView gridView = view.FindViewById<GridView>(Resource.Id.product_list);
                    view.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.colorMenuDivider, Activity));
                    gridView.SetHorizontalSpacing((int)HelperMethods.DipToPixels(10));
                    // Two columns on phones and three on every other idiom.
                    gridView.NumColumns = Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone ? 2 : 3;
                }

                expandListView = view.FindViewById<ExpandableListView>(Resource.Id.expand_list);
                if (expandListView != null)
                {
                    expandListView.ChildClick += ExpandListView_ChildClick;
                }

                if (HeaderText != null && isGridView)
                {
                    TextView headerView = view.FindViewById<TextView>(Resource.Id.header_text);
                    if (headerView != null)
                    {
                        headerView.Text = HeaderText;
                        headerView.Visibility = Android.Views.ViewStates.Visible;
                    }
                }

                // Both adapters start without data; LoadProducts assigns their fields later and
                // notifies them.
                productAdapter = new ProductCardAdapter((AppCompatActivity)Activity, null, null, isGridView, false);
                productListView.Adapter = productAdapter;

                expandableAdapter = new ShopOrderExpandableAdapter(null, (AppCompatActivity)Activity);
                expandListView.SetAdapter(expandableAdapter);

                // LoadProducts is async void, so OnCreateView returns before data arrives and the
                // view fills in afterwards.
                LoadProducts();
                RegisterForProductUpdateNotifications();
                DatabaseService.CurrentDatabaseChangedAction += RefreshViewAfterDbUpdate;

                // Arguments mark an order view. The label stays hidden unless OrderName is set;
                // with OrderName "1234" it reads "Order #1234" on FDR and "ORDER #1234" elsewhere.
                if (Arguments != null)
                {
                    orderNumber_label.Text = string.Empty;
                    orderNumber_label.Visibility = ViewStates.Gone;


                    if (!string.IsNullOrEmpty(Arguments.GetString("OrderName")))
                    {
                        orderNumber_label.Visibility = ViewStates.Visible;
                        if (BusinessPlatform.IsFDR)
                        {
                            orderNumber_label.Text = "Order #" + Arguments.GetString("OrderName");
                            orderNumber_label.Typeface = FontHelper.SecondaryTypeface;
                            orderNumber_label.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fdOrange, Activity));
                        }
                        else
                        {
                            orderNumber_label.Text = "ORDER #" + Arguments.GetString("OrderName");
                        }
                    }                    

                    // The toolbar belongs to the host activity. Its logo is hidden while this
                    // fragment shows and is restored in OnDestroyView. The title is the shop
                    // string, uppercased outside FDR, or on FDR replaced by FDRShopListTitle when
                    // that argument is present.
                    toolbar = Activity.FindViewById<Toolbar>(Resource.Id.my_toolbar);
                    ShowLogo(false);
                    toolbar.SetTitle(Resource.String.shop);
                    if (!BusinessPlatform.IsFDR)
                        toolbar.Title = toolbar.Title.ToUpper();
                    else if (BusinessPlatform.IsFDR && Arguments != null && !String.IsNullOrEmpty(Arguments.GetString("FDRShopListTitle")))
                    {
                        toolbar.Title = Arguments.GetString("FDRShopListTitle");
                    }
                }
            }
            catch (Exception e) { new System.Diagnostics.StackTrace(e, true); }

            return view;
        }
        /// <summary>
        /// Disables the button to block repeat taps, and the finally block turns it back on.
        /// Products that are unavailable, or that are not express items while the express context
        /// is on, are dropped. Each remaining product becomes a configuration with its
        /// minimum-or-default quantity.
        /// </summary>
        private async void AddAllToCart_Click(OrderDetail orderDetails)
        {
            List<ProductConfiguration> products = new List<ProductConfiguration>();
            LineItem lineItem = new LineItem();

            AddAllToCart.Enabled = false;

            try
            {
                if(orderDetails != null)
                {
                    var availableProducts = orderDetails.CartDetail.GetProductsInCart();

                    //remove all unavailable products
                    availableProducts.RemoveAll( a => a.Available == false );

                    //remove express unavailable product
                    if (ExpressService.Instance.ExpressContextEnabled)
                    {
                        // Loops over a copy because removing items from the list being enumerated
                        // would throw.
                        var expressProducts = new List<Product>(availableProducts);

                        foreach (var product in expressProducts)
                        {
                            if (!ExpressService.Instance.CheckIfExpressItem(product?.ProdId))
                            {
                                availableProducts.Remove(product);
                            }
                        }
                    }

                    // The spinner is shown while configurations are built and is disposed when the
                    // using block ends.
                    using (ProgressHelper.ShowGlobalProgressSpinner())
                    {
                        foreach (Product prod in availableProducts)
                        {
                            ProductConfiguration newconfig = new ProductConfiguration(prod);

                            if (await newconfig.IsConfigurableProduct())
                            {
                                // Configurable products copy their options and sales unit from the
                                // cart line item with the same ProdId, so the reorder repeats the
                                // earlier choices.
                                lineItem = orderDetails.CartDetail.FindItem(prod.ProdId);
                                newconfig.Options = new Dictionary<string, string>();
                                foreach (var entry in lineItem.ProductConfiguration.Options)
                                {
                                    newconfig.Options.Add(entry.Key, entry.Value);
                                }



                                if (lineItem.ProductConfiguration.SalesUnit != null)
                                    newconfig.SalesUnit = lineItem.ProductConfiguration.SalesUnit;
                            }
                            newconfig.Quantity = prod.QuantityMinimumOrDefault;
                            products.Add(newconfig);
                        }
                    }

                    //show dialog
                    if (await ModifyAddToOrderOverlay.ShouldShow())
                    {
                        // Adding waits on the overlay's UpdateCart event, and only a true value
                        // adds. The finally below re-enables the button as soon as the popup is
                        // pushed, and the callback disables it again when the user confirms.
                        var modifyAddtoOrderPopup = new ModifyAddToOrderOverlay(products);
                        modifyAddtoOrderPopup.UpdateCart += async shouldUpdateCart =>
                        {
                            if (shouldUpdateCart)
                            {
                                AddAllToCart.Enabled = false;
                                await AddProductsToCart(products, availableProducts);
                            }
                        };
                        await PopupNavigation.Instance.PushAsync(modifyAddtoOrderPopup, true);
                    }
                    else
                    {
                        await AddProductsToCart(products, availableProducts);
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            finally
            {
                AddAllToCart.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing for an empty list. On a cart error it shows a generic message for a
        /// quantity limit, or the cart's error string otherwise, and returns without reloading. On
        /// success it refetches the products, confirms and tracks the reorder.
        /// </summary>
        private async Task AddProductsToCart(List<ProductConfiguration> products, List<Product> availableProducts)
        {
            try
            {
                if (products.Any())
                {
                    using (ProgressHelper.ShowGlobalProgressSpinner())
                    {
                        var cart = await CartService.Instance.AddToCart(products, "reorder", "shop from order", "add all to cart");

                        if (cart.HasErrors)
                        {
                            if (cart.Errors.ContainsKey(ApiErrors.QuantityLimit))
                            {
                                AlertHelper.ShowAlert("Something went wrong, please add the items individually");                               

                            }
                            else
                            {
                                AlertHelper.ShowAlert(cart.ErrorString);
                            }

                            return;
                        }                        
                    

                        // Setting the list to null forces LoadProducts to refetch rather than
                        // reuse the old list.
                        productList = null;
                        LoadProducts();

                        AlertHelper.ShowAlert("Items have been added to cart successfully!");

                        var eventName = "Reordered";
                        // One configuration was built per available product, so this count equals
                        // the number of items sent.
                        var properties = new Dictionary<string, string>
                        {
                            { "Count of products",availableProducts.Count.ToString()}
                        };
                        InsightsHelper.Track(eventName, properties);
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            finally
            {
                AddAllToCart.Enabled = true;
            }
        }

        /// <summary>
        /// The clicked row's Tag must be a ProductViewHolder. When its quick-add increment is
        /// showing, all three quick-add controls are hidden.
        /// </summary>
        private void ExpandListView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            ProductViewHolder holder = (ProductViewHolder)e.ClickedView.Tag;

            if (holder != null && holder.QuickAddIncrement.Visibility == ViewStates.Visible)
            {
                holder.QuickAddDecrement.Visibility = ViewStates.Gone;
                holder.QuickAddCurrentQuantity.Visibility = ViewStates.Gone;
                holder.QuickAddIncrement.Visibility = ViewStates.Gone;
            }
        }

        void ShowProduct(ProductViewHolder holder)
        {
            FormsHelper.ShowPDP(holder?.product);
        }

        /// <summary>
        /// toolbar is only assigned when Arguments exist, so without them this call changes
        /// nothing.
        /// </summary>
        protected void ShowLogo(bool logoVisible)
        {
            toolbarLogo = toolbar?.FindViewById<ImageView>(Resource.Id.toolbarImage);
            if (toolbarLogo != null)
            {
                toolbarLogo.Visibility = logoVisible == true ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Re-registering swaps in a fresh action. Posting UPDATE_PRODUCT_COUNT also triggers this
        /// fragment's own handler, which refreshes the adapter on each resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            RegisterForProductUpdateNotifications();
            // The live chat entry shows only while the shared flag says a chat session has
            // started.
            bool isChatSessionStarted = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity);

            if (isChatSessionStarted)
            {
                liveChatLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                liveChatLayout.Visibility = ViewStates.Gone;
            }

            MessageBus.Default.Post(Constants.UPDATE_PRODUCT_COUNT);
        }
        /// <summary>
        /// Undoes every subscription made in OnCreateView and OnResume, so a destroyed view no
        /// longer receives callbacks.
        /// </summary>
        public override void OnDestroyView()
        {
            MessageBus.Default.DeRegister(eventHandler);
            MessageBus.Default.Clear(Constants.UPDATE_PRODUCT_COUNT);
            DatabaseService.CurrentDatabaseChangedAction -= RefreshViewAfterDbUpdate;
            AddressService.Instance.CurrentAddressChanged -= OnAddressChanged;
            ShowLogo(showLogoAfterDismiss);
            base.OnDestroyView();
        }
        public void RegisterForProductUpdateNotifications()
        {

            if (eventHandler == null)
            {
                eventHandler = new MessageBusEventHandler();
                eventHandler.EventId = Constants.UPDATE_PRODUCT_COUNT;
            }
            // Runs on the main thread because bus events can arrive on other threads. It redraws
            // rows from the adapter's current data and does not reload products.
            eventHandler.EventAction = (sender, evnt) =>
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    try
                    {
                        if (productListView.Adapter != null)
                        {
                            (productListView.Adapter as ProductCardAdapter).NotifyDataSetChanged();
                        }
                    }
                    catch (Exception ex)
                    {
                        InsightsHelper.Warn(ex);
                    }
                });
            };
            MessageBus.Default.Register(eventHandler);

        }

        void ProductGrid_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ProductViewHolder holder = (ProductViewHolder)e.View.Tag;
            ShowProduct(holder);
        }
        

        /// <summary>
        /// Only lists opened with isFromMe reload after a database change; others keep their data.
        /// </summary>
        public void RefreshViewAfterDbUpdate()
        {
            Talvador.Core.MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                if (isFromMe)
                {
                    productList = null;
                    this.LoadProducts();
                }
            });
        }

        /// <summary>
        /// An address change can alter express eligibility, so the header and toggle state are
        /// re-evaluated.
        /// </summary>
        void OnAddressChanged()
        {
            Talvador.Core.MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                if (showExpressToggle)
                {
                    SetUpExpressHeader();
                    expressToggleView?.SetUpToggleState();
                }
            });
        }

        /// <summary>
        /// The toggle shows only when express is eligible and no order is being modified.
        /// </summary>
        void SetUpExpressHeader()
        {
            if (BELLERIA.Data.ExpressService.Instance.ExpressEligible && !BELLERIA.Data.OrderService.Instance.InModifyMode)
            {
                expressToggleView.Visibility = ViewStates.Visible;
            }
            else
            {
                expressToggleView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Shows the progress bar and reads the cached cart. An empty list becomes the search empty
        /// state, hides the list for my-list, or fetches saved items. Then either fills the
        /// expandable adapter for an FDR order or sorts and shows the product list. Any exception
        /// only hides the progress bar.
        /// </summary>
        private async void LoadProducts()
        {
            try
            {
                if (progressBar != null)
                {
                    progressBar.Visibility = Android.Views.ViewStates.Visible;
                }
                CartDetail cartDetail = await CartService.Instance.GetCartDetailCached();

                if (productList == null || productList?.Count == 0)
                {
                    if (isFromSearch)
                    {
                        productListView.Visibility = ViewStates.Gone;
                        no_product_list.Visibility = Android.Views.ViewStates.Visible;
                        start_shoppingBtn.Visibility = ViewStates.Gone;

                        // Restyles the shared empty panel as a large white bold message on dark
                        // gray for a search with no results.
                        no_product_list.SetBackgroundColor(Color.DarkGray);
                        no_content_label.SetTextColor(Color.White);
                        no_content_label.TextSize = 35;
                        no_content_label.SetTypeface(FontHelper.PrimaryTypeface, TypefaceStyle.Bold);
                        no_content_label.Text = Resources.GetString(Resource.String.no_product_search);
                        isFromSearch = false;

                    }
                    else if (isFromMyList)
                    {
                        productListView.Visibility = ViewStates.Gone;
                        isFromMyList = false;
                    }
                    else
                    {

                        MyItemsResponse itemsResponse = await MyItemsService.GetItems();
                        if (itemsResponse != null)
                        {
                            productList = await itemsResponse.GetItems();
                        }

                        if (productList != null && productList.Count > 0)
                        {
                            productListView.Visibility = ViewStates.Visible;
                            no_product_list.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            productListView.Visibility = ViewStates.Gone;
                            no_product_list.Visibility = ViewStates.Visible;
                        }
                    }
                }

                if (BELLERIA.Data.BusinessPlatform.IsFDR && Arguments != null && !String.IsNullOrEmpty(Arguments.GetString("OrderName")))
                {
                    // An FDR order view with OrderName shows line items in the expandable list
                    // instead of product cards.
                    expandableAdapter.hideDetails = hideDetails;

                    if(orderDetail != null)
                    {
                        expandableAdapter.orderDetail = orderDetail;
                        expandableAdapter.lineitems = expandableAdapter.orderDetail.CartDetail.GetAllLineItems();

                        if (ExpressService.Instance.ExpressContextEnabled)
                        {
                            // Iterates a copy so that non-express line items can be removed from
                            // the adapter's own list.
                            var valueList = new List<LineItem>(expandableAdapter.lineitems);

                            foreach (var item in valueList)
                            {
                                if (!ExpressService.Instance.CheckIfExpressItem(item?.ProductConfiguration?.Id))
                                {
                                    expandableAdapter.lineitems.Remove(item);
                                }
                            }
                        }

                        expandableAdapter.FillData();
                    }

                    Talvador.Core.MainThreadHelper.InvokeOnMainThreadIfRequired(expandableAdapter.NotifyDataSetChanged);

                    expandListView.Visibility = ViewStates.Visible;
                    productListView.Visibility = ViewStates.Gone;
                }
                else if (productList.Count > 0)
                {
                    productAdapter.hidePDP = false;
                    productAdapter.cartDetail = cartDetail;
                    if (productList == null)
                        productAdapter.allProducts = new List<Product>();
                    else
                        productAdapter.allProducts = productList;
                    // Sorts the full list in place, then shows that same list unfiltered.
                    productAdapter.SortAdproducts();
                    productAdapter.SortAvailableToBottom();
                    productAdapter.shownProducts = productAdapter.allProducts;

                    MainThreadHelper.InvokeOnMainThreadIfRequired(() => productAdapter.NotifyDataSetChanged());

                    expandListView.Visibility = ViewStates.Gone;
                    productListView.Visibility = ViewStates.Visible;
                }

                if (progressBar != null)
                {
                    progressBar.Visibility = Android.Views.ViewStates.Gone;
                }
            }
            catch (Exception e)
            {
                if (progressBar != null)
                {
                    progressBar.Visibility = Android.Views.ViewStates.Gone;
                }
            }
        }

        private void Live_chat_Click(object sender, EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity, 0);
        }     
    }
}
