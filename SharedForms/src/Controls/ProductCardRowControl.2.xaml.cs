/*
 * Registers the bindable properties of a product card row, letting XAML bindings toggle parts of
 * the card and supply a replace command. None passes a change callback, so a new value is only
 * stored for bindings to read.
 */
using System.Windows.Input;

using Xamarin.Forms;

namespace SharedForms.Controls
{
    public partial class ProductCardRowControl : ContentView
    {
        /// <summary>
        /// TwoWay by default, so a value set on the control flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty IsAddToCartVisibleProperty =
        BindableProperty.Create("IsAddToCartVisible", typeof(bool), typeof(ProductCardRowControl), false, BindingMode.TwoWay, null);

        public static readonly BindableProperty IsReplaceVisibleProperty =
            BindableProperty.Create("IsReplaceVisible", typeof(bool), typeof(ProductCardRowControl), false, BindingMode.TwoWay, null);

        public static readonly BindableProperty ReplaceCommandProperty =
            BindableProperty.Create("ReplaceCommand", typeof(ICommand), typeof(ProductCardRowControl), null, BindingMode.TwoWay, null);

        public static readonly BindableProperty IsRatingVisibleProperty =
            BindableProperty.Create("IsRatingVisible", typeof(bool), typeof(ProductCardRowControl), false);

        public static readonly BindableProperty IsTotalPriceVisibleProperty =
            BindableProperty.Create("IsTotalPriceVisible", typeof(bool), typeof(ProductCardRowControl), false);

        /// <summary>
        /// Defaults to true, so the quantity control shows unless a binding turns it off.
        /// </summary>
        public static readonly BindableProperty IsQuantityControlVisibleProperty =
            BindableProperty.Create("IsQuantityControlVisible", typeof(bool), typeof(ProductCardRowControl), true);

        public static readonly BindableProperty DoNotApplyChangesProperty =
            BindableProperty.Create("DoNotApplyChanges", typeof(bool), typeof(ProductCardRowControl), false);

        /// <summary>
        /// Also true by default, and TwoWay unlike the rating and price flags.
        /// </summary>
        public static readonly BindableProperty IsCouponVisibleProperty =
        BindableProperty.Create("IsCouponVisible", typeof(bool), typeof(ProductCardRowControl), true, BindingMode.TwoWay, null);
    }
}
