/*
 * Lets a shopper add a line item to the cart and then raise, lower or remove its quantity with
 * count, plus, minus and trash buttons. The binding context is expected to be a LineItem; on each
 * context change the control keeps either that item's own ProductConfiguration or a clone of it.
 * Every button handler edits that working configuration, updates the count label, raises
 * QuantityChanged and, unless DoNotApplyChanges is set, passes the configuration to
 * ApplyChangesToCart. A static EditingControl field tracks the one control whose quantity buttons
 * are open, so opening another hides the previous one. After the cart service applies a change,
 * the refreshed line item is bound to the parent, or the old item's quantity is zeroed when the
 * item is no longer in the cart.
 */
using System;
using System.Linq;
using BELLERIA.Data;
using FFImageLoading.Forms;
using Xamarin.Forms;

/*
 /// <Description> Control for adding product to cart.
 /// <Output> User able to add item to cart. Able to change quantity, remove product.
 */

namespace SharedForms.Controls
{
    public partial class AddToCartControl : ContentView
    {
        /// <summary>
        /// Read only by OnTrashBtnClicked: when true, trash sets the quantity to zero and closes
        /// the buttons; when false, trash behaves like minus.
        /// </summary>
        public static readonly BindableProperty IsAddToCartVisibleProperty = BindableProperty.Create(nameof(IsAddToCartVisible), typeof(bool), typeof(AddToCartControl), false, BindingMode.OneWay);

        /// <summary>
        /// When true, edits go straight into the bound item's configuration and are reported only
        /// through QuantityChanged. It is read at binding-context time, so setting it after the
        /// context arrives does not switch between shared and cloned configuration.
        /// </summary>
        public static readonly BindableProperty DoNotApplyChangesProperty = BindableProperty.Create(nameof(DoNotApplyChanges), typeof(bool), typeof(AddToCartControl), default(bool), BindingMode.TwoWay);

        /// <summary>
        /// Raised after each quantity change and before the cart call starts; the sender is the
        /// tapped button or image.
        /// </summary>
        public event EventHandler QuantityChanged;

        /// <summary>
        /// Working configuration. It is null until a LineItem binding context arrives, and the
        /// trash, minus and plus handlers do nothing while it is null.
        /// </summary>
        private ProductConfiguration NewProductConfig;

        /// <summary>
        /// Static and shared by every instance: the control whose count, plus and minus buttons are
        /// showing, or null.
        /// </summary>
        public static AddToCartControl EditingControl;

        /// <summary>
        /// Runs after the cart refresh with the line item found for the configuration Id, or with
        /// null if none is found.
        /// </summary>
        private Action<LineItem> ChangesAppliedToCart;

        public bool IsAddToCartVisible
        {
            get { return (bool)GetValue(IsAddToCartVisibleProperty); }
            set
            {
                // Returning early when the value is unchanged means OnPropertyChanged fires only
                // for real changes.
                if (IsAddToCartVisible == value) return;
                SetValue(IsAddToCartVisibleProperty, value);
                OnPropertyChanged(nameof(IsAddToCartVisible));
            }
        }

        public bool DoNotApplyChanges
        {
            get { return (bool)GetValue(DoNotApplyChangesProperty); }
            set
            {
                if (DoNotApplyChanges == value) return;
                SetValue(DoNotApplyChangesProperty, value);
                OnPropertyChanged(nameof(DoNotApplyChanges));
            }
        }

