/*
 * A cart line's quantity editor: tapping the count button opens the count label, the plus button
 * and either the minus or the trash button, and tapping again closes them. Plus and minus change a
 * cloned ProductConfiguration and pass each result to FormsHelper.UpdateCartItem with the bound
 * LineItem. The static EditingControl, shared by every instance, records whose editor is open, so
 * opening one closes another that belongs to a different line item.
 */
using System;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartItemQuantityButtonControl : ContentView
    {
        public static readonly BindableProperty IsAddToCartVisibleProperty =
            BindableProperty.Create(
                nameof(IsAddToCartVisible),
                typeof(bool),
                typeof(CartItemQuantityButtonControl),
                false,
                BindingMode.OneWay);

        public bool IsAddToCartVisible
        {
            get => (bool) GetValue(IsAddToCartVisibleProperty);
            set
            {
                // Returns early on an unchanged value so no redundant property-changed notice is
                // raised.
                if (IsAddToCartVisible == value) return;

                SetValue(IsAddToCartVisibleProperty, value);
                OnPropertyChanged(nameof(IsAddToCartVisible));
            }
        }

        private ProductConfiguration NewProductConfig;
        /// <summary>
        /// Shared by all instances; it holds the control whose editor was opened last, or null
        /// after that editor is closed through its own count button.
        /// </summary>
        public static CartItemQuantityButtonControl EditingControl;

        public CartItemQuantityButtonControl()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is LineItem item)
            {
                // Edits go to a clone rather than to item.ProductConfiguration, and the clone is
                // replaced whenever the binding context changes.
                NewProductConfig = item.ProductConfiguration.Clone();
                SetAddToCartButton(item);
            }
        }

        private void OnCountBtnClicked(object sender, EventArgs e)
        {
            // The count label's visibility serves as the open or closed flag for this control's
            // editor.
            if (CountLabel.IsVisible)
            {
                HideAdditionalControls();
                EditingControl = null;
            }
            else
            {
                if (sender is Button item && item.BindingContext is LineItem lineItem)
                {
                    // A previous control bound to the same line item is left open; any other is
                    // closed before this one opens.
                    if (!ReferenceEquals(EditingControl?.BindingContext, lineItem))
                        EditingControl?.HideAdditionalControls();

                    CountLabel.IsVisible = PlusButton.IsVisible = true;
                    // Uses the bound item's configuration, not the clone, to choose between trash
                    // and minus.
                    SetMinusButton(lineItem.ProductConfiguration);
                    EditingControl = this;
                }
            }
        }

        public void HideAdditionalControls()
        {
            TrashButton.IsVisible =
                MinusButton.IsVisible =
                    CountLabel.IsVisible =
                        PlusButton.IsVisible = false;
        }

        private void UpdateControlsVisibility()
        {
            if (EditingControl?.BindingContext is BELLERIA.Data.LineItem lineItem)
            {
                if (lineItem.ProductConfiguration.Quantity == Convert.ToDecimal(EditingControl?.CountLabel?.Text))
                    EditingControl?.HideAdditionalControls();
            }
        }

        private void SetAddToCartButton(LineItem item)
        {
            // Set only when the binding context changes; the image needs both the flag and a
            // quantity of zero.
            AddToCartGreenImage.IsVisible = IsAddToCartVisible && item.ProductConfiguration.Quantity == 0;
        }

        private void SetMinusButton(ProductConfiguration productConfiguration)
        {
            // At or below the minimum, the next minus removes the whole minimum, so trash is shown
            // instead. Example: minimum 5, quantity 5 shows trash; quantity 6 shows minus.
            TrashButton.IsVisible = productConfiguration.Quantity <= productConfiguration.CachedProduct.QuantityMinimumOrDefault;
            MinusButton.IsVisible = !TrashButton.IsVisible;
        }

        private void OnMinusBtnClicked(object sender, EventArgs e)
        {
            if (sender is ImageButton imgBtn && imgBtn.BindingContext is LineItem item && NewProductConfig != null)
            {
                // At zero nothing is subtracted, so the quantity never goes negative here.
                if (NewProductConfig.Quantity == 0) return;

                // At the minimum the whole minimum is removed, otherwise one increment. Example:
                // minimum 5, increment 1: quantity 5 becomes 0, quantity 7 becomes 6.
                NewProductConfig.Quantity -= (NewProductConfig.Quantity == NewProductConfig.CachedProduct.QuantityMinimumOrDefault
                    ? NewProductConfig.CachedProduct.QuantityMinimumOrDefault
                    : NewProductConfig.CachedProduct.QuantityIncrementOrDefault);
                // The int cast drops any fraction, so 2.5 would show as 2.
                CountLabel.Text = ((int) NewProductConfig.Quantity).ToString();

                SetMinusButton(NewProductConfig);
                FormsHelper.UpdateCartItem(NewProductConfig, item);
            }
        }

        private void OnPlusBtnClicked(object sender, EventArgs e)
        {
            if (sender is ImageButton imgBtn && imgBtn.BindingContext is LineItem item && NewProductConfig != null)
            {
                // An add that would take the quantity past the maximum is blocked; each change is
                // sent to the cart only after it passes this check.
                if (NewProductConfig.Quantity + NewProductConfig.CachedProduct.QuantityIncrementOrDefault > NewProductConfig.CachedProduct.QuantityMaximumOrDefault)
                {
                    Talvador.Core.AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " +
                        NewProductConfig.CachedProduct.QuantityMaximumOrDefault +
                        " per order.");
                }
                else
                {
                    NewProductConfig.Quantity += NewProductConfig.CachedProduct.QuantityIncrementOrDefault;
                    // Raises a first add up to the minimum. Example: quantity 0, increment 1,
                    // minimum 5 gives 1, then 5.
                    if (NewProductConfig.Quantity < NewProductConfig.CachedProduct.QuantityMinimumOrDefault)
                        NewProductConfig.Quantity = NewProductConfig.CachedProduct.QuantityMinimumOrDefault;

                    CountLabel.Text = ((int) NewProductConfig.Quantity).ToString();

                    SetMinusButton(NewProductConfig);
                    FormsHelper.UpdateCartItem(NewProductConfig, item);
                }
            }
        }
    }
}
