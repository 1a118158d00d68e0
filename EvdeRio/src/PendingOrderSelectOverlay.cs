/*
 * Presents a dialog that lets the user choose one of the cached pending orders to receive either a
 * single product configuration or a list of products. The single-product constructor leads to a
 * detail panel with image, name, options, price and quantity, while the list constructor shows
 * only an item count. The spinner is filled from OrderService's pending order cache through
 * SpinnerAdapter. Confirming reads the selected entry from that same cache by spinner position,
 * loads its details if absent and raises pendingOrderSelected with the order number. Cancel and
 * the close icon raise the event with false, and every path ends with Dismiss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Square.Picasso;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Xamarin.Auth;
using AndroidX.CursorAdapter.Widget;

namespace EvdeRio
{
    public class PendingOrderSelectOverlay : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Used to build the spinner adapter. Only the constructors that take an activity set it.
        /// </summary>
        private AppCompatActivity context;
        private ProductConfiguration productConfig;
        private List<ProductConfiguration> multipleProducts;
        private View orderDetail;
        private LinearLayout orderDetailLayout;
        private TextView orderCount;
        private Spinner pendingOrdersSpinner;
        /// <summary>
        /// Subscribers get true plus the chosen order number on confirm, or false with the default
        /// number 0 on cancel or close.
        /// </summary>
        public event OnPostPendingOrderSelect pendingOrderSelected;

        public PendingOrderSelectOverlay() { }
        public PendingOrderSelectOverlay(AppCompatActivity context, ProductConfiguration productConfig)
        {
            this.context = context;
            this.productConfig = productConfig;
        }

        public PendingOrderSelectOverlay(AppCompatActivity context, List<ProductConfiguration> products)
        {
            this.context = context;
            this.multipleProducts = products;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Retaining the instance keeps the fields set by the constructors across activity
            // recreation. Without it the fragment would be rebuilt through the parameterless
            // constructor with every field null.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.PendingOrderSelectOverlay, container, false);

            TextView pendingOrderSelectTitle = view.FindViewById<TextView>(Resource.Id.pendingOrderSelect_title);
            RelativeLayout clickView = view.FindViewById<RelativeLayout>(Resource.Id.PendingOrderSelectOverlay_clickView);
            pendingOrdersSpinner = view.FindViewById<Spinner>(Resource.Id.PendingOrderSelectOverlay_Spinner);
            orderDetailLayout = view.FindViewById<LinearLayout>(Resource.Id.OrderCompleteFragment_orderDetails);
            orderDetail = view.FindViewById<View>(Resource.Id.pendingOrderSelect_orderDetails);
            orderCount = view.FindViewById<TextView>(Resource.Id.PendingOrderSelectOverlay_orderCount);
            Button addToPendingOrder = view.FindViewById<Button>(Resource.Id.selectOrderOverlay_addToPendingOrder);
            Button cancel = view.FindViewById<Button>(Resource.Id.selectOrderOverlay_cancel);
            TextView PreferenceOptions = view.FindViewById<TextView>(Resource.Id.selectOrderOverlay_PreferenceOptions);
            ImageView close_button = view.FindViewById<ImageView>(Resource.Id.PendingOrderSelect_Close);

            // The detail panel appears only when a configuration was given and no list. In every
            // other case the count message replaces the detail layout.
            if (productConfig != null && multipleProducts == null)
            {
                // SingleProduct is async void and not awaited, so OnCreateView returns while
                // options and price are still loading. Those fields fill in when its awaits
                // complete.
                SingleProduct();
            }
            else
                MultipleProductCount(multipleProducts.Count);

            pendingOrderSelectTitle.Typeface = FontHelper.PrimaryTypeface;
            orderCount.Typeface = FontHelper.SecondaryTypeface;
            addToPendingOrder.Typeface = FontHelper.PrimaryTypeface;
            cancel.Typeface = FontHelper.PrimaryTypeface;
            PreferenceOptions.Typeface = FontHelper.PrimaryTypeface;

            // A tap anywhere on the wrapper opens the spinner's drop-down, so the whole row acts
            // as the selector.
            clickView.Click += (sender, e) =>
            {
                pendingOrdersSpinner.PerformClick();
            };

            addToPendingOrder.Click += async (sender, e) =>
            {
                await AddItemsToOrder();
            };
            cancel.Click += CloseOverlayOnCancel;
            close_button.Click += CloseOverlayOnCancel;

            // The adapter receives this cached list and AddItemsToOrder later indexes the same
            // list by spinner position. That position only maps to the right order while the cache
            // keeps the same order of entries.
            var pendingOrders = OrderService.Instance.PendingOrderCache;

            if (IsAdded)
            {
                // Built only while the fragment is attached to its activity. Otherwise the spinner
                // keeps no adapter.
                SpinnerAdapter dataAdapter = new SpinnerAdapter(context, Resource.Layout.PendingOrderSpinnerItem, pendingOrders);
                dataAdapter.NotifyDataSetChanged();
                pendingOrdersSpinner.Adapter = dataAdapter;
            }
                
            return view;

        }

        /// <summary>
        /// Fills the single-product panel. It awaits the options text and the price calculation, so
        /// the text views update after the dialog is already visible.
        /// </summary>
        public async void SingleProduct()
        {
            if (orderDetail != null)
            {

                TextView orderDetailName = orderDetail.FindViewById<TextView>(Resource.Id.pendingOrderSelect_orderDetail_name);
                ImageView orderDetailImage = orderDetail.FindViewById<ImageView>(Resource.Id.pendingOrderSelect_orderDetail_img);
                TextView orderDetailTitle = orderDetail.FindViewById<TextView>(Resource.Id.pendingOrderSelect_orderDetail_title);
                TextView orderDetailQuantity = orderDetail.FindViewById<TextView>(Resource.Id.pendingOrderSelect_orderDetail_quantity);
                TextView orderDetailPrice = orderDetail.FindViewById<TextView>(Resource.Id.pendingOrderSelect_orderDetail_Price);
                TextView orderDetailTotalWeight = orderDetail.FindViewById<TextView>(Resource.Id.pendingOrderSelect_orderDetail_proudctTotalWeight);
                TextView orderDetailType = orderDetail.FindViewById<TextView>(Resource.Id.pendingOrderSelect_orderDetail_type);

                orderDetailName.Typeface = FontHelper.PrimaryTypeface;
                orderDetailTotalWeight.Typeface = FontHelper.SecondaryTypeface;
                orderDetailTitle.Typeface = FontHelper.SecondaryTypeface;
                orderDetailQuantity.Typeface = FontHelper.SecondaryTypeface;
                orderDetailType.Typeface = FontHelper.PrimaryTypeface;
                orderDetailPrice.Typeface = FontHelper.SecondaryTypeface;

                Picasso.With(this.Activity).Load(productConfig?.Product?.Cached?.PrimaryImage).Tag(this.Activity).Into(orderDetailImage);
                orderDetailName.Text = productConfig?.Product?.Cached?.FullName;
                
                // Options text is requested only when the configuration has options. The title is
                // then hidden when that text is empty or whitespace.
                orderDetailTitle.Text = productConfig?.Options != null ? await ProductService.Instance.GetOptionsAsString(productConfig) : String.Empty; 
                orderDetailTitle.Visibility = String.IsNullOrEmpty(orderDetailTitle.Text) || String.IsNullOrWhiteSpace(orderDetailTitle.Text) ? ViewStates.Gone : ViewStates.Visible;

                var itemData = await productConfig?.CalcTotalPrice(true);

                var totalPrice = itemData?.TotalPrice;
                // A computed total of zero falls back to the product's current price. For example,
                // a total of 0 with a current price of 3.49 shows 3.49 in the current culture's
                // currency format, "C".
                if (totalPrice == 0)
                    totalPrice = productConfig?.CachedProduct?.CurrentPrice;

                if (totalPrice != null)
                    orderDetailPrice.Text = totalPrice.Value.ToString("C");

                if (itemData != null && itemData.EstimatedQuantity != null && itemData.EstimatedQuantity != null)
                {
                    // An estimate at or below 0.01 counts as no estimate: the weight line is
                    // hidden and the configured quantity is shown. For example, 0.00 with quantity
                    // 2 gives "Quantity: 2", while 1.5 keeps the weight visible and gives
                    // "Quantity: 1.5".
                    if (itemData.EstimatedQuantity <= 0.01M)
                    {
                        orderDetailTotalWeight.Visibility = ViewStates.Gone;
                        orderDetailQuantity.Text = "Quantity: " + productConfig?.Quantity;
                    }
                    else
                    {
                        orderDetailTotalWeight.Visibility = ViewStates.Visible;
                        orderDetailQuantity.Text = "Quantity: " + itemData.EstimatedQuantity;
                    }
                }
                else
                {
                    // With no price data or no estimate, the weight line stays visible. When
                    // itemData is null, the text stops at "Quantity: ".
                    orderDetailTotalWeight.Visibility = ViewStates.Visible;
                    orderDetailQuantity.Text = "Quantity: " + itemData?.EstimatedQuantity;
                }
            }
        }

        /// <summary>
        /// Replaces the detail layout with a count prompt. For example, a count of 3 gives "Add 3
        /// items to your order?".
        /// </summary>
        private void MultipleProductCount(int count)
        {
            orderCount.Visibility = ViewStates.Visible;
            orderCount.Text = "Add " + count + " items to your order?";
            orderDetailLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Handlers return a Task, but the callers in this class do not await it, so Dismiss runs
        /// without waiting for the handlers to finish.
        /// </summary>
        public delegate Task OnPostPendingOrderSelect(bool addItemsToOrder, long orderNumber = 0);
        private async Task AddItemsToOrder()
        {
            // The spinner position indexes straight into the cache. Fetched details are stored on
            // the cached order, so picking the same order again skips the request.
            Order pendingOrder = OrderService.Instance.PendingOrderCache[pendingOrdersSpinner.SelectedItemPosition];

            if (pendingOrder.OrderDetails == null)
                pendingOrder.OrderDetails = await OrderService.Instance.GetOrderDetails(pendingOrder.Id);

            // Reads the same cache entry again, whose OrderDetails is now filled in by the step
            // above.
            long orderNumber = OrderService.Instance.PendingOrderCache[pendingOrdersSpinner.SelectedItemPosition].OrderDetails.OrderNumber;

            pendingOrderSelected?.Invoke(true, orderNumber);
            Dismiss();
        }

        /// <summary>
        /// Shared by the cancel button and the close icon, so both report false before dismissing.
        /// </summary>
        private void CloseOverlayOnCancel(object sender, EventArgs e)
        {
            pendingOrderSelected?.Invoke(false);
            Dismiss();
        }

        /// <summary>
        /// The dialog holds an empty full-size RelativeLayout with a transparent window, and the
        /// view from OnCreateView supplies the visible content. Phones get the full screen, and
        /// tablets get 60% of the display width, so 1600 px gives 960 px. Other idioms keep the
        /// default window size, and outside touches never cancel the dialog.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {

            RelativeLayout mainView = new RelativeLayout(Activity);
            var mainViewParam = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            mainView.LayoutParameters = mainViewParam;

            var dialog = new Dialog(this.Activity);
            dialog.SetContentView(mainView);

            dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone)
            {
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }
            else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                DisplayMetrics displayMetrics = new DisplayMetrics();
                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
                dialog.Window.SetLayout((displayMetrics.WidthPixels * 60) / 100, ViewGroup.LayoutParams.MatchParent);
            }
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }

    /// <summary>
    /// Renders each pending order as its delivery start date plus the formatted delivery window.
    /// The same item layout serves both the closed spinner and its drop-down rows.
    /// </summary>
    class SpinnerAdapter : ArrayAdapter<Order>
    {
        AppCompatActivity context;
        List<Order> pendingOrders;
        List<Tuple<string, string>> pendingOrdersTupleList;

        public SpinnerAdapter(AppCompatActivity context, int textViewResourceId, List<Order> pendingOrders)
            : base(context, textViewResourceId, pendingOrders)
        {
            this.context = context;
            this.pendingOrders = pendingOrders;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinnerView(position, convertView);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinnerView(position, convertView);
        }

        private View GetSpinnerView(int position, View convertView)
        {
            // Reuses the recycled row when one is supplied and inflates the item layout only when
            // none is.
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.PendingOrderSpinnerItem, null);
            }

            TextView tView = convertView.FindViewById<TextView>(Resource.Id.PendingOrderSpinnerItemLabel);
            // The pattern gives the weekday name, a comma, then month/day/four-digit year,
            // followed by a space and the delivery window text.
            tView.Text = pendingOrders[position].DeliveryTimeslot.StartDZ.ToString("dddd, MM/dd/yyyy") + " " + pendingOrders[position].DeliveryTimeslot.FormattedDelivery();
            tView.Typeface = FontHelper.SecondaryTypeface;
            return convertView;
        }
    }
}
