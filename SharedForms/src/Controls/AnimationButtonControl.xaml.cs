/*
 * Shows a button whose images and count label reflect how many of the bound product sit in the
 * cart cached by CartService. The binding context may be a HomeProduct or a Product, and each
 * state refresh goes through SetStateAsync. A new binding context sets the button's command
 * parameter and refreshes at once, and each IsBusy change also refreshes. CountChanged has the
 * property-changed callback shape and does the same refresh. While busy, every indicator is
 * hidden; otherwise the green image alone marks an item not in the cart, and the orange image with
 * the count marks one that is.
 */
using BELLERIA.Data;
using SharedForms.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnimationButtonControl : ContentView
    {
        public AnimationButtonControl()
        {
            InitializeComponent();
        }


        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(
            "ClickCommand", typeof(System.Windows.Input.ICommand), typeof(AnimationButtonControl));
        public System.Windows.Input.ICommand ClickCommand
        {
            get => (System.Windows.Input.ICommand) GetValue(ClickCommandProperty);
            set
            {
                // Skips SetValue and the extra notification when the new command equals the
                // current one.
                if (Equals(ClickCommand, value))
                {
                    return;
                }
                SetValue(ClickCommandProperty, value);
                OnPropertyChanged("ClickCommand");
            }
        }


        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create("IsBusy",
            typeof(bool), typeof(AnimationButtonControl), false,
            propertyChanged: IsBusyChanged);

        /// <summary>
        /// Runs on each IsBusy change, after the new value is stored, so SetStateAsync reads the
        /// updated flag. HomeProduct is tested first; a context of neither type leaves the visuals
        /// unchanged.
        /// </summary>
        private static void IsBusyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as AnimationButtonControl;
            if (control.BindingContext is HomeProduct)
            {
                SetStateAsync(control, bindable.BindingContext as HomeProduct, null);
            }
            else if (control.BindingContext is Product)
            {
                SetStateAsync(control, null, bindable.BindingContext as Product);
            }
        }

        public bool IsBusy
        {
            get => (bool) GetValue(IsBusyProperty);
            set
            {
                if (IsBusy == value)
                {
                    return;
                }
                SetValue(IsBusyProperty, value);
                OnPropertyChanged("IsBusy");
            }
        }


        public static void CountChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as AnimationButtonControl;
            if (control.BindingContext is HomeProduct)
            {
                SetStateAsync(control, bindable.BindingContext as HomeProduct, null);
            }
            else if (control.BindingContext is Product)
            {
                SetStateAsync(control, null, bindable.BindingContext as Product);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var homeProduct = BindingContext as HomeProduct;
            if (homeProduct != null)
            {
                // The parameter hands the command both the bound item and this control as Sender.
                Button.CommandParameter = new AnimationButtonParams
                {
                    HomeProduct = homeProduct,
                    Sender = this
                };
                SetStateAsync(this, homeProduct, null);
            }
            else
            {
                var product = BindingContext as Product;
                if (product != null)
                {
                    Button.CommandParameter = new AnimationButtonParams
                    {
                        Product = product,
                        Sender = this
                    };
                    SetStateAsync(this, null, product);
                }
            }
        }

        /// <summary>
        /// Runs synchronously; the visual updates are queued to the main thread and apply after
        /// this returns.
        /// </summary>
        private static void SetStateAsync(AnimationButtonControl control, HomeProduct homeProduct, Product product)
        {
            int count;
            // Busy state wins over any cart count, and no cart lookup happens.
            if (control.IsBusy)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    control.CountLabel.IsVisible = control.GreenImage.IsVisible = control.OrangeImage.IsVisible = false;
                });
                return;
            }

            count = 0;
            var cartDetail = CartService.Instance._cachedCartDetail;
            if (cartDetail != null)
            {
                // A non-null product is looked up by ProdId; otherwise the homeProduct's ProductId
                // is used.
                var lineItem = product != null ? cartDetail.FindItem(product?.ProdId) : cartDetail.FindItem(homeProduct?.ProductId);
                if (lineItem != null && lineItem.ProductConfiguration != null)
                {
                    count = (int) (lineItem?.ProductConfiguration?.Quantity);
                }
            }

            // No cached cart, no matching line item or a quantity of zero all leave count at 0,
            // showing only the green image.
            if (count < 1)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    control.GreenImage.IsVisible = true;
                    control.OrangeImage.IsVisible = control.CountLabel.IsVisible = false;
                });

            }
            else
            {
                // For example, a line quantity of 3 hides the green image and shows the orange
                // image with the label "3".
                Device.BeginInvokeOnMainThread(() =>
                {
                    control.GreenImage.IsVisible = false;
                    control.OrangeImage.IsVisible = control.CountLabel.IsVisible = true;
                    control.CountLabel.Text = count.ToString();
                });
            }
        }
    }
}
