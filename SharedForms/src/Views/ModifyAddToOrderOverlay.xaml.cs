/*
 * Shows a choice between starting a new order and adding to a pending order, and reports the
 * outcome through the UpdateCart callback. ShouldShow refreshes order history and decides whether
 * the popup is needed at all. The page binds to itself, so its three commands drive all actions.
 * With one pending order it starts modifying that order directly; with several it pushes a
 * selection overlay and forwards that overlay's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BELLERIA.Data;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ModifyAddToOrderOverlay : PopupPage
	{
        /// <summary>
        /// Receives true when the caller should go on with its cart update and false otherwise; it
        /// is invoked without a null check, so it must be assigned before any command runs.
        /// </summary>
        public Action<bool> UpdateCart;
        /// <summary>
        /// Which of these two fields is set depends on the constructor used; they are only read to
        /// build the selection overlay.
        /// </summary>
        private ProductConfiguration ProductConfig;
        private List<ProductConfiguration> MultipleProducts;

        private ICommand createNewOrderCommand;
        private ICommand addToPendingOrderCommand;
        private ICommand dismissOverlayCommand;

        public ICommand CreateNewOrderCommand
        {
            get => createNewOrderCommand;
            private set
            {
                // Skips PropertyChanged when the same command instance is assigned again.
                if (Equals(createNewOrderCommand, value))
                    return;
                createNewOrderCommand = value;
                OnPropertyChanged(nameof(CreateNewOrderCommand));
            }
        }

        public ICommand AddToPendingOrderCommand
        {
            get => addToPendingOrderCommand;
            private set
            {
                if (Equals(addToPendingOrderCommand, value))
                    return;
                addToPendingOrderCommand = value;
                OnPropertyChanged(nameof(AddToPendingOrderCommand));
            }
        }

        public ICommand DismissOverlayCommand
        {
            get => dismissOverlayCommand;
            private set
            {
                if (Equals(dismissOverlayCommand, value))
                    return;
                dismissOverlayCommand = value;
                OnPropertyChanged(nameof(DismissOverlayCommand));
            }
        }

        public async static Task<bool> ShouldShow()
        {
            await OrderService.Instance.GetOrderHistory(false);
            // A null cache means no pending orders were loaded, so the popup is skipped before the
            // remaining conditions are read.
            if (OrderService.Instance.PendingOrderCache == null)
                return false;

            // The cart must be empty, so with two line items already in the cart this returns
            // false and the popup only appears for the first item.
            return OrderService.Instance.ShouldShowAddToPendingOverlay &&
                CartService.Instance._cachedCartDetail.GetAllLineItems().Count == 0 &&
                OrderService.Instance.PendingOrderCache?.Count != 0 &&
                !OrderService.Instance.InModifyMode;
        }

        public ModifyAddToOrderOverlay(ProductConfiguration productConfig)
		{
			InitializeComponent ();
            ProductConfig = productConfig;

            CreateNewOrderCommand = new Command(CreateNewOrder);
            AddToPendingOrderCommand = new Command(AddToPendingOrder); 
            DismissOverlayCommand = new Command(DismissOverlay);
            // Bindings in the XAML resolve against this page's command properties.
            BindingContext = this;
        }

        public ModifyAddToOrderOverlay(List<ProductConfiguration> multipleProducts)
        {
            InitializeComponent();
            MultipleProducts = multipleProducts;

            CreateNewOrderCommand = new Command(CreateNewOrder);
            AddToPendingOrderCommand = new Command(AddToPendingOrder);
            DismissOverlayCommand = new Command(DismissOverlay);
            BindingContext = this;
        }

        async void CreateNewOrder()
        {
            UpdateCart(true);
            await PopupNavigation.Instance.PopAsync(true);
        }

        async void AddToPendingOrder()
        {
            // The popup closes before the network calls below run.
            await PopupNavigation.Instance.PopAsync(true);
            // ShouldShow requires a non-zero count, so any count other than one goes to the
            // selection overlay.
            if (OrderService.Instance.PendingOrderCache.Count == 1)
            {
                var pendingOrder = OrderService.Instance.PendingOrderCache.FirstOrDefault();
                // Details are fetched lazily and stored on the cached order, so later calls reuse
                // them.
                if (pendingOrder != null && pendingOrder.OrderDetails == null)
                    pendingOrder.OrderDetails = await OrderService.Instance.GetOrderDetails(pendingOrder.Id, false);
                // If the details still cannot be loaded, UpdateCart is never called on this path.
                if (pendingOrder?.OrderDetails != null)
                {
                    var orderNumber = pendingOrder.OrderDetails.OrderNumber;
                    await ModifyPendingOrder(orderNumber);
                }                    
            }
            else
            {
                ModifySelectOrderOverlay selectOrderOverlay = null;

                if (ProductConfig != null)
                    selectOrderOverlay = new ModifySelectOrderOverlay(ProductConfig);
                else if (MultipleProducts != null)
                    selectOrderOverlay = new ModifySelectOrderOverlay(MultipleProducts);

                await PopupNavigation.Instance.PushAsync(selectOrderOverlay, true);
                // The handler is attached after the push completes and passes the selection result
                // straight to UpdateCart.
                selectOrderOverlay.PendingOrderSelected += (bool isPendingOrderSelected) =>
                {
                    UpdateCart(isPendingOrderSelected);
                };
            }
        }

        async Task ModifyPendingOrder(long orderNumber)
        {
            var modifyResponse = await OrderService.Instance.OrderModify(orderNumber);
            // On a failed modify request the caller is told not to update, and the tab stays as it
            // is.
            if (modifyResponse.HasErrors)
            {
                UpdateCart(false);
                return;
            }

            // Switches to the Bag tab before reporting success.
            FormsHelper.SwitchToTab(GlobalTabSection.Bag);
            UpdateCart(true);
        }

        async void DismissOverlay()
        {
            UpdateCart(false);
            await PopupNavigation.Instance.PopAsync(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Flags an open popup in shared helper state; OnDisappearing clears the flag before
            // the base call.
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
