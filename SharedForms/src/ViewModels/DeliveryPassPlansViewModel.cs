/*
 * Loads the available DeliveryPass plans, splits them into midweek and anytime lists for two bound
 * collection views, and sends a chosen plan to checkout. The constructor starts the fetch without
 * awaiting it, so the lists first hold one default product each and are replaced when the service
 * returns. The fromGetFreeDelivery flag, fixed at construction, decides the close icon, whether
 * closing pops a modal or a pushed page, and whether the plan goes into a dedicated DeliveryPass
 * cart. Users not eligible to buy see one of two alerts instead, chosen from their order history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using FFImageLoading;
using Rg.Plugins.Popup.Services;
using SharedForms.Helpers;
using SharedForms.Interfaces;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using Xamarin.Forms;

namespace SharedForms.ViewModels
{
    public class DeliveryPassPlansViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The OK labels double as the values compared against the button the alert returns, so
        /// changing one text changes which tap switches tabs.
        /// </summary>
        string headsUp = "HEADS UP!";
        string headsUpDetail = "You already have 30 days of Free Delivery. Keep it going with DeliveryPass and keep the savings coming.";
        string headsUpOK = "Check It Out";

        string get30DaysDelivery = "GET 30 DAYS FREE DELIVERY";
        string get30DaysDeliveryDetail = "With your first purchase. High five!";
        string get30DaysDeliveryOK = "Go Shopping";

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public ICommand TermsAndConditionsCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }
        public ICommand SignUpDPCommand { get; private set; }
        public string NavigationImage
        {
            get => _navigationImage;
            set
            {
                if (string.Equals(_navigationImage, value, StringComparison.Ordinal))
                    return;

                _navigationImage = value;
                OnPropertyChanged();
            }
        }
        private string _navigationImage;

        public List<DeliveryPassProduct> DeliveryPasses
        {
            get => _deliveryPasses;
            set
            {
                // Equals here compares list references, so items added to the current list raise
                // no notification; only assigning a different list instance does.
                if (Equals(_deliveryPasses, value))
                    return;

                _deliveryPasses = value;
                OnPropertyChanged();
            }
        }
        private List<DeliveryPassProduct> _deliveryPasses;

        public List<DeliveryPassProduct> DeliveryPassesAnytime
        {
            get => _deliveryPassesAnytime;
            set
            {
                if (Equals(_deliveryPassesAnytime, value))
                    return;

                _deliveryPassesAnytime = value;
                OnPropertyChanged();
            }
        }
        private List<DeliveryPassProduct> _deliveryPassesAnytime;

        public List<DeliveryPassProduct> DeliveryPassesMidweek
        {
            get => _deliveryPassesMidweek;
            set
            {
                if (Equals(_deliveryPassesMidweek, value))
                    return;

                _deliveryPassesMidweek = value;
                OnPropertyChanged();
            }
        }
        private List<DeliveryPassProduct> _deliveryPassesMidweek;

        public ItemsLayout DPAnytimeCVItemsLayout
        {
            get => _dpAnytimeCVItemsLayout;
            set
            {
                if (Equals(_dpAnytimeCVItemsLayout, value))
                    return;

                _dpAnytimeCVItemsLayout = value;
                OnPropertyChanged();
            }
        }
        private ItemsLayout _dpAnytimeCVItemsLayout;

        public ItemsLayout DPMidweekCVItemsLayout
        {
            get => _dpMidweekCVItemsLayout;
            set
            {
                if (Equals(_dpMidweekCVItemsLayout, value))
                    return;

                _dpMidweekCVItemsLayout = value;
                OnPropertyChanged();
            }
        }
        private ItemsLayout _dpMidweekCVItemsLayout;

        INavigation Navigation { get => _navigation; set { if (Equals(_navigation, value)) return; _navigation = value; OnPropertyChanged(); } }
        INavigation _navigation;
        bool fromGetFreeDelivery;
        DeliveryPassPlansInfo DPPlansInfo;

        public DeliveryPassPlansViewModel(INavigation Navigation, bool fromGetFreeDelivery)
        {
            this.Navigation = Navigation;
            this.fromGetFreeDelivery = fromGetFreeDelivery;
            // The icon pairs with CloseDPPlansPage: when fromGetFreeDelivery is true the page is
            // popped from the modal stack, otherwise from the navigation stack.
            NavigationImage = fromGetFreeDelivery ? "IconCloseGreen" : "IconBackGreen";

            // The fetch is async void, so the constructor returns, and the commands below are
            // assigned, while plans are still loading.
            FetchDeliveryPassPlans();

            TermsAndConditionsCommand = new Command(OpenTermsAndConditions);
            CloseCommand = new Command(CloseDPPlansPage);
            SignUpDPCommand = new Command<DeliveryPassProduct>(SignUp);
        }

        private async void FetchDeliveryPassPlans()
        {
            // Each list starts with one default-constructed product, which stays bound until the
            // service call returns and the lists are replaced.
            DeliveryPasses = new List<DeliveryPassProduct>();
            DeliveryPassesAnytime = new List<DeliveryPassProduct>();
            DeliveryPassesMidweek = new List<DeliveryPassProduct>();

            DeliveryPasses.Add(new DeliveryPassProduct());
            DeliveryPassesMidweek.Add(new DeliveryPassProduct());
            DeliveryPassesAnytime.Add(new DeliveryPassProduct());

            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            DPPlansInfo = await AccountService.Instance.GetDeliveryPassPlans();
            spinner.HideSpinner();

            // Becomes null if the service returns no plans info; both split lists then end up
            // empty and the layout properties keep whatever value they had.
            DeliveryPasses = DPPlansInfo?.Products;

            List<DeliveryPassProduct> MidweekDPPlans = new List<DeliveryPassProduct>();
            List<DeliveryPassProduct> AnytimeDPPlans = new List<DeliveryPassProduct>();

            if (DeliveryPasses != null && DeliveryPasses.Count > 0)
            {
                foreach (DeliveryPassProduct deliveryPass in DeliveryPasses)
                {
                    // Products flagged MidWeekSku go to the midweek list; every other product
                    // counts as anytime.
                    if (deliveryPass.MidWeekSku)
                        MidweekDPPlans.Add(deliveryPass);
                    else
                        AnytimeDPPlans.Add(deliveryPass);
                }

                ItemsLayout dpLinearItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
                ItemsLayout dpGridItemsLayout = new GridItemsLayout(2, ItemsLayoutOrientation.Vertical);

                // A single plan uses a one-column list; any other count, including zero, uses a
                // two-column grid. For example, three anytime plans and one midweek plan give the
                // anytime view the grid and the midweek view the linear layout.
                DPAnytimeCVItemsLayout = AnytimeDPPlans.Count == 1 ? dpLinearItemsLayout : dpGridItemsLayout;
                DPMidweekCVItemsLayout = MidweekDPPlans.Count == 1 ? dpLinearItemsLayout : dpGridItemsLayout;
            }

            // Assigned after the split so each property changes once to its final list, which also
            // replaces the placeholder.
            DeliveryPassesAnytime = AnytimeDPPlans;
            DeliveryPassesMidweek = MidweekDPPlans;

            AnalyticsService.TrackAnytimeDeliveryPassList(DeliveryPassesAnytime);
            AnalyticsService.TrackMidweekDeliveryPassList(DeliveryPassesMidweek);
        }

        private void OpenTermsAndConditions()
        {
            AnalyticsService.TrackTermsAndConditionsClick("DeliveryPass Terms and Conditions");
            FormsHelper.LearnMoreDP();
        }

        private async void CloseDPPlansPage()
        {
            if (fromGetFreeDelivery)
                await Navigation.PopModalAsync();
            else
                await Navigation.PopAsync();
        }

        public async void SignUp(DeliveryPassProduct deliveryPassProduct)
        {
            await NavigateToCheckout(deliveryPassProduct);
        }

        /// <summary>
        /// Public and Task-returning so callers can await the whole add-to-cart and navigation
        /// sequence; SignUp wraps it for the command.
        /// </summary>
        public async Task NavigateToCheckout(DeliveryPassProduct deliveryPassProduct)
        {
            // Purchase eligibility comes from the current login response; ineligible users get the
            // order-history alerts in HandleErrors instead of checkout.
            if (AccountService.Instance.CurrentLoginResponse.PurchaseDlvPassEligible)
            {
                IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
                // Set before adding to the cart because AddDPToCart passes it to AddToCart, and
                // ReviewOrderDetail and the checkout choice below read it too. It is true only
                // when the page was not opened from the free-delivery path and no order is being
                // modified.
                CartService.Instance.IsDeliveryPassCart = !this.fromGetFreeDelivery && !OrderService.Instance.InModifyMode;
                // The plan's product id is resolved to a full catalog Product; a missing plan
                // product passes a null id.
                Product prod = ProductService.Instance.GetProductById(deliveryPassProduct?.Product?.ProductId);
                FdResponse dpCartResponse = await AddDPToCart(prod);

                // A null response, which AddDPToCart returns after its own alert when no Product
                // was found, also ends here on the error page.
                if (dpCartResponse != null && !dpCartResponse.HasErrors)
                {
                    await CheckoutService.Instance.ReviewOrderDetail(CartService.Instance.IsDeliveryPassCart);
                    AnalyticsService.TrackDPPlanSignUpClicks(deliveryPassProduct);

                    // A dedicated DeliveryPass cart goes to DP checkout; otherwise the pass was
                    // added to the regular order, confirmed by a popup overlay.
                    if (CartService.Instance.IsDeliveryPassCart)
                        FormsHelper.ShowDPCheckout();
                    else
                        await PopupNavigation.Instance.PushAsync(new AddedToOrderOverlay());
                }
                else
                {
                    FormsHelper.ShowDPErrorPage();
                }

                // The spinner is hidden only after the whole branch, including the awaited popup
                // push, has finished.
                spinner?.HideSpinner();
            }
            else
            {
                HandleErrors();
            }
        }

        private async Task<FdResponse> AddDPToCart(Product deliveryPassProduct)
        {
            FdResponse response = null;

            if (deliveryPassProduct != null)
            {
                // The plan is added at its minimum order quantity, converted to decimal for the
                // configuration.
                response = await CartService.Instance.AddToCart(
                    new ProductConfiguration(deliveryPassProduct)
                    {
                        Quantity = (decimal)deliveryPassProduct.QuantityMinimumOrDefault
                    },
                    null, null, null, CartService.Instance.IsDeliveryPassCart);
            }
            else
            {
                AlertHelper.ShowAlert("Something went wrong. Please try again.");
            }

            return response;
        }

        /// <summary>
        /// Shows an alert only when order history loads without errors and with an Orders list;
        /// otherwise it ends silently after the spinner.
        /// </summary>
        private async void HandleErrors()
        {
            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            OrderHistoryResponse response = await OrderService.Instance.GetOrderHistory(false);
            spinner.HideSpinner();

            if (response?.Orders != null && !response.HasErrors)
            {
                // Customers with past orders get the heads-up alert, those with none the
                // 30-days-free-delivery alert; in both, tapping the OK button switches to the
                // MyStore tab and any other choice leaves the page as is.
                if (response.Orders.Count > 0)
                {                    
                    string choice = await AlertHelper.ShowAlert(headsUp, headsUpDetail, headsUpOK).ClickedButtonTask;

                    if (choice == headsUpOK)
                    {
                        FormsHelper.SwitchToTab(BELLERIA.Data.GlobalTabSection.MyStore);
                    }
                }
                else
                {
                    string choice = await AlertHelper.ShowAlert(get30DaysDelivery, get30DaysDeliveryDetail, get30DaysDeliveryOK).ClickedButtonTask;

                    if (choice == get30DaysDeliveryOK)
                    {
                        FormsHelper.SwitchToTab(BELLERIA.Data.GlobalTabSection.MyStore);
                    }
                }
            }
        }
    }
}
