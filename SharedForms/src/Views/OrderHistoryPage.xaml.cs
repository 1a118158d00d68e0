/*
 * Shows the signed-in user's order history and acts as its own binding context, so the XAML binds
 * straight to this page's properties and commands. The constructor wires each command to a handler
 * that takes the tapped Order, then starts the first load. LoadOrders fetches the history, sorts
 * it newest first and swaps in a new Orders collection, or shows the empty-state layout when there
 * are none. The list reloads whenever the service reports a modify-mode change and after a
 * successful cancellation. Tapping a row fetches that order's details and opens its receipt.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using EvdeRio.IOS.Forms;
using SharedForms.Interfaces;
using Type=System.Type;

using BELLERIA.Data;
using Talvador.Core;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderHistoryPage : ContentPage
    {
        /// <summary>
        /// Set to true at the start of LoadOrders and false at its end, even for logged-out users
        /// who skip the fetch; it notifies only when the value actually changes.
        /// </summary>
        public bool LoadingOrders
        {
            get => loadingOrders;
            set
            {
                if (loadingOrders == value)
                    return;

                loadingOrders = value;
                OnPropertyChanged(nameof(LoadingOrders));
            }
        }
        bool loadingOrders;

        /// <summary>
        /// Replaced as a whole on each load rather than changed in place, so the setter's
        /// notification is what makes the list pick up the new orders.
        /// </summary>
        public ObservableCollection<Order> Orders
        {
            get => orders;
            set
            {
                if (Equals(orders, value))
                    return;

                orders = value;
                OnPropertyChanged(nameof(Orders));
            }
        }
        ObservableCollection<Order> orders;

        /// <summary>
        /// Each command property uses the same equality check then notification; the constructor
        /// assigns them all once.
        /// </summary>
        public ICommand ShopFromOrderCommand
        {
            get => shopFromOrderCommand;
            set
            {
                if (Equals(shopFromOrderCommand, value))
                    return;

                shopFromOrderCommand = value;
                OnPropertyChanged(nameof(ShopFromOrderCommand));
            }
        }
        private ICommand shopFromOrderCommand;

        public ICommand ModifyOrderCommand
        {
            get => modifyOrderCommand;
            set
            {
                if (Equals(modifyOrderCommand, value))
                    return;

                modifyOrderCommand = value;
                OnPropertyChanged(nameof(ModifyOrderCommand));
            }
        }
        private ICommand modifyOrderCommand;

        public ICommand TrackDeliveryCommand
        {
            get => trackDeliveryCommand;
            set
            {
                if (Equals(trackDeliveryCommand, value))
                    return;

                trackDeliveryCommand = value;
                OnPropertyChanged(nameof(TrackDeliveryCommand));
            }
        }
        ICommand trackDeliveryCommand;

        public ICommand CancelOrderCommand
        {
            get => cancelOrderCommand;
            set
            {
                if (Equals(cancelOrderCommand, value))
                    return;

                cancelOrderCommand = value;
                OnPropertyChanged(nameof(CancelOrderCommand));
            }
        }
        ICommand cancelOrderCommand;

        public ICommand StartShoppingCommand
        {
            get => startShoppingCommand;
            set
            {
                if (Equals(startShoppingCommand, value))
                    return;

                startShoppingCommand = value;
                OnPropertyChanged(nameof(StartShoppingCommand));
            }
        }
        ICommand startShoppingCommand;

        public ICommand ReloadOrderPageCommand
        {
            get => reloadOrderPageCommand;
            set
            {
                if (Equals(reloadOrderPageCommand, value))
                    return;

                reloadOrderPageCommand = value;
                OnPropertyChanged(nameof(ReloadOrderPageCommand));
            }
        }
        ICommand reloadOrderPageCommand;
        /// <summary>
        /// Holds the count from the last response whose order list was not null, and is read only
        /// inside LoadOrders.
        /// </summary>
        private int orderCount = 0;

        public OrderHistoryPage()
        {
            InitializeComponent();

            // Command<Order> hands the bound command parameter to each handler as an Order.
            ShopFromOrderCommand = new Command<Order>(ShopFromOrder);
            ModifyOrderCommand = new Command<Order>(ModifyOrder);
            TrackDeliveryCommand = new Command<Order>(TrackDelivery);
            CancelOrderCommand = new Command<Order>(CancelOrder);
            // LoadOrders is async void, so executing this command returns before the reload
            // finishes.
            ReloadOrderPageCommand = new Command(LoadOrders);

            StartShoppingCommand = new Command(() => FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Shop, null));

            // The selection is cleared so the row doesn't stay highlighted and tapping the same
            // order again raises the event again.
            OrderHistoryList.ItemTapped += async (sender, e) =>
                                           {
                                               if (e.Item == null) return;

                                               ((ListView)sender).SelectedItem = null;

                                               var order = (Order)e.Item;
                                               
                                               using (ProgressHelper.ShowGlobalProgressSpinner())
                                               {
                                                   // Details are fetched with false here, while
                                                   // ShopFromOrder passes true for its refetch; the
                                                   // spinner stays up until the using block ends.
                                                   var orderDetails = await OrderService.Instance.GetOrderDetails(order.Id, false);
                                                   
                                                   // On null details the alert is shown and the return
                                                   // leaves the using block, which removes the spinner
                                                   // without opening a receipt.
                                                   if (orderDetails == null)
                                                   {
                                                       AlertHelper.ShowAlert("An error has occurred, please try again or contact customer service."); 
                                                       return;
                                                   }

                                                   FormsHelperMethods.FormsHelper.ViewReceipt(orderDetails);
                                               }
                                           };

            // Any modify-mode change triggers a full reload, whichever value is passed in.
            OrderService.Instance.OrderModifyStatusChanged += isInModifyMode => LoadOrders();

            // An empty collection is assigned before the first load so the list has something to
            // bind to while the fetch is running.
            Orders = new ObservableCollection<Order>();
            
            LoadOrders();

            // The binding context is set last, once the commands and Orders already hold their
            // values.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            // Logged on every appearance, not only the first one.
            AnalyticsService.PageView("My Orders", GlobalTabSection.MyStore.ToString());
        }

        /// <summary>
        /// A tap toggles modify mode: if order 42 is being modified, tapping Modify on 42 cancels
        /// the changes, while tapping it on 57 starts modifying 57. Orders that aren't modifiable
        /// are ignored.
        /// </summary>
        void ModifyOrder(Order order)
        {
            if (!order.Modifiable) {
                return;
            }

            if (OrderService.Instance.InModifyMode) {
                if (OrderService.Instance.CurrentModifyingOrderId.Value == order.Id) {
                    CancelModifyChanges();
                } else {
                    StartModifyOrder(order);
                }
            } else {
                StartModifyOrder(order);
            }
        }

        void CancelModifyChanges()
        {
            OrderService.Instance.OrderModifyCancel();
            AnalyticsService.TrackModifyOrderCancelClick("order history cancel changes");
        }

        void CancelOrder(Order order)
        {
            // The exact string "Canceled" matches what CancelOrderAsync writes into Status after a
            // successful cancel, so a cancelled order won't prompt again.
            if (order.Status != "Canceled") {
                // The returned task isn't awaited, so this handler returns at once while the
                // confirmation dialog and the request run on their own.
                CancelOrderAsync(order);
            }
        }

        async Task CancelOrderAsync(Order order)
        {
            var handle = AlertHelper.ShowAlert("You're canceling?", "It's OK--stuff comes up.", "Nevermind", "Cancel Order");
            var choice = await handle.ClickedButtonTask;

            // The result is the clicked button's text, so this comparison must match the label
            // passed to ShowAlert above; "Nevermind" or any other result stops here.
            if (choice != "Cancel Order") return;

            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                // The cancel request is keyed by the order number from OrderDetails, not by the
                // order Id.
                var response = await OrderService.Instance.CancelOrder(order.OrderDetails.OrderNumber);

                if (response.HasErrors) {
                    AlertHelper.ShowAlert("Your order can't be canceled at this moment. Try again later.");
                } else {
                    AlertHelper.ShowAlert("Your order has been canceled. Sad face.");
                    AnalyticsService.OrderCancelled(order.OrderDetails);

                    // The local Order is updated right away so the row reflects the cancellation
                    // before the reload replaces the collection.
                    order.Modifiable = false;
                    order.Status = "Canceled";

                    LoadOrders();
                }
            }
        }

        async void StartModifyOrder(Order order)
        {
            // The catalog switch is awaited first, so the modify flow starts only once any switch
            // has finished.
            await DatabaseService.SwitchCatalogIfNeeded();

            FormsHelperMethods.FormsHelper.ModifyOrder(order.Id, false);
            AnalyticsService.TrackModifyOrderClick("order history modify");
        }

        void TrackDelivery(Order order)
        {
            // true is passed as TrackOrder's second argument.
            FormsHelperMethods.FormsHelper.TrackOrder(order, true);
        }

        async void ShopFromOrder(Order order)
        {
            // The spinner is hidden before the null check so the alert is not shown behind it; if
            // GetOrderDetails throws, the catch hides the spinner and shows the alert.
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            try
            {
                // refetch order detail
                var orderDetails = await OrderService.Instance.GetOrderDetails(order.Id, true);

                spinner.HideSpinner();

                if (orderDetails == null) {
                    AlertHelper.ShowAlert("Couldn't Find Order Details For Order #" + order.Id);
                    return;
                }

                FormsHelperMethods.FormsHelper.ShopFromOrder(order, orderDetails);
            }
            catch (Exception)
            {
                spinner.HideSpinner();
                AlertHelper.ShowAlert("Couldn't Find Order Details For Order #" + order.Id);
            }
        }


        /// <summary>
        /// For logged-out users nothing is fetched, and the list and empty-state visibility stay as
        /// they were.
        /// </summary>
        public async void LoadOrders()
        {
            LoadingOrders = true;

            if (AccountService.Instance.IsLoggedIn)
            {
                // The spinner is hidden in the finally block, so every exit path hides it.
                var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                try
                {
                    var orderResponse = await OrderService.Instance.GetOrderHistory(true);

                    if (orderResponse != null)
                    {
                        // Newest OrderDate comes first, and ties go to the higher Id: two orders
                        // on the same date with Ids 10 and 12 list 12 above 10.
                        orderResponse.Orders = orderResponse.Orders.OrderByDescending(o => o.OrderDate).ThenByDescending(o => o.Id).ToList();
                    }

                    if (orderResponse.Orders != null)
                    {
                        orderCount = orderResponse.Orders.Count;
                        
                        // With zero orders the empty layout replaces the list, but Orders keeps
                        // its previous contents.
                        if (orderCount > 0)
                        {
                            OrderHistoryList.IsVisible = true;
                            NoOrdersLayout.IsVisible = false;
                            Orders = new ObservableCollection<Order>(orderResponse.Orders);
                        }
                        else
                        {
                            OrderHistoryList.IsVisible = false;
                            NoOrdersLayout.IsVisible = true;
                        }
                    }
                }
                catch (Exception)
                { }
                finally
                {
                    // The null-conditional is extra protection; the spinner hides on success, on a
                    // swallowed exception, or on an early exit.
                    spinner?.HideSpinner();
                }
            }

            // Reached on every path, including logged out and after a swallowed exception, so
            // LoadingOrders never stays true after a call.
            LoadingOrders = false;
        }
    }
}
