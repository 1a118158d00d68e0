/*
 * Shows or hides two footer elements, a free-delivery link and a delivery-charge description,
 * based on the bound cart summary view model, cached cart details and the current address. Changes
 * to CartSummaryVM reach RefreshFooterInformation through both the bindable-property callback and
 * the OnPropertyChanged override, and that method picks one of three visibility states.
 */
using BELLERIA.Data;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartSummaryFooter : ContentView
    {
        public CartSummaryFooter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One-way binding with a null default; a null view model skips the delivery-pass branch
        /// and falls through to the cart and address checks.
        /// </summary>
        public static readonly BindableProperty CartSummaryVMProperty =
            BindableProperty.Create("CartSummaryVM", typeof(CartSummaryViewModel), typeof(CartSummaryFooter), null, BindingMode.OneWay,
                propertyChanged: RefreshCartSummaryFooter);

        static void RefreshCartSummaryFooter(BindableObject bindable, object oldValue, object newValue)
        {
            ((CartSummaryFooter)bindable).RefreshFooterInformation();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == "CartSummaryVM")
                RefreshFooterInformation();

            base.OnPropertyChanged(propertyName);
        }

        //Method to reset displays of free charge bar and premium delivery charge bar
        async void RefreshFooterInformation()
        {
            // Awaiting the cached cart lookup means visibility is set only after it returns;
            // callers of this async void method cannot await it.
            CartDetail cartDetail = await CartService.Instance.GetCartDetailCached(false);

            // An enabled delivery pass takes priority over the cart state: the charge description
            // is shown and the link is hidden.
            if (CartSummaryVM != null && CartSummaryVM.DeliveryPassEnabled())
            {
                GetFreeDeliveryLink.IsVisible = false;
                DlvChargeDescription.IsVisible = true;
            }
            else
            {
                // The link shows only when no pass is applied, no timeslot mismatch is flagged and
                // the address is a delivery type. A null cartDetail passes the first two checks,
                // because null != true.
                if (cartDetail?.DlvPassApplied != true && cartDetail?.DlvPassTimeslotNotMatched != true && AddressService.Instance.CurrentAddress?.AddressType == AddressType.Delivery)
                {
                    GetFreeDeliveryLink.IsVisible = true;
                    DlvChargeDescription.IsVisible = false;
                }
                else
                    GetFreeDeliveryLink.IsVisible = DlvChargeDescription.IsVisible = false;
            }
        }
    }
}
