/*
 * Shows the cart of a past order as grouped sections and lets the user add all of its items to the
 * current cart. The constructor stores the order and its detail, creates both commands and binds
 * the page to itself. Each time the page appears, Reload builds CartSections from the order's
 * cart. AddAllToCartCommand runs ReOrder, which builds product configurations, may ask for
 * confirmation in a popup, sends them to CartService, then calls ReloadFromCart to rebuild the
 * sections from the fetched cart. Reload fills HookLogicHelper's shared featured-product set, and
 * OnDisappearing clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopFromOrderPage : ContentPage
    {
        
         /// <summary>
         /// Backing fields for the bindable properties below. Each setter returns early on an equal
         /// value, so PropertyChanged fires only on an actual change.
         /// </summary>
         private Order _order;
         private OrderDetail _orderDetails;
         private List<CartSection<LineItem>> _cartSections;
         private bool _isAddAllButtonEnabled;
        
         /// <summary>
         /// Public analytics fields, reset by OnAppearing each time the page is shown.
         /// </summary>
         public string AnalyticsChannel;
         public string AnalyticsLocation;
         public string AnalyticsTitle;

         public Order Order
        {
            get { return _order; }
            set
            {
                // The static object.Equals accepts null on either side, so clearing the value or
                // setting it from null needs no special case.
                if (Equals(_order, value)) return;
                _order = value;
                OnPropertyChanged();
            }
        }

         public OrderDetail OrderDetails
        {
            get { return _orderDetails; }
            set
            {
                if (Equals(_orderDetails, value)) return;
                _orderDetails = value;
                OnPropertyChanged();
            }
        }
        
         public List<CartSection<LineItem>> CartSections
        {
            get { return _cartSections; }
            set
            {
                if (Equals(_cartSections, value)) return;
                _cartSections = value;
                OnPropertyChanged();
            }
        }
        
         /// <summary>
         /// True only when both the order and its detail were supplied. ReOrder turns it off while
         /// it runs and turns it back on when it finishes or the user declines.
         /// </summary>
         public bool IsAddAllButtonEnabled
        {
            get => _isAddAllButtonEnabled;
            set
            {
                if (_isAddAllButtonEnabled == value) return;
                _isAddAllButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        
         private ICommand _addAllToCartCommand;
         public ICommand AddAllToCartCommand
        {
            get => _addAllToCartCommand;
            private set
            {
                if (Equals(_addAllToCartCommand, value)) return;
                _addAllToCartCommand = value;
                OnPropertyChanged(nameof(AddAllToCartCommand));
            }
        }
        
        private ICommand _closeCommand;
        
        public ICommand CloseCommand
        {
            get => _closeCommand;
            private set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }
        
        public ShopFromOrderPage(Order order, OrderDetail orderDetail)
        {
            InitializeComponent();
            
            Title = "Shop From Order";
            Order = order;
            OrderDetails = orderDetail;
            // With a null order or detail, the add-all button starts disabled.
            IsAddAllButtonEnabled = Order != null && OrderDetails != null;
            // ReOrder gets the command's parameter, not this.OrderDetails. With a null parameter,
            // it only toggles the button.
            AddAllToCartCommand = new Command<OrderDetail>(ReOrder);
            CloseCommand = new Command(ClosePage);

            // The page is its own binding context, so the XAML binds straight to these properties.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            AnalyticsTitle = null;
            AnalyticsChannel = "Shop from order Products";
            AnalyticsLocation = "Order History";

            // Reload is async void and is not awaited, so OnAppearing returns before the sections
            // are built. It reruns on every appearance.
            Reload();
        }
        
        /// <summary>
        /// Turns the order's available products into new configurations, confirms through the
        /// overlay when it applies, and adds them to the cart in one call. It reports the result
        /// with an alert and reloads the sections on success.
        /// </summary>
        private async void ReOrder(OrderDetail orderDetails)
        {
            List<ProductConfiguration> products = new List<ProductConfiguration>();
            LineItem product = new LineItem();
            
            // Disabled before the first await, so a second tap can't start another reorder while
            // this one is still waiting.
            IsAddAllButtonEnabled = false;
            try
            {
                if (orderDetails != null)
                {
                    List<Product> availableProducts = orderDetails.CartDetail.GetProductsInCart();
                    availableProducts.RemoveAll(a => a.Available == false);
                    
                    //Check for express items.
                    if(ExpressService.Instance.ExpressContextEnabled == true) {
                        // Iterates a copy, because removing from the list being enumerated would
                        // throw InvalidOperationException.
                        var listOfProducts = new List<Product>(availableProducts);
                        foreach(Product pro in listOfProducts) {
                            if(!ExpressService.Instance.CheckIfExpressItem(pro?.ProdId))
                            {
                                availableProducts.Remove(pro);
                            }
                        }
                    }
                    
                    using (ProgressHelper.ShowGlobalProgressSpinner())
                    {
                        foreach (Product prod in availableProducts)
                        {
                            ProductConfiguration newconfig = new ProductConfiguration(prod);
                            // For configurable products, options and sales unit come from the
                            // matching line item in the old order. Other products keep only the
                            // defaults of the new configuration.
                            if (await newconfig.IsConfigurableProduct())
                            {
                                product = orderDetails.CartDetail.FindItem(prod.ProdId);
                                newconfig.Options = new Dictionary<String, String>();

                                // Copies the options into a new dictionary, so the new
                                // configuration doesn't share the old line item's dictionary.
                                foreach (KeyValuePair<String, String> option in product.ProductConfiguration.Options)
                                {
                                    newconfig.Options.Add(option.Key, option.Value);
                                }

                                if (product.ProductConfiguration.SalesUnit != null)
                                {
                                    newconfig.SalesUnit = product.ProductConfiguration.SalesUnit;
                                }
                            }
                             
                            // The quantity is the product's minimum or default, not the quantity
                            // in the old order.
                            newconfig.Quantity = (decimal)prod.QuantityMinimumOrDefault;
                            products.Add(newconfig);
                        }
                    }

                    // The TaskCompletionSource turns the overlay's UpdateCart callback into an
                    // awaitable result. ReOrder stays suspended until the overlay reports. A false
                    // result re-enables the button and adds nothing.
                    if (await ModifyAddToOrderOverlay.ShouldShow())
                    {
                        var updateCartTask = new TaskCompletionSource<bool>();

                        ModifyAddToOrderOverlay addToOrderOverlay = new ModifyAddToOrderOverlay(products);
                        addToOrderOverlay.UpdateCart = (shouldUpdate) =>
                        {
                            // SetResult throws if the source is already completed, so UpdateCart
                            // must be called at most once per overlay.
                            updateCartTask.SetResult(shouldUpdate);
                        };
                        
                        await PopupNavigation.Instance.PushAsync(addToOrderOverlay);

                        var shouldContinue = await updateCartTask.Task;
                        if (!shouldContinue)
                        {
                            IsAddAllButtonEnabled = true;
                            return;
                        }
                    }

                    // If every product was filtered out, no cart call is made and no alert is
                    // shown.
                    if (products.Any())
                    {
                        using (ProgressHelper.ShowGlobalProgressSpinner())
                        {
                            FdResponse addAllProducts =
                                await CartService.Instance.AddToCart(products, "reorder", "shop from order", "add all to cart");
                            if (addAllProducts.HasErrors)
                            {
                                // A quantity-limit error shows a fixed message; any other error
                                // shows the response's own error string.
                                if (addAllProducts.Errors.ContainsKey(ApiErrors.QuantityLimit))
                                {
                                    AlertHelper.ShowAlert(
                                        "Something went wrong, please add the items individually");
                                }
                                else
                                {
                                    AlertHelper.ShowAlert(addAllProducts.ErrorString);
                                }
                            }
                            else
                            {
                                // ReloadFromCart is async void and not awaited, so the success
                                // alert can appear before the sections are refreshed. The tracked
                                // count equals products.Count, since each remaining product yields
                                // exactly one configuration.
                                ReloadFromCart(availableProducts);
                                AlertHelper.ShowAlert("Items have been added to cart successfully!");
                                InsightsHelper.Track("Reordered",
                                    new Dictionary<string, string> {{"Count of products", availableProducts.Count.ToString()}});
                            }
                        }
                    }
                }
            } 
            catch (Exception ex) {
                // Failures are only logged as warnings; the user sees no alert, and finally still
                // re-enables the button.
                InsightsHelper.Warn(ex);
            }
            finally
            {
                IsAddAllButtonEnabled = true;
            }
        }
        
        private async void Reload()
        {
            // Waits for login before it reads the order's cart.
            await AccountService.Instance.WaitForLogin();
            
            CartDetail cart = OrderDetails?.CartDetail;

            List<LineItem> cartItems = cart?.GetAllLineItems();
            
            //if the user is currently in express mode, remove all non-express products
            if(ExpressService.Instance.ExpressContextEnabled == true && cartItems != null) {
                // Same copy-then-remove pattern as ReOrder, here keyed by the configuration's Id.
                var listOfProducts = new List<LineItem>(cartItems);
                foreach(LineItem product in listOfProducts) {
                    if(!ExpressService.Instance.CheckIfExpressItem(product?.ProductConfiguration?.Id))
                    {
                        cartItems.Remove(product);
                    }
                }
            }

            if (cartItems != null)
            {
                foreach (LineItem item in cartItems)
                {
                    // Each listed item's configured quantity is set to zero before display.
                    item.ProductConfiguration.Quantity = 0;
                }

                List<CartSection<LineItem>> tempSections = new List<CartSection<LineItem>>();

                // GroupBy keeps the order in which each GroupName first appears, so sections
                // follow the order of the cart items.
                var groups = cartItems.GroupBy(i => i.GroupName);
                foreach (var g in groups)
                {
                    // The group "BELLERIA WINES" is shown with a longer heading. A null GroupName
                    // would throw on Equals.
                    CartSection<LineItem> tempSection = new CartSection<LineItem> {Heading = g.Key.Equals("BELLERIA WINES") ? "BELLERIA WINES & SPIRITS" : g.Key};

                    List<LineItem> lineItems = g.ToList<LineItem>();

                    // Sponsored items are flagged as featured, have ContentBeaconFired reset, and
                    // are registered in the shared set by ProdId. The ContainsKey check avoids a
                    // duplicate-key exception when an id repeats or the page reloads.
                    if (g.Key.Equals("Sponsored"))
                    {
                        foreach (LineItem lineItem in lineItems)
                        {
                            Product thisProduct = lineItem.ProductConfiguration.CachedProduct;
                            if (thisProduct == null) continue;
                            
                            thisProduct.IsFeatured = true;
                            thisProduct.ContentBeaconFired = false;

                            if (HookLogicHelper.instance.featuredProductSet != null && !HookLogicHelper.instance.featuredProductSet.ContainsKey(thisProduct.ProdId))
                            {
                                HookLogicHelper.instance.featuredProductSet.Add(thisProduct.ProdId, thisProduct);
                            }
                        }
                    }
                    tempSection.AddRange(lineItems);

                    tempSections.Add(tempSection);
                    
                    // Writes each section's item count to the console.
                    Console.WriteLine(lineItems.Count);
                }

                // CartSections is set on the main thread because the UI is bound to it. Replacing
                // the whole list gives the binding a new reference to pick up.
                Device.BeginInvokeOnMainThread(() => CartSections = tempSections);
            }
        }
        
        /// <summary>
        /// Rebuilds the sections from the items the cached cart returns for the given products. It
        /// uses the same heading rule as Reload, but it doesn't zero quantities, filter express
        /// items or handle Sponsored. A null cart or a null FindItems result leaves the sections
        /// unchanged.
        /// </summary>
        async void ReloadFromCart(List<Product> currentCart)
        {
            CartDetail cartDetails = await CartService.Instance.GetCartDetailCached(true);

            List<LineItem> cartItems = cartDetails?.FindItems(currentCart);
            
            if (cartItems != null)
            {
                List<CartSection<LineItem>> tempSections = new List<CartSection<LineItem>>();

                var groups = cartItems.GroupBy(i => i.GroupName);
                foreach (var g in groups)
                {
                    CartSection<LineItem> tempSection = new CartSection<LineItem> {Heading = g.Key.Equals("BELLERIA WINES") ? "BELLERIA WINES & SPIRITS" : g.Key};

                    List<LineItem> lineItems = g.ToList<LineItem>();

                    tempSection.AddRange(lineItems);

                    tempSections.Add(tempSection);
                    
                    Console.WriteLine(lineItems.Count);
                }

                Device.BeginInvokeOnMainThread(() => CartSections = tempSections);
            }
        }

        private void ClosePage() {
            FormsHelper.NavigateBack(true, false);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
            // Empties the featured-product set that Reload fills; the null-conditional skips this
            // when the set was never created.
            HookLogicHelper.instance.featuredProductSet?.Clear();
        }
    }
}
