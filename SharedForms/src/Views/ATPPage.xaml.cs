/*
 * Walks the shopper through each cart line that an order submission reported as unavailable, one
 * case at a time. HandleATPErrors matches the response's unavailable lines to cart lines and
 * builds ATPCase objects, and LoadCases shows the first. LoadCase fetches available replacements
 * and fills the header, radio choice and footer for that case. The continue command updates or
 * removes the cart line, adds any replacements given a quantity above zero, then loads the next
 * case or navigates back after the last one. The page is its own binding context, so its
 * properties raise change notification only when a value really changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using SharedForms.Controls;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class ATPPage : ContentPage
    {
        /// <summary>
        /// The commands are created before BindingContext is set, so the first binding pass finds
        /// them already assigned.
        /// </summary>
        public ATPPage()
        {
            InitializeComponent();
            KeepAvailableCommand = new Command(KeepAvailableTap);
            RemoveAllCommand = new Command(RemoveAllTap);
            ContinueCommand = new Command(SaveAndContinue);
            CancelCommand = new Command(ResetQuantities);
            CloseCommand = new Command(CloseATPPage);
            BindingContext = this;
        }

        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

        // properties
        private string _atpAvailabilityInfo;
        /// <summary>
        /// Every bindable property below follows one pattern: return early when the new value
        /// equals the old one, otherwise store it and notify, so the UI is not refreshed for no
        /// change.
        /// </summary>
        public string ATPAvailabilityInfo
        {
            get => _atpAvailabilityInfo;
            set
            {
                if (string.Equals(_atpAvailabilityInfo, value, StringComparison.Ordinal)) return;
                _atpAvailabilityInfo = value;
                OnPropertyChanged(nameof(ATPAvailabilityInfo));
            }
        }

        private string _atpActionInfo;
        public string ATPActionInfo
        {
            get => _atpActionInfo;
            set
            {
                if (string.Equals(_atpActionInfo, value, StringComparison.Ordinal)) return;
                _atpActionInfo = value;
                OnPropertyChanged(nameof(ATPActionInfo));
            }
        }

        /// <summary>
        /// ProductConfiguration and Price describe the cart line in trouble and are filled from the
        /// current case by UpdateHeaderView.
        /// </summary>
        private ProductConfiguration _atpProductConfiguration;
        public ProductConfiguration ProductConfiguration
        {
            get => _atpProductConfiguration;
            set
            {
                if (Equals(_atpProductConfiguration, value)) return;
                _atpProductConfiguration = value;
                OnPropertyChanged(nameof(ProductConfiguration));
            }
        }

        private double _atpPrice;
        public double Price
        {
            get => _atpPrice;
            set
            {
                if (_atpPrice == value) return;
                _atpPrice = value;
                OnPropertyChanged(nameof(Price));
            }
        }

        /// <summary>
        /// Holds one section headed "Try These Instead:" and is rebuilt on every LoadCase. A new
        /// list instance is assigned each time, and List does not override Equals, so the check
        /// fails and notification fires.
        /// </summary>
        private List<CartSection<LineItem>> _cartSections;
        public List<CartSection<LineItem>> CartSections
        {
            get => _cartSections;
            set
            {
                if (Equals(_cartSections, value)) return;
                _cartSections = value;
                OnPropertyChanged(nameof(CartSections));
            }
        }

        private List<LineItem> _replacementLineItems;
        public List<LineItem> ReplacementLineItems
        {
            get => _replacementLineItems;
            set
            {
                if (Equals(_replacementLineItems, value)) return;
                _replacementLineItems = value;
                OnPropertyChanged(nameof(ReplacementLineItems));
            }
        }

        /// <summary>
        /// Read by the tap handlers, SaveAndContinue and Continue, so LoadCases must run before any
        /// command is used.
        /// </summary>
        private ATPCase _currentAtpCase;
        public ATPCase CurrentAtpCase
        {
            get => _currentAtpCase;
            set
            {
                if (Equals(_currentAtpCase, value)) return;
                _currentAtpCase = value;
                OnPropertyChanged(nameof(CurrentAtpCase));
            }
        }

        /// <summary>
        /// True only for partial availability; an out-of-stock line offers no choice and is always
        /// removed.
        /// </summary>
        private bool _isRadiosVisible;
        public bool IsRadiosVisible
        {
            get => _isRadiosVisible;
            set
            {
                if (_isRadiosVisible == value) return;
                _isRadiosVisible = value;
                OnPropertyChanged(nameof(IsRadiosVisible));
            }
        }

        /// <summary>
        /// KeepAvailableRadio and RemoveAllRadio hold image file names and are always set as an
        /// on/off pair, which makes the two images behave as one radio group.
        /// </summary>
        private string _keepAvailableRadio;
        public string KeepAvailableRadio
        {
            get => _keepAvailableRadio;
            set
            {
                if (string.Equals(_keepAvailableRadio, value, StringComparison.Ordinal)) return;
                _keepAvailableRadio = value;
                OnPropertyChanged(nameof(KeepAvailableRadio));
            }
        }

        private string _removeAllRadio;
        public string RemoveAllRadio
        {
            get => _removeAllRadio;
            set
            {
                if (string.Equals(_removeAllRadio, value, StringComparison.Ordinal)) return;
                _removeAllRadio = value;
                OnPropertyChanged(nameof(RemoveAllRadio));
            }
        }

        private string _keepAvailableText;
        public string KeepAvailableText
        {
            get => _keepAvailableText;
            set
            {
                if (string.Equals(_keepAvailableText, value, StringComparison.Ordinal)) return;
                _keepAvailableText = value;
                OnPropertyChanged(nameof(KeepAvailableText));
            }
        }

        private string _removeAllText;
        public string RemoveAllText
        {
            get => _removeAllText;
            set
            {
                if (string.Equals(_removeAllText, value, StringComparison.Ordinal)) return;
                _removeAllText = value;
                OnPropertyChanged(nameof(RemoveAllText));
            }
        }

        private string _continueButtonText;
        public string ContinueButtonText
        {
            get => _continueButtonText;
            set
            {
                if (string.Equals(_continueButtonText, value, StringComparison.Ordinal)) return;
                _continueButtonText = value;
                OnPropertyChanged(nameof(ContinueButtonText));
            }
        }

        /// <summary>
        /// True when any replacement row has a quantity above zero; the cancel command then zeros
        /// them all again.
        /// </summary>
        private bool _isCancelButtonVisible;
        public bool IsCancelButtonVisible
        {
            get => _isCancelButtonVisible;
            set
            {
                if (_isCancelButtonVisible == value) return;
                _isCancelButtonVisible = value;
                OnPropertyChanged(nameof(IsCancelButtonVisible));
            }
        }

        private ICommand _keepAvailable;
        private ICommand _removeAll;
        private ICommand _continue;
        private ICommand _cancel;
        private ICommand _close;

        public ICommand KeepAvailableCommand
        {
            get => _keepAvailable;
            private set
            {
                if (Equals(_keepAvailable, value)) return;
                _keepAvailable = value;
                OnPropertyChanged(nameof(KeepAvailableCommand));
            }
        }

        public ICommand RemoveAllCommand
        {
            get => _removeAll;
            private set
            {
                if (Equals(_removeAll, value)) return;
                _removeAll = value;
                OnPropertyChanged(nameof(RemoveAllCommand));
            }
        }

        public ICommand ContinueCommand
        {
            get => _continue;
            private set
            {
                if (Equals(_continue, value)) return;
                _continue = value;
                OnPropertyChanged(nameof(ContinueCommand));
            }
        }

        public ICommand CancelCommand
        {
            get => _cancel;
            private set
            {
                if (Equals(_cancel, value)) return;
                _cancel = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }

        public ICommand CloseCommand
        {
            get => _close;
            private set
            {
                if (Equals(_close, value)) return;
                _close = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        /// <summary>
        /// Uses cartOverride when given, otherwise the cached cart detail. Returns false after
        /// showing the response alert when nothing can be resolved, and true once the first case is
        /// loaded. Example: the response lists cart lines A and B but the cart holds only A, so one
        /// case is built and the title reads "Item Alerts (1 of 1)".
        /// </summary>
        public async Task<bool> HandleATPErrors(SubmitOrderResponse response, CartDetail cartOverride = null)
        {
            var cart = cartOverride ?? await CartService.Instance.GetCartDetailCached();
            var atpItems = new List<ReplaceLineItem>();

            // Replaceable lines go first and non-replaceable lines after, and the cases keep that
            // order. Both lists must be non-null, because AddRange throws on null.
            atpItems.AddRange(response.UnavaialabilityData.Unavailability.ReplaceableLines);
            atpItems.AddRange(response.UnavaialabilityData.Unavailability.NonReplaceableLines);

            if (!atpItems.Any())
            {
                FdAlertHelper.ShowResponseAlert(response);
                return false;
            }
            
            var cartlineItems = cart.GetAllLineItems();
            // Each unavailable item is paired with the first cart line that has the same
            // CartLineId. Items with no matching line become null and are filtered out.
            var atpCases = atpItems.Select(atpItem =>
            {
                var cli = cartlineItems.FirstOrDefault(a => a.CartLineId == atpItem.CartLineId);
                if (cli == null)
                {
                    return null;
                }

                return new ATPCase(cli, atpItem);
            }).Where(t => t != null).ToList();

            if (!atpCases.Any())
            {
                FdAlertHelper.ShowResponseAlert(response);
                return false;
            }
            
            LoadCases(atpCases);

            return true;
        }

        /// <summary>
        /// First throws on an empty list, so callers must pass at least one case; HandleATPErrors
        /// checks for this before calling.
        /// </summary>
        public void LoadCases(List<ATPCase> atpCases)
        {
            ATPCases = atpCases;
            LoadCase(ATPCases.First());
        }

        /// <summary>
        /// ATPProduct is the current case's line item. ATPCases keeps the order that Continue steps
        /// through.
        /// </summary>
        LineItem ATPProduct;
        List<ATPCase> ATPCases;

        /// <summary>
        /// Because the method is async void, callers such as Continue cannot await it. The header,
        /// radios and footer change only after the recommended products have been fetched.
        /// </summary>
        private async void LoadCase(ATPCase atpCase)
        {
            CurrentAtpCase = atpCase;

            // Example: the third of five cases gives "Item Alerts (3 of 5)".
            Title = $"Item Alerts ({ATPCases.IndexOf(atpCase) + 1} of {ATPCases.Count()})";

            FormsHelper.SetToolbarTitle(Title);

            var rpl = await atpCase.ReplaceLineItem.RecommendedProductList();
            // Only available recommendations are kept. Each starts at quantity 0, so nothing is
            // added unless the shopper picks a quantity.
            rpl = rpl.FindAll(rpi => rpi.Available);
            atpCase.ReplacementRows = rpl.Select(rp => new ProductConfiguration(rp) { Quantity = 0 }).ToList();

            var replacementLineItems = new List<LineItem>();
            // Each LineItem wraps the same ProductConfiguration object as its replacement row.
            // Quantity edits in the list therefore reach the ReplacementRows that SaveAndContinue
            // reads, and ResetQuantities reaches them through ReplacementLineItems.
            foreach (var productConfiguration in atpCase.ReplacementRows)
            {
                replacementLineItems.Add(new LineItem { ProductConfiguration = productConfiguration });
            }
            ReplacementLineItems = replacementLineItems;
            
            var cartSections = new List<CartSection<LineItem>>();
            var cartSection = new CartSection<LineItem> { Heading = "Try These Instead:" };
            cartSection.AddRange(replacementLineItems);
            cartSections.Add(cartSection);
            CartSections = cartSections;
            
            // These calls come after ReplacementRows is assigned, because UpdateFooterButtons
            // reads it.
            UpdateHeaderView(atpCase);
            UpdateRadios(atpCase);
            UpdateFooterButtons(atpCase);
        }

        private void UpdateHeaderView(ATPCase atpCase)
        {
            if (atpCase.ATPErrorType == ATPErrorType.PartialAvailability)
            {
                // Example: an available quantity of 3 shows "Sorry, we only have 3 of those left."
                ATPAvailabilityInfo = $"Sorry, we only have {atpCase.AvailableQuantity} of those left.";
                ATPActionInfo = "You can keep some, or remove them all.";
            }
            else
            {
                ATPAvailabilityInfo = "Oops, we're out of that!";
                ATPActionInfo = "This item will be removed from your cart:";
            }

            ATPProduct = atpCase.CurrentLineItem;
            ProductConfiguration = ATPProduct.ProductConfiguration;
            Price = ATPProduct.Price;
        }

        /// <summary>
        /// Defaults the choice to keeping what is available. ResolvedQuantity is set for every case
        /// type, but SaveAndContinue reads it only for partial availability.
        /// </summary>
        private void UpdateRadios(ATPCase atpCase)
        {
            // this is not an error, this is for setup
            IsRadiosVisible = CurrentAtpCase.ATPErrorType == ATPErrorType.PartialAvailability;

            // only update text for not enough atp
            if (IsRadiosVisible)
            {
                KeepAvailableRadio = "RadioButtonOn.png";
                RemoveAllRadio = "RadioButtonOff.png";
                // With the "#" format, a quantity of zero prints as nothing rather than "0".
                KeepAvailableText = $"Keep {atpCase.AvailableQuantity:#} available";
                RemoveAllText = $"Remove all {atpCase.CurrentLineItem.ProductConfiguration.Quantity:#} items";
            }
            atpCase.ResolvedQuantity = atpCase.AvailableQuantity;
        }
        
        /// <summary>
        /// The base text depends on the error type. Once any replacement has a quantity above zero,
        /// "Add To Bag &amp; Continue" replaces it. This runs again on every quantity change and on
        /// reset.
        /// </summary>
        public void UpdateFooterButtons(ATPCase atpCase)
        {
            if (atpCase.ATPErrorType == ATPErrorType.PartialAvailability)
            {
                ContinueButtonText = "Reduce & Continue";
            }
            else
            {
                ContinueButtonText = "Remove & Continue";
            }

            IsCancelButtonVisible = atpCase.ReplacementRows.Any(rp => rp.Quantity > 0);
            if (IsCancelButtonVisible) ContinueButtonText = "Add To Bag & Continue";
        }

        void KeepAvailableTap()
        {
            KeepAvailableRadio = "RadioButtonOn.png";
            RemoveAllRadio = "RadioButtonOff.png";
            // Keeping the available amount resolves the line to AvailableQuantity. Remove-all
            // below resolves it to 0, which SaveAndContinue treats as removal.
            CurrentAtpCase.ResolvedQuantity = CurrentAtpCase.AvailableQuantity;
        }

        void RemoveAllTap()
        {
            KeepAvailableRadio = "RadioButtonOff.png";
            RemoveAllRadio = "RadioButtonOn.png";
            CurrentAtpCase.ResolvedQuantity = 0;
        }

        /// <summary>
        /// Resolves the current line first, then adds replacements, then advances. Each error alert
        /// is awaited until dismissed, and the flow goes on afterwards either way.
        /// </summary>
        public async void SaveAndContinue()
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            FdResponse response;

            // A partial line with a non-zero choice is updated to a clone at the resolved
            // quantity. Out-of-stock lines and the remove-all choice take the remove branch.
            if (CurrentAtpCase.ATPErrorType == ATPErrorType.PartialAvailability && CurrentAtpCase.ResolvedQuantity != 0)
            {
                response = await CartService.Instance.UpdateCart(CurrentAtpCase.CurrentLineItem.ProductConfiguration.Clone(CurrentAtpCase.ResolvedQuantity), CurrentAtpCase.CurrentLineItem.CartLineId);
                if (response.HasErrors)
                {
                    await FdAlertHelper.ShowResponseAlert(response).ClickedButtonTask;
                }
            }
            else
            {
                response = await CartService.Instance.Remove(CurrentAtpCase.CurrentLineItem.CartLineId);
                if (response.HasErrors)
                {
                    await FdAlertHelper.ShowResponseAlert(response).ClickedButtonTask;
                }
            }

            var addUs = CurrentAtpCase.ReplacementRows.Where(pc => pc.Quantity > 0).ToList();
            if (addUs.Any())
            {
                // The loop walks an array copy because addUs is changed inside it, and removing
                // from a List while enumerating that same list throws.
                foreach (var addMe in addUs.ToArray())
                {
                    // A replacement already in the cached cart has its quantity merged into the
                    // existing line instead of being added again. Example: 2 chosen plus 1 already
                    // in the cart updates that line to 3. The row's own quantity is overwritten
                    // with the sum.
                    var existingItem = CartService.Instance._cachedCartDetail.FindItem(addMe.Product.Id);

                    if (existingItem != null)
                    {
                        addMe.Quantity = addMe.Quantity + existingItem.ProductConfiguration.Quantity;
                        await CartService.Instance.UpdateCart(addMe, existingItem.CartLineId);
                        addUs.Remove(addMe);
                    }
                }

                // Only replacements not found in the cart remain here, and AddToCart is called
                // even if the loop removed all of them.
                response = await CartService.Instance.AddToCart(addUs);
                if (response.HasErrors)
                {
                    await FdAlertHelper.ShowResponseAlert(response).ClickedButtonTask;
                }
            }

            // The spinner is hidden before Continue, which may start loading the next case.
            spinner.HideSpinner();
            Continue();
        }

        /// <summary>
        /// Example: on case 2 of 3 this loads the item at index 2; on case 3 it closes the page.
        /// </summary>
        void Continue()
        {
            if (ATPCases.Last() == CurrentAtpCase)
            {
                CloseATPPage();
            }
            else
            {
                LoadCase(ATPCases.ElementAt(ATPCases.IndexOf(CurrentAtpCase) + 1));
            }
        }

        /// <summary>
        /// Closes the quantity editor and zeros every replacement through the shared
        /// configurations. Refreshing the footer then hides the cancel button and restores the base
        /// button text.
        /// </summary>
        public void ResetQuantities()
        {
            AddToCartControl.EditingControl?.HideAdditionalControls();
            ReplacementLineItems.ForEach(li => li.ProductConfiguration.Quantity = 0);
            UpdateFooterButtons(CurrentAtpCase);
        }

        void CloseATPPage()
        {
            FormsHelper.NavigateBack(true, false, true);
        }

        /// <summary>
        /// Recomputes the footer so cancel visibility and button text follow the replacement
        /// quantities.
        /// </summary>
        void OnQuantityChanged(object sender, EventArgs e)
        {
            UpdateFooterButtons(CurrentAtpCase);
        }

        /// <summary>
        /// Sets the analytics fields and reapplies the title, because LoadCase sets the toolbar
        /// title only when a case loads.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            AnalyticsTitle = null;
            AnalyticsChannel = "ATP Products";
            AnalyticsLocation = "ATP";

            FormsHelper.SetToolbarTitle(Title);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        
        /// <summary>
        /// The last vertical offset. The quantity editor closes only when the list moves by at
        /// least one unit, so scrolling from 10.2 to 10.8 leaves it open.
        /// </summary>
        double ScrollPosition;
        void ListView_Scrolled(object sender, ScrolledEventArgs e)
        {
            if (Math.Abs(ScrollPosition - e.ScrollY) >= 1) AddToCartControl.EditingControl?.HideAdditionalControls();
            ScrollPosition = e.ScrollY;
        }
    }

}
