/*
 * Shows a header listing cart line items that cannot go with express delivery, visible only while
 * the express context is enabled and the list has items. The control is its own binding context,
 * so its XAML binds directly to the bindable properties below. Whenever a new item list is
 * assigned, a change callback recomputes visibility, the count message and the list height on the
 * main thread. Rows can be swiped, replaced through the cart service (which opens a replacement
 * popup), or express mode can be switched off. A shared field keeps only one swipe view open at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NonExpressCartHeaderView : ContentView
    {
        /// <summary>
        /// Plain backing field rather than a bindable property, so it raises only PropertyChanged
        /// and is set from code, not from bindings.
        /// </summary>
        private bool _isNonExpressViewVisible;
        /// <summary>
        /// The swipe view that most recently started swiping; SwipeView_SwipeStarted uses it to
        /// close the previous row.
        /// </summary>
        private SwipeView openSwipeView;

        /// <summary>
        /// NonExpressCartItemsChanged runs only when a different list is assigned; the setter's
        /// Equals check returns early for the same instance, so adding to the existing list in
        /// place does not refresh the header.
        /// </summary>
        public static readonly BindableProperty NonExpressCartItemsProperty = BindableProperty.Create("NonExpressCartItems",
            typeof(List<LineItem>), typeof(NonExpressCartHeaderView), null, BindingMode.TwoWay, null,
            NonExpressCartItemsChanged);

        public static readonly BindableProperty HasExpressCartItemsProperty = BindableProperty.Create("HasExpressCartItems",
            typeof(bool), typeof(NonExpressCartHeaderView), false, BindingMode.TwoWay);

        public static readonly BindableProperty TotalExpressCartItemsCountProperty = BindableProperty.Create("TotalExpressCartItemsCount",
            typeof(string), typeof(NonExpressCartHeaderView), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty ExpressCartSubtotalProperty = BindableProperty.Create("ExpressCartSubtotal",
            typeof(string), typeof(NonExpressCartHeaderView), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty DeleteNonExpressItemCommandProperty = BindableProperty.Create("DeleteNonExpressItemCommand",
            typeof(ICommand), typeof(NonExpressCartHeaderView), null, BindingMode.TwoWay);

        public static readonly BindableProperty ShowReplaceableLinkForCartItemsProperty = BindableProperty.Create("ShowReplaceableLinkForCartItems",
            typeof(bool), typeof(NonExpressCartHeaderView), false, BindingMode.TwoWay);

        public ICommand DeleteNonExpressItemCommand
        {
            get => (ICommand)GetValue(DeleteNonExpressItemCommandProperty);

            set
            {
                // Assigning the same command instance returns early, so no change notification is
                // raised.
                if (Equals(DeleteNonExpressItemCommand, value))
                    return;

                SetValue(DeleteNonExpressItemCommandProperty, value);
                OnPropertyChanged();
            }
        }


        public List<LineItem> NonExpressCartItems
        {
            get => (List<LineItem>)GetValue(NonExpressCartItemsProperty);

            set
            {
                if (Equals(NonExpressCartItems, value))
                    return;

                SetValue(NonExpressCartItemsProperty, value);
                OnPropertyChanged();
            }
        }

        public bool HasExpressCartItems
        {
            get => (bool)GetValue(HasExpressCartItemsProperty);

            set
            {
                if (HasExpressCartItems == value)
                    return;

                SetValue(HasExpressCartItemsProperty, value);
                OnPropertyChanged();
            }
        }

        public bool ShowReplaceableLinkForCartItems
        {
            get => (bool)GetValue(ShowReplaceableLinkForCartItemsProperty);

            set
            {
                if (ShowReplaceableLinkForCartItems == value)
                    return;

                SetValue(ShowReplaceableLinkForCartItemsProperty, value);
                OnPropertyChanged();
            }
        }

        public string TotalExpressCartItemsCount
        {
            get => (string)GetValue(TotalExpressCartItemsCountProperty);

            set
            {
                // Ordinal comparison, so values that differ only by case or culture rules still
                // count as a change.
                if (string.Equals(TotalExpressCartItemsCount, value, StringComparison.Ordinal))
                    return;

                SetValue(TotalExpressCartItemsCountProperty, value);
                OnPropertyChanged();
            }
        }

        public string ExpressCartSubtotal
        {
            get => (string)GetValue(ExpressCartSubtotalProperty);

            set
            {
                if (string.Equals(ExpressCartSubtotal, value, StringComparison.Ordinal))
                    return;

                SetValue(ExpressCartSubtotalProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsNonExpressViewVisible
        {
            get => _isNonExpressViewVisible;

            set
            {
                if (_isNonExpressViewVisible == value)
                    return;

                _isNonExpressViewVisible = value;
                OnPropertyChanged();
            }
        }

        public NonExpressCartHeaderView()
        {
            InitializeComponent();
            // Binding to itself lets the XAML resolve these properties; this assignment also
            // triggers OnBindingContextChanged.
            BindingContext = this;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Posted to the main thread; a null list gives false because the lifted comparison
            // null > 0 is false.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsNonExpressViewVisible = ExpressService.Instance.ExpressContextEnabled &&
                                            NonExpressCartItems?.Count > 0;
            });
        }

        private static void NonExpressCartItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var nonExpressCartItems = newValue as List<LineItem>;

            // A null list returns early, leaving the previous visibility, text and height
            // unchanged.
            if (nonExpressCartItems is null)
            {
                return;
            }

            var control = (NonExpressCartHeaderView)bindable;

            //UI change - request update in main thread
            Device.BeginInvokeOnMainThread(() =>
            {
                // Same condition as OnBindingContextChanged, evaluated when the queued action
                // runs.
                var show = ExpressService.Instance.ExpressContextEnabled &&
                           nonExpressCartItems?.Count > 0;

                if (show)
                {
                    control.IsNonExpressViewVisible = true;

                    var unavailableCount = nonExpressCartItems?.Count > 0 ? nonExpressCartItems?.Count : 0;

                    // Picks singular or plural wording, e.g. 1 gives "1 product is..." and 4 gives
                    // "4 products are...".
                    control.NotAvailableExpressText.Text = nonExpressCartItems?.Count > 1
                        ? $"{unavailableCount} products are not available for Express Delivery"
                        : $"{unavailableCount} product is not available for Express Delivery";

                    // Each row is allotted 130 units, capped at three rows: 2 items give 260,
                    // while 5 items give 390 and show the View More button.
                    control.NonExpressListView.HeightRequest = Convert
                        .ToDouble(nonExpressCartItems?.Count > 3 ? 390 : (nonExpressCartItems?.Count * 130));

                    control.ViewMoreButtonLayout.IsVisible = nonExpressCartItems?.Count > 3;
                }
                else
                {
                    control.IsNonExpressViewVisible = false;
                }
            });
        }

        private void ViewMoreClicked(object sender, EventArgs e)
        {
            //All the Vmodel updates are in main thread, so using MainThreadHelper instead of Device.BeginInvokeOnMainThread
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                // Expands to every row, e.g. 5 items give 650; a null list converts to 0. The
                // button is then hidden, and it reappears only when a new list is assigned.
                NonExpressListView.HeightRequest = Convert.ToDouble((NonExpressCartItems?.Count) * 130);
                ViewMoreButtonLayout.IsVisible = false;
            });
        }

        private async void ReplaceTapped(object sender, EventArgs e)
        {
            // The sender is expected to be the row's ImageButton, whose BindingContext is that
            // row's LineItem.
            var cartItem = sender as ImageButton;

            //Setting the button to disable until the API return response
            cartItem.IsEnabled = false;

            var lineItem = cartItem.BindingContext as LineItem;

            //Setting the spinner so the use cannot navigate anywhere until API return response
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var spinnerHidden = false;

            // Any exception, including a failure opening the popup, is swallowed here; the finally
            // block always re-enables the button.
            try
            {
                var response =
                   await CartService.Instance.ReplaceProduct(lineItem?.ProductConfiguration?.Product.Id, lineItem?.ProductConfiguration?.Product.CategoryId);

                //Hiding the spinner
                spinner?.HideSpinner();
                // Records that the spinner is down so the catch block does not hide it a second
                // time.
                spinnerHidden = true;

                // Clearing existing handlers first means ShowOverlay replays only this item's
                // replacements, not those of earlier taps.
                FormsHelper.ShowOverlay = null;

                FormsHelper.ShowOverlay += async () =>
                {
                    await Show(lineItem, response.Replacements);
                };

           
                // Opens the popup now as well; the ShowOverlay handler lets other code reopen it
                // later.
                await Show(lineItem,response.Replacements);
            }
            catch (Exception)
            {
                if (!spinnerHidden)
                    spinner?.HideSpinner();
            }
            finally
            {
                //Enabling the replace button
                cartItem.IsEnabled = true;
            }

        }
     

        /// <summary>
        /// Builds a fresh replacement overlay for the item and its suggestions and pushes it onto
        /// the popup navigation stack.
        /// </summary>
        private async Task Show(LineItem li, List<Replacement> liRepl)
        {
            var unavailableProductReplacementOverlay = new UnavailableProductReplacementOverlay();

            unavailableProductReplacementOverlay.UnavailableItem = li;

            unavailableProductReplacementOverlay.ProductReplacements = liRepl;

            await PopupNavigation.Instance.PushAsync(unavailableProductReplacementOverlay);
        }

        /// <summary>
        /// Only switches express off; this view's visibility is recomputed only when a new list is
        /// assigned or the binding context changes.
        /// </summary>
        private async void TurnOffExpressClicked(object sender, EventArgs e)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                await ExpressService.Instance.SetExpressContextEnabled(false);
            }
            finally
            {
                // Hidden in finally, so the spinner comes down even if the call throws.
                spinner.HideSpinner();
            }
        }

        void SwipeView_SwipeStarted(object sender, SwipeStartedEventArgs e)
        {
            var currentSwipeView = sender as SwipeView;

            // Starting a swipe on a different row closes the one left open; re-swiping the same
            // row leaves it alone.
            if (currentSwipeView != openSwipeView)
                openSwipeView?.Close();

            openSwipeView = currentSwipeView;
        }
    }
}
