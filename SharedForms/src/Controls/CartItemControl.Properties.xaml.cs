/*
 * registers two bindable true/false flags on the cart item card, both false until set by a binding
 * or code; only the replace flag hooks a handler, OnReplaceVisibilityChanged, which runs when its
 * value changes.
 */
using Xamarin.Forms;
using Talvador.Core;
using FT = FFImageLoading.Transformations;
using FFImageLoading.Forms;
using BELLERIA.Data;

namespace SharedForms.Controls {
    /// <summary>
    /// the card that shows a product in the cart
    /// </summary>
    public partial class CartItemControl : ContentView {
        /// <summary>
        /// has no change callback, so setting it triggers no code on this control itself.
        /// </summary>
        public static readonly BindableProperty IsAddToCartVisibleProperty =
            BindableProperty.Create(
                propertyName: "IsAddToCartVisible",
                returnType: typeof(bool),
                declaringType: typeof(CartItemControl), defaultValue: false);

        /// <summary>
        /// the handler runs only when the value actually changes, so leaving the default false
        /// never invokes it.
        /// </summary>
        public static readonly BindableProperty IsReplaceVisibleProperty =
            BindableProperty.Create(
                propertyName: "IsReplaceVisible",
                returnType: typeof(bool),
                declaringType: typeof(CartItemControl),
                defaultValue: false,
                propertyChanged: OnReplaceVisibilityChanged);


    }
}
