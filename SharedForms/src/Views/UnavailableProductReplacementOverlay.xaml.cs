/*
 * Shows an Rg popup listing replacement products for an unavailable cart line item. On appearing,
 * it sets a static open flag, tells FormsHelper a popup is open, fills the analytics fields, and
 * turns ProductReplacements into the HomeProducts list for binding. The page is its own
 * BindingContext, and its commands close the popup, remove the unavailable line from the cart, or
 * pass add-to-cart taps to FormsHelper. Each instance adds itself to the static DismissOverlay
 * delegate when constructed, so other code can close it, and removes itself when it disappears.
 */
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using Talvador.Core;


namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnavailableProductReplacementOverlay : PopupPage
    {
        #region Member Data
        /// <summary>
        /// Static, so other code can check whether an instance is showing; set true in OnAppearing
        /// and false in OnDisappearing and CloseOverlay.
        /// </summary>
        public static bool IsOverlayOpen = false;

        /// <summary>
        /// Public fields, overwritten on every appearance in OnAppearing.
        /// </summary>
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

        ICommand _closeCommand;
        ICommand _doneCommand;
        ICommand _cartClickCommand;

        /// <summary>
        /// Each setter in this region skips OnPropertyChanged when the new value Equals the old
        /// one; for the List properties that is reference equality, so changing a list in place
        /// raises no notification.
        /// </summary>
        public ICommand CloseCommand
        {
            get { return _closeCommand; }
            set
            {
                if (Equals(_closeCommand, value))
                    return;

                _closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }
        public ICommand DoneCommand
        {
            get { return _doneCommand; }
            set
            {
                if (Equals(_doneCommand, value))
                    return;

                _doneCommand = value;
                OnPropertyChanged(nameof(DoneCommand));
            }
        }
        public ICommand CartClickCommand
        {
            get { return _cartClickCommand; }
            set
            {
                if (Equals(_cartClickCommand, value))
                    return;

                _cartClickCommand = value;
                OnPropertyChanged(nameof(CartClickCommand));
            }
        }


        LineItem _unavailableItem;
        public LineItem UnavailableItem
        {
            get { return _unavailableItem; }
            set
            {
                if (Equals(_unavailableItem, value))
                    return;

                _unavailableItem = value;
                OnPropertyChanged(nameof(UnavailableItem));
            }
        }
        List<Replacement> _productReplacements;
        public List<Replacement> ProductReplacements
        {
            get { return _productReplacements; }
            set
            {
                if (Equals(_productReplacements, value))
                    return;

                _productReplacements = value;
                OnPropertyChanged(nameof(ProductReplacements));
            }
        }

        List<HomeProduct> _homeProducts;
        public List<HomeProduct> HomeProducts
        {
            get { return _homeProducts; }
            set
            {
                if (Equals(_homeProducts, value))
                    return;

                _homeProducts = value;
                OnPropertyChanged(nameof(HomeProducts));
            }
        }

        /// <summary>
        /// Multicast static delegate: invoking it runs CloseOverlay on every subscribed instance.
        /// </summary>
        public static Action DismissOverlay;
        #endregion


        #region Constructor
        public UnavailableProductReplacementOverlay()
        {
            InitializeComponent();

            CloseCommand = new Command(CloseOverlay);
            DoneCommand = new Command(DoneTapped);
            // Typed command, so the XAML binding has to supply an AnimationButtonParams as the
            // CommandParameter.
            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);

            // Undone in OnDisappearing; without that, the static delegate would keep a reference
            // to this page and call CloseOverlay on it later.
            DismissOverlay += CloseOverlay;

            BindingContext = this;

        }


        #endregion

        #region Lifecycle
        protected override void OnDisappearing()
        {
            IsOverlayOpen = false;
            FormsHelper.MarkRgPopupOpen(false);

            // Pairs with the subscription in the constructor, so a later DismissOverlay call
            // reaches only pages that have not disappeared.
            DismissOverlay -= CloseOverlay;

            base.OnDisappearing();
        }

        async void CloseOverlay()
        {
            IsOverlayOpen = false;
            await PopupNavigation.Instance.PopAsync(true);
        }

        /// <summary>
        /// The popup is popped before the cart removal starts, so the spinner shows over the page
        /// underneath. An exception from Remove is caught here, and the spinner is hidden in every
        /// case.
        /// </summary>
        async void DoneTapped()
        {
            await PopupNavigation.Instance.PopAsync(true);
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                // UnavailableItem must be set before Done is tapped; its CartLineId selects the
                // cart line to remove.
                await CartService.Instance.Remove(UnavailableItem.CartLineId);
            }
            catch (Exception)
            {
            }
            finally
            {
                spinner?.HideSpinner();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsOverlayOpen = true;
            AnalyticsTitle = null;
            AnalyticsChannel = "Replacment Products";
            AnalyticsLocation = "Product Replacement Overlay";
            FormsHelper.MarkRgPopupOpen(true);

            // Reads ProductReplacements, so the caller must set it before the popup appears.
            LoadReplacementProducts();
        }
        async void LoadReplacementProducts()
        {
            var productList = new List<HomeProduct>();
            // Keeps the original order; for example, three Replacement entries give a three-item
            // HomeProducts list, with each entry's ProductData in the same position.
            foreach (var pdata in ProductReplacements)
            {
               productList.Add(pdata.ProductData);
            }
            // Assigning a new list, instead of filling the old one, is what lets the setter raise
            // the change notification.
            HomeProducts = productList;
        }

        void AddToCartClick(AnimationButtonParams buttonParams)
        {
            // Hands the tap straight to FormsHelper; no state on this page changes.
            FormsHelper.AddToCart(buttonParams);
        }

        #endregion

    }
}
