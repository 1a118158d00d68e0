/*
 * Lists delivery pass plans in a RecyclerView, one card per DeliveryPassProduct with its title,
 * monthly and total price. A card's sign-up button, when the logged-in account may buy a pass,
 * adds the product to the cart, reviews the order, then either opens CheckoutActivity or shows an
 * "added to order" overlay depending on fromGetFreeDelivery. Ineligible accounts instead get an
 * active or expired pass alert chosen from order history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static Talvador.Core.AlertHelper;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace EvdeRio
{
    public class DPPlansAdapter : RecyclerView.Adapter
    {
        AppCompatActivity context;
        List<DeliveryPassProduct> dpProducts;
        bool fromGetFreeDelivery;
        /// <summary>
        /// fromGetFreeDelivery decides both the cart type on sign-up and whether checkout opens or
        /// the overlay is shown.
        /// </summary>
        public DPPlansAdapter(AppCompatActivity context, List<DeliveryPassProduct> dpProducts, bool fromGetFreeDelivery = false)
        {

            this.context = context;
            this.dpProducts = dpProducts;
            this.fromGetFreeDelivery = fromGetFreeDelivery;
        }

        /// <summary>
        /// The list is read directly, so changes to it appear only after the adapter is notified.
        /// </summary>
        public override int ItemCount => dpProducts.Count;

        /// <summary>
        /// Ids are positions, so they change whenever items are inserted or removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated without a parent, so the card root's layout_ attributes are not applied by
            // the RecyclerView.
            var view = context.LayoutInflater.Inflate(Resource.Layout.Myplan_Review_Plans_Layout, null);

            DPProductViewHolder viewHolder = new DPProductViewHolder(view, null);
            view.Tag = viewHolder;

            // Wired once per holder; the handler reads the holder's dpProductId at click time, so
            // a recycled card signs up for whichever plan was bound last.
            viewHolder.Signup.Click += (sender, e) => OnSignupClick(viewHolder);
            return viewHolder;
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var cardHolder = (holder as DPProductViewHolder);
            var dpProduct = dpProducts[position];

            cardHolder.dpProductId = dpProduct.Product.ProductId;
            cardHolder.MembershipTerm.Text = dpProduct.Title;
            // Monthly price keeps currency decimals and the total is rounded to whole units, e.g.
            // 8.99 and 99.99 show as "$8.99/month" and "$100" under en-US.
            cardHolder.CostPerMonth.Text = string.Format("{0:C}/month", dpProduct.PricePerMonth);
            cardHolder.PlanCost.Text = string.Format("{0:C0}", dpProduct.TotalPrice);
        }

        /// <summary>
        /// Async void; a failed or null add-to-cart skips the review and navigation, but the
        /// spinner is still hidden.
        /// </summary>
        public async void OnSignupClick(DPProductViewHolder holder)
        {
            FdResponse result = null;
            if (AccountService.Instance.CurrentLoginResponse.PurchaseDlvPassEligible)
            {
                ProgressHelperAndroid.ProgressSpinner.Visibility = ViewStates.Visible;
                // Delivery-pass cart only for direct sign-up; AddDPToCart and ReviewOrderDetail
                // read this flag, and CheckoutActivity.OnDestroy resets it.
                CartService.Instance.IsDeliveryPassCart = !fromGetFreeDelivery;
                var currentDpProduct = ProductService.Instance.GetProductById(holder.dpProductId);
                result = await AddDPToCart(currentDpProduct);
                if (result != null && !result.HasErrors)
                {
                    await CheckoutService.Instance.ReviewOrderDetail(CartService.Instance.IsDeliveryPassCart);
                    if (!fromGetFreeDelivery)
                    {
                        Intent checkoutIntent = new Intent(context, typeof(CheckoutActivity));
                        // The result returns to the hosting activity under START_CHECKOUTACTIVITY.
                        context.StartActivityForResult(checkoutIntent, FDConstants.START_CHECKOUTACTIVITY);
                        context.OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.fade_in);
                    }
                    else
                    {
                        new AddedToOrderOverlay().Show(context.SupportFragmentManager, "AddedToOrderOverlay");
                    }
                }
                ProgressHelperAndroid.ProgressSpinner.Visibility = ViewStates.Gone;
            }
            else
            {
                HandleErrors();
            }
        }

        /// <summary>
        /// Returns null when the product id did not resolve, after a generic alert; the caller
        /// treats null as failure.
        /// </summary>
        private async Task<FdResponse> AddDPToCart(Product deliveryPassProduct)
        {
            FdResponse result = null;
            if (deliveryPassProduct != null)
            {
                result = await CartService.Instance.AddToCart(new ProductConfiguration(deliveryPassProduct)
                {
                    Quantity = deliveryPassProduct.QuantityMinimumOrDefault
                }, isDelPassCart: CartService.Instance.IsDeliveryPassCart);
            }
            else
            {
                Talvador.Core.AlertHelper.ShowAlert("Something went wrong. Please try again.");
            }
            return result;
        }
        /// <summary>
        /// Async void; if history cannot be loaded, has errors or has no order list, no alert is
        /// shown.
        /// </summary>
        private async void HandleErrors()
        {
            var orderHistory = await OrderService.Instance.GetOrderHistory(false);
            if (orderHistory?.Orders != null && !orderHistory.HasErrors)
            {
                // Any past order gives the active-pass message; an empty history gives the
                // expired-pass message.
                if (orderHistory.Orders.Count() > 0)
                {
                    //ActiveDelivery
                    var res = ShowAlert(
                        context.Resources.GetString(Resource.String.active_delivery_pass_error_title),
                        context.Resources.GetString(Resource.String.active_delivery_pass_error_body),
                        context.Resources.GetString(Resource.String.active_delivery_pass_error_button));
                    // Only the alert's own button switches to the Shop tab; any other dismissal
                    // leaves the user on this screen.
                    if (await res.ClickedButtonTask == context.Resources.GetString(Resource.String.active_delivery_pass_error_button))
                    {
                        FormsHelper.SwitchToTab(GlobalTabSection.Shop);
                    }
                }
                else
                {
                    var res = ShowAlert(
                       context.Resources.GetString(Resource.String.expired_delivery_pass_error_title),
                       context.Resources.GetString(Resource.String.expired_delivery_pass_error_body),
                       context.Resources.GetString(Resource.String.expired_delivery_pass_error_button));
                    if (await res.ClickedButtonTask == context.Resources.GetString(Resource.String.expired_delivery_pass_error_button))
                    {
                        FormsHelper.SwitchToTab(GlobalTabSection.Shop);
                    }
                }
            }
        }
    }
}