        public AddToCartControl()
        {
            InitializeComponent();
            // Uses the parent's binding context, not this control's, so the row holding the
            // control is the one that gets updated.
            ChangesAppliedToCart = (newItem) => {
                var item = Parent.BindingContext as LineItem;
                if (item != null)
                {
                    if(newItem != null)
                    {
                        // Replaces the parent's item with the refreshed cart line.
                        Parent.BindingContext = newItem;
                    } else {
                        // The item is no longer in the refreshed cart, so the bound item is shown
                        // with zero quantity.
                        item.ProductConfiguration.Quantity = 0;
                    }
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var item = BindingContext as LineItem;
            if (item != null)
            {
                // Sharing the item's own configuration means edits change the bound item at once.
                // A clone keeps it untouched until the cart reply comes back.
                if (DoNotApplyChanges) NewProductConfig = item.ProductConfiguration;
                else NewProductConfig = item.ProductConfiguration.Clone();
            }
        }

        public void HideAdditionalControls()
        {
            // Hides all four quantity elements in one chained assignment. No other element's
            // visibility is changed here.
            TrashButton.IsVisible = MinusButton.IsVisible = CountLabel.IsVisible = PlusButton.IsVisible = false;
        }

        private void SetMinusButton(ProductConfiguration productConfiguration)
        {
            // At or below the product minimum, another step down removes the item, so trash
            // replaces minus. For example, with minimum 2 and quantity 2, trash shows.
            TrashButton.IsVisible = productConfiguration.Quantity <= productConfiguration.CachedProduct.QuantityMinimumOrDefault;
            MinusButton.IsVisible = !TrashButton.IsVisible;
        }

        void OnCountBtnClicked(object sender, EventArgs e)
        {
            // The count button toggles: if the buttons are open, it closes them and clears the
            // shared editing reference.
            if (CountLabel.IsVisible)
            {
                HideAdditionalControls();
                EditingControl = null;
            }
            else
            {
                var button = sender as Button;
                if (button != null && button.BindingContext is LineItem)
                {
                    var item = button.BindingContext as LineItem;
                    // Compared by reference, so only a different item's open controls are closed
                    // first.
                    if (EditingControl?.BindingContext != item)
                    {
                        EditingControl?.HideAdditionalControls();
                    }
                    // Shows the bound item's quantity rather than the working configuration's,
                    // cast to int.
                    CountLabel.Text = ((int)item.ProductConfiguration.Quantity).ToString();
                    CountLabel.IsVisible = PlusButton.IsVisible = true;
                    SetMinusButton(item.ProductConfiguration);
                    EditingControl = this;
                }
            }
        }

        void OnAddToCartBtnClicked(object sender, EventArgs e)
        {
            var button = sender as ImageButton;
            if (button != null && button.BindingContext is LineItem)
            {
                var item = button.BindingContext as LineItem;
                if (EditingControl?.BindingContext != item)
                {
                    EditingControl?.HideAdditionalControls();
                }

                // Adding always starts at the product minimum, whatever the quantity was before.
                // The working configuration is not null-checked here.
                NewProductConfig.Quantity = NewProductConfig.CachedProduct.QuantityMinimumOrDefault;
                CountLabel.Text = ((int)NewProductConfig.Quantity).ToString();
                CountLabel.IsVisible = PlusButton.IsVisible = true;
                SetMinusButton(NewProductConfig);
                EditingControl = this;
                QuantityChanged?.Invoke(sender, e);
                if (!DoNotApplyChanges) ApplyChangesToCart(NewProductConfig, item);
            }
        }

        void OnTrashBtnClicked(object sender, EventArgs e)
        {
            var cachedImage = sender as CachedImage;
            if (cachedImage != null && cachedImage.BindingContext is LineItem && NewProductConfig != null)
            {
                var item = cachedImage.BindingContext as LineItem;
                // With the add button visible, trash removes the item outright.
                if (IsAddToCartVisible)
                {
                    NewProductConfig.Quantity = 0;
                    QuantityChanged?.Invoke(sender, e);
                    HideAdditionalControls();
                    EditingControl = null;
                    if (!DoNotApplyChanges) ApplyChangesToCart(NewProductConfig, item);
                }
                else
                {
                    // Otherwise minus handles it; at the minimum, minus subtracts the whole
                    // minimum and also reaches zero.
                    OnMinusBtnClicked(sender, e);
                }
            }

        }

        void OnMinusBtnClicked(object sender, EventArgs e)
        {
            var cachedImage = sender as CachedImage;
            if (cachedImage != null && cachedImage.BindingContext is LineItem  && NewProductConfig != null)
            {
                var item = cachedImage.BindingContext as LineItem;
                // Zero is the floor: no change, no event and no cart call.
                if (NewProductConfig.Quantity == 0) return;
                // At exactly the minimum, the whole minimum is removed; otherwise one increment is
                // removed. With minimum 2 and increment 1, quantity 4 becomes 3, and quantity 2
                // becomes 0.
                NewProductConfig.Quantity -= (NewProductConfig.Quantity == NewProductConfig.CachedProduct.QuantityMinimumOrDefault) ? NewProductConfig.CachedProduct.QuantityMinimumOrDefault : NewProductConfig.CachedProduct.QuantityIncrementOrDefault;
                CountLabel.Text = ((int)NewProductConfig.Quantity).ToString();
                SetMinusButton(NewProductConfig);
                QuantityChanged?.Invoke(sender, e);
                if (!DoNotApplyChanges) ApplyChangesToCart(NewProductConfig, item);
            }
        }

        void OnPlusBtnClicked(object sender, EventArgs e)
        {
            var cachedImage = sender as CachedImage;
            if (cachedImage != null && cachedImage.BindingContext is LineItem && NewProductConfig != null)
            {
                var item = cachedImage.BindingContext as LineItem;
                // An add that would take the quantity past the maximum is blocked.
                if (NewProductConfig.Quantity + NewProductConfig.CachedProduct.QuantityIncrementOrDefault > NewProductConfig.CachedProduct.QuantityMaximumOrDefault)
                {
                    // The quantity stays unchanged and no event is raised. For example, quantity
                    // 9, increment 2 and maximum 10 gives 11, which is more than 10.
                    Talvador.Core.AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " + NewProductConfig.CachedProduct.QuantityMaximumOrDefault.ToString() + " per order.");
                }
                else
                {
                    // Starting from 0 with minimum 3 and increment 1, this gives 1, and the next
                    // step raises it to 3.
                    NewProductConfig.Quantity += NewProductConfig.CachedProduct.QuantityIncrementOrDefault;
                    // Raised to the minimum before the label and the trash/minus choice are set,
                    // so they show the quantity that goes to the cart.
                    if (NewProductConfig.Quantity < NewProductConfig.CachedProduct.QuantityMinimumOrDefault) NewProductConfig.Quantity = NewProductConfig.CachedProduct.QuantityMinimumOrDefault;
                    CountLabel.Text = ((int)NewProductConfig.Quantity).ToString();
                    SetMinusButton(NewProductConfig);
                    QuantityChanged?.Invoke(sender, e);
                    if (!DoNotApplyChanges) ApplyChangesToCart(NewProductConfig, item);
                }
            }
        }

        /// <summary>
        /// Runs as async void, so the handlers continue without waiting. Every caller passes the
        /// working configuration, so productConfig and NewProductConfig are the same object.
        /// </summary>
        async void ApplyChangesToCart(ProductConfiguration productConfig, LineItem item)
        {
            var productDetail = await productConfig.CachedProduct.GetDetail();
            var isConfig = await productConfig.IsConfigurableProduct();

            var warningMsg = getWarningMsg(productDetail);
            var hasDeliveryNote = !String.IsNullOrEmpty(warningMsg);

            // Because && binds tighter than ||, this opens the product page when the detail exists
            // and the product is either configurable or has any warning text. A null detail always
            // falls through to the cart update.
            if (productDetail != null && isConfig || productDetail != null && hasDeliveryNote)
            {
                // The overlay's open state is read before the product page is shown and passed to
                // it, then the overlay is dismissed.
                var keepQuickAdd = Views.UnavailableProductReplacementOverlay.IsOverlayOpen;
                Interfaces.FormsHelperMethods.FormsHelper.ShowPDP(productConfig.CachedProduct, 0, keepQuickAdd, item);
                // dismiss QuickAdd overlay if the product detail has warning messages asking the interaction from customer
                Views.UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                return;
            }

            // Decides whether the change needs confirmation in an overlay before it is sent to the
            // cart.
            var shouldShowAddToOrderModal = await Views.ModifyAddToOrderOverlay.ShouldShow();

            if(shouldShowAddToOrderModal) {
                var addToOrderOverlay = new Views.ModifyAddToOrderOverlay(NewProductConfig);
                // Runs when the user answers; a false answer leaves the cart untouched, while the
                // local quantity and label keep the edited value.
                addToOrderOverlay.UpdateCart += async (shouldUpdateCart) => {
                    if(shouldUpdateCart) {
                        await CartService.Instance.ApplyChangesToCart(NewProductConfig, null, null, ShowAddedToCartAlert);
                        // A forced refresh, so FindItem searches the cart as it is after the
                        // change.
                        await CartService.Instance.GetCartDetailCached(true);
                        // Looked up by configuration Id; a null result makes ChangesAppliedToCart
                        // zero the bound item's quantity.
                        var newLineItem = CartService.Instance._cachedCartDetail.FindItem(NewProductConfig.Id);
                        ChangesAppliedToCart?.Invoke(newLineItem);
                    }
                };
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(addToOrderOverlay);
            } else {

                // The same apply, refresh and lookup steps as the confirmed path, run without
                // asking.
                await CartService.Instance.ApplyChangesToCart(NewProductConfig, null, null, ShowAddedToCartAlert);
                await CartService.Instance.GetCartDetailCached(true);
                var newLineItem = CartService.Instance._cachedCartDetail.FindItem(NewProductConfig.Id);
                ChangesAppliedToCart?.Invoke(newLineItem);
            }

        }

        /// <summary>
        /// Passed to CartService as the callback that shows the added-to-cart message.
        /// </summary>
        void ShowAddedToCartAlert(string text)
        {
            Interfaces.FormsHelperMethods.FormsHelper.ShowAddedToCartAlert(text);
        }

        private string getWarningMsg(ProductDetail detail)
        {
            // The result stays empty when the detail is null or none of the four message types is
            // present, which ApplyChangesToCart treats as no warning.
            var displayWarning = "";

            // The first message of each type is appended in a fixed order: platter cutoff,
            // delivery note, day of week, earliest availability.
            if (detail != null)
            {
                // get the warning message of platter
                var productWarningMessage = detail.ProductWarningMessages?.Find(wm => wm.Type == "PLATTER_CUTOFF_NOTICE")?.Description;

                if (!String.IsNullOrEmpty(productWarningMessage))
                {
                    displayWarning += productWarningMessage;
                }

                // get the delivery window specific warning message
                productWarningMessage = detail.ProductWarningMessages?.Find(wm => wm.Type == "DELIVERY_NOTE")?.Description;

                if (!String.IsNullOrEmpty(productWarningMessage))
                {
                    // A newline goes only between messages, never first. For example, a delivery
                    // note "A" and an earliest-availability notice "B" give "A\nB".
                    if (!String.IsNullOrEmpty(displayWarning))
                    {
                        displayWarning += "\n";
                    }

                    displayWarning += productWarningMessage;
                }

                // get warning message for day-of-the-week
                productWarningMessage = detail.ProductWarningMessages?.Find(wm => wm.Type == "DAY_OF_THE_WEEK_NOTICE")?.Description;

                if (!String.IsNullOrEmpty(productWarningMessage))
                {
                    if (!String.IsNullOrEmpty(displayWarning))
                    {
                        displayWarning += "\n";
                    }

                    displayWarning += productWarningMessage;
                }

                // get earliest availability warning
                productWarningMessage = detail.ProductWarningMessages?.Find(wm => wm.Type == "EARLIEST_AVAILABILITY_NOTICE")?.Description;

                if (!String.IsNullOrEmpty(productWarningMessage))
                {
                    if (!String.IsNullOrEmpty(displayWarning))
                    {
                        displayWarning += "\n";
                    }

                    displayWarning += productWarningMessage;
                }
            }

            // Any non-empty result sends the product to its detail page instead of straight to the
            // cart.
            return displayWarning;
        }
    }
}
