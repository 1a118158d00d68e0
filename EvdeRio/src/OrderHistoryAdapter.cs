/*
 * Binds a list of orders into order-history rows and connects each row's buttons to order actions:
 * cancel, modify or leave modify mode, track delivery, shop again, and view the receipt. GetView
 * inflates a row once, keeps its views in an OrderViewHolder stored in the row's Tag, and rebinds
 * the holder's order on every call. Click handlers are attached only when a row is inflated and
 * read holder.order, so a recycled row acts on whichever order it currently shows. Which buttons
 * appear depends on the order's Modifiable and Trackable flags and on the modify-mode state held
 * by OrderService.Instance. Cancelling, leaving modify mode and tracking await OrderService behind
 * a global spinner, and a successful cancel updates the row and its order in place.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using BELLERIA.Data;
using AndroidX.AppCompat.App;
using System;
using System.Collections.Generic;
using System.Text;
using Talvador.Core;
using Android.Widget;
using Talvador.Droid.Shared;
using AndroidX.AppCompat.Widget;

namespace EvdeRio
{
    public class OrderHistoryAdapter : BaseAdapter<Order>
    {

        #region Definitions
        /// <summary>
        /// Used for string resources, the window status bar colour and starting the tracking and
        /// receipt activities.
        /// </summary>
        private AppCompatActivity activity;
        /// <summary>
        /// Count treats a null list as empty, but the indexer and GetView index into it directly.
        /// </summary>
        public List<Order> orders;
       
        /// <summary>
        /// Told the order Id when the user starts modifying an order.
        /// </summary>
        private OrderHistoryFragment.OnModifyOrderListener modifyListener;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        #endregion

        #region Constructor

        public OrderHistoryAdapter(AppCompatActivity activity, List<Order> orders, OrderHistoryFragment.OnModifyOrderListener modifyListener)
        {
            this.activity = activity;
            this.orders = orders;
            this.modifyListener = modifyListener;
            toolbar = activity?.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
        }

        #endregion

        #region Methods
        public override int Count
        {
            get
            {
                // A null list yields an empty history instead of an exception.
                if (orders == null) return 0;
                return orders.Count;
            }
        }

        public override Order this[int index] => orders[index];

        /// <summary>
        /// Neither the id nor the Java object is used here; rows read their order through the typed
        /// indexer instead.
        /// </summary>
        public override long GetItemId(int position)
        {
            return 0;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override int ViewTypeCount => 2;

        /// <summary>
        /// The first three positions report view type 0 and all later ones type 1, but GetView
        /// inflates the same layout for both.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position < 3)
                return 0;

            return 1;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            OrderViewHolder holder;
            var order = orders[position];
            // A new row is inflated only when there is no recycled view; a recycled view's holder
            // already has its views and handlers.
            if (convertView == null)
            {
                holder = new OrderViewHolder();
                convertView = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.view_order_list_item_contents, null);
                holder.ViewReceiptButton = convertView.FindViewById<View>(Resource.Id.btnViewReceipt);

                holder.SingleButtonLayout = convertView.FindViewById<View>(Resource.Id.SingleBtnArea);
                holder.DoubleButtonLayout = convertView.FindViewById<View>(Resource.Id.DoubleBtnArea);

                holder.CancelButton = convertView.FindViewById<View>(Resource.Id.left_aligned_button);
                holder.ModifyButton = convertView.FindViewById<View>(Resource.Id.right_aligned_button);
                holder.ModifyOrderLongButton = convertView.FindViewById<View>(Resource.Id.modify_order_long_button);
                holder.ShopButton = convertView.FindViewById<View>(Resource.Id.btnAddCart);
                holder.TrackDeliveryButton = convertView.FindViewById<View>(Resource.Id.track_delivery_button);

                // Each handler captures the holder, not the order, so it acts on the order bound
                // most recently by GetView.
                holder.CancelButton.Click += (sender, e) => LeftButtonAction(holder);

                holder.ModifyButton.Click += (sender, e) => RightButtonAction(holder);
                holder.ShopButton.Click += (sender, e) => SingleButtonAction(holder);
                holder.TrackDeliveryButton.Click += (sender, e) => SingleButtonAction(holder);
                holder.ModifyOrderLongButton.Click += (sender, e) => SingleButtonAction(holder);

                holder.Status = convertView.FindViewById<TextView>(Resource.Id.tvOrderStatus);
                holder.Date = convertView.FindViewById<TextView>(Resource.Id.tvOrderDate);
                holder.Total = convertView.FindViewById<TextView>(Resource.Id.tvOrderTotal);
                holder.ViewReceiptButton.Click += (sender, e) => ViewReceipt(holder);
            }
            else
            {
                holder = convertView.Tag as OrderViewHolder;
            }

            // The order is replaced on every bind and the holder is stored back in the Tag, where
            // later recycled calls read it.
            holder.order = order;
            convertView.Tag = holder;

            holder.Status.Text = order.Status;
            // The empty text tells SetTextStyles to change only the colour: red for canceled
            // orders, green for all others.
            if (order.Status == "Canceled")
                SetTextStyles(holder.Status, "", Resource.Color.red);
            else
                SetTextStyles(holder.Status, "", Resource.Color.fd_green);


            // Shows the abbreviated weekday, then month, day and four-digit year joined by dashes.
            holder.Date.Text = order.OrderDate.ToString("ddd, MM-dd-yyyy");
            holder.Date.SetTypeface(FontHelper.SecondaryTypeface, TypefaceStyle.Normal);

            // The "C" format uses the current culture's currency symbol and decimal places.
            holder.Total.Text = $"{order.Amount:C}";

            // Modifiable orders show the two-button area with Cancel on the left and Modify on the
            // right.
            if (holder.order.Modifiable)
            {
                holder.SingleButtonLayout.Visibility = ViewStates.Gone;
                holder.DoubleButtonLayout.Visibility = ViewStates.Visible;

                holder.ModifyButton.Visibility = ViewStates.Visible;
                holder.CancelButton.Visibility = ViewStates.Visible;

                // While an order is in modify mode, only that order's row shows an enabled "Exit"
                // button and the modify-mode status text. Every other modifiable row gets a
                // greyed, disabled Modify button, so only one order can be modified at a time.
                if (OrderService.Instance.InModifyMode)
                {
                    if (OrderService.Instance.CurrentModifyingOrderId == holder.order.Id)
                    {
                        SetTextStyles((TextView)holder.ModifyButton, "Exit", Resource.Color.colorPrimary, Resource.Drawable.secondary_button_background);
                        SetTextStyles(holder.Status, activity.Resources.GetString(Resource.String.modify_mode), Resource.Color.colorPrimary);
                        holder.ModifyButton.Enabled = true;
                    }
                    else
                    {
                        SetTextStyles((TextView)holder.ModifyButton, activity.Resources.GetString(Resource.String.modify), Resource.Color.text_gray, Resource.Drawable.secondary_button_background_gray);
                        holder.ModifyButton.Enabled = false;
                    }
                }
                else
                {
                    // Outside modify mode, every modifiable order gets an enabled blue Modify
                    // button.
                    SetTextStyles((TextView)holder.ModifyButton, activity.Resources.GetString(Resource.String.modify), Resource.Color.fd_light_blue, Resource.Drawable.secondary_button_background_blue);
                    holder.ModifyButton.Enabled = true;
                }
            }
            else
            {
                // Orders that cannot be modified use the single-button area, where exactly one of
                // track, long modify or shop is made visible.
                holder.SingleButtonLayout.Visibility = ViewStates.Visible;
                holder.DoubleButtonLayout.Visibility = ViewStates.Gone;


                if (holder.order.Modifiable)
                {
                    holder.TrackDeliveryButton.Visibility = ViewStates.Gone;
                    holder.ModifyOrderLongButton.Visibility = ViewStates.Visible;
                    holder.ShopButton.Visibility = ViewStates.Gone;

                    if (OrderService.Instance.InModifyMode)
                    {
                        if (OrderService.Instance.CurrentModifyingOrderId == holder.order.Id)
                        {
                            SetTextStyles((TextView)holder.ModifyOrderLongButton, "Exit", Resource.Color.colorPrimary, Resource.Drawable.secondary_button_background);
                            SetTextStyles(holder.Status, activity.Resources.GetString(Resource.String.modify_mode), Resource.Color.colorPrimary);
                            holder.ModifyOrderLongButton.Enabled = true;
                        }
                        else
                        {
                            SetTextStyles((TextView)holder.ModifyOrderLongButton, activity.Resources.GetString(Resource.String.modify), Resource.Color.text_gray, Resource.Drawable.secondary_button_background_gray);
                            holder.ModifyOrderLongButton.Enabled = false;
                        }
                    }
                    else
                    {
                        SetTextStyles((TextView)holder.ModifyOrderLongButton, activity.Resources.GetString(Resource.String.modify), Resource.Color.fd_light_blue, Resource.Drawable.secondary_button_background_blue);
                        holder.ModifyOrderLongButton.Enabled = true;
                    }
                }
                else if (holder.order.Trackable)
                {
                    holder.TrackDeliveryButton.Visibility = ViewStates.Visible;
                    holder.ModifyOrderLongButton.Visibility = ViewStates.Gone;
                    holder.ShopButton.Visibility = ViewStates.Gone;

                }
                else
                {
                    holder.TrackDeliveryButton.Visibility = ViewStates.Gone;
                    holder.ModifyOrderLongButton.Visibility = ViewStates.Gone;
                    holder.ShopButton.Visibility = ViewStates.Visible;
                }
            }

            // Typefaces are set on every bind, so a recycled row always gets them.
            holder.Status.Typeface = FontHelper.SecondaryTypeface;
            holder.Date.Typeface = FontHelper.SecondaryTypeface;
            holder.Total.Typeface = FontHelper.PrimaryTypeface;

            return convertView;
        }

        /// <summary>
        /// A default argument means "leave as is": empty text, colour id 0 or background id 0 skips
        /// that change. For example, SetTextStyles(status, "", red) changes only the text colour.
        /// </summary>
        private void SetTextStyles(TextView view, string text = "", int textColorResourceId = 0, int backResourceId = 0)
        {
            if (!string.IsNullOrEmpty(text))
                view.Text = text;

            if (textColorResourceId != 0)
                view.SetTextColor(HelperMethods.GetColor(textColorResourceId));

            if (backResourceId != 0)
                view.SetBackgroundResource(backResourceId);
        }


        /// <summary>
        /// The left button cancels only while the order is still modifiable; otherwise the click
        /// does nothing.
        /// </summary>
        private void LeftButtonAction(OrderViewHolder holder)
        {
            if (holder.order.Modifiable)
            {
                CancelOrder(holder);
            }
        }

        private void RightButtonAction(OrderViewHolder holder)
        {
            ModifyButtonClicked(holder);
        }

        /// <summary>
        /// Shared by the shop, track and long modify buttons. The action comes from the order's
        /// flags, checked in the order Trackable, then Modifiable, then shop, and not from which
        /// button was pressed.
        /// </summary>
        private void SingleButtonAction(OrderViewHolder holder)
        {
            if (holder.order.Trackable)
            {
                TrackOrder(holder);
            }
            else if (holder.order.Modifiable)
            {
                ModifyButtonClicked(holder);
            }
            else
            {
                ShopFromOrder(holder);
            }
        }

        /// <summary>
        /// Toggles modify mode for this row. If this order is the one being modified, its changes
        /// are cancelled; otherwise modification of this order starts. Reads
        /// CurrentModifyingOrderId.Value, so it relies on an Id being set whenever InModifyMode is
        /// true.
        /// </summary>
        private void ModifyButtonClicked(OrderViewHolder holder)
        {
            if (holder.order.Modifiable)
            {
                if (OrderService.Instance.InModifyMode)
                {
                    if (OrderService.Instance.CurrentModifyingOrderId.Value == holder.order.Id)
                        CancelModifyChanges(holder);
                    else
                        StartModifyOrder(holder);
                }
                else
                    StartModifyOrder(holder);

            }
        }

        /// <summary>
        /// Sets the static flag on OrderCompleteFragment, then passes the order Id to the listener
        /// and records the click for analytics.
        /// </summary>
        private void StartModifyOrder(OrderViewHolder holder)
        {
            OrderCompleteFragment.isModifyButtonClicked = true;
            modifyListener.OnOrderModify(holder.order.Id);
            AnalyticsService.TrackModifyOrderClick("order history modify");
        }

        /// <summary>
        /// Awaits the service's modify cancellation behind a spinner, then sets the status bar back
        /// to light blue and records the action.
        /// </summary>
        private async void CancelModifyChanges(OrderViewHolder holder)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            await OrderService.Instance.OrderModifyCancel();
            spinner.HideSpinner();
            activity.Window.SetStatusBarColor(HelperMethods.GetColor(Resource.Color.fd_light_blue));
            AnalyticsService.TrackModifyOrderCancelClick("order history cancel changes");
        }

        private void ShopFromOrder(OrderViewHolder holder)
        {
            SharedForms.Interfaces.FormsHelperMethods.FormsHelper.ShopFromOrder(holder.order, null);
        }

        /// <summary>
        /// Continues only if the user picks the "Cancel Order" button text in the confirmation
        /// dialog. The cancel request needs the order number from OrderDetails, so the details are
        /// fetched first when missing. On error the spinner is hidden and an explanation shown. On
        /// success the status bar is reset, the cancellation recorded, the user told, and the row
        /// updated in place.
        /// </summary>
        private async void CancelOrder(OrderViewHolder holder)
        {
            var result = await AlertHelper.ShowAlert("You're canceling?", "It's OK--stuff comes up.", new string[] { "Nevermind", "Cancel Order" }).ClickedButtonTask;
            if (result != "Cancel Order")
                return;

            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            // Details are loaded on demand and kept on the order, so a second cancel attempt skips
            // this fetch.
            if (holder != null && holder.order != null && holder.order.OrderDetails == null) holder.order.OrderDetails = await OrderService.Instance.GetOrderDetails(holder.order.Id);
            var response = await OrderService.Instance.CancelOrder(holder.order.OrderDetails.OrderNumber);
            if (response.HasErrors)
            {
                spinner.HideSpinner();
                AlertHelper.ShowAlert("Your order can't be canceled because it's still making its way to us through the interwebs", "If you realllllly need to cancel, check back again in a few moments or chat with our sidekicks.");
            }
            else
            {
                spinner.HideSpinner();
                activity.Window.SetStatusBarColor(HelperMethods.GetColor(Resource.Color.fd_light_blue));
                AnalyticsService.OrderCancelled(holder.order.OrderDetails);
                AlertHelper.ShowAlert("", "Your order has been canceled. Sad face.", "OK");
                UpdateCanceledOrder(holder);
            }

        }

        /// <summary>
        /// Has three outcomes. A response without an error opens WismoActivity with the order Id
        /// and the serialized response, for result code START_WISMO_ACTIVITY. A response carrying
        /// an error shows an "in process" notice, and a null response shows a generic error.
        /// </summary>
        private async void TrackOrder(OrderViewHolder holder)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var response = await OrderService.Instance.TrackOrder(holder.order.Id);
            spinner.HideSpinner();
            if (response != null && response.Error == null)
            {
                var intent = new Intent(activity, typeof(EvdeRio.Views.WismoActivity));
                intent.PutExtra("OrderId", holder.order.Id);
                intent.PutExtra("orderData", JsonHelper.Serialize(response));
                activity.StartActivityForResult(intent, FDConstants.START_WISMO_ACTIVITY);
                activity.OverridePendingTransition(Resource.Animation.enter, Resource.Animation.scale_exit);
            }
            else if (response != null && response.Error != null)
            {
                AlertHelper.ShowAlert("Processing Order", "Your order is currently in process.Check back in a few minutes");
            }
            else
            {
                AlertHelper.ShowAlert("An error has occurred, please try again.");
            }

        }

        private void ViewReceipt(OrderViewHolder holder)
        {
            try
            {
                // No activity is started if the host activity is finishing. Any exception is
                // logged as a warning instead of escaping the click handler.
                if (activity.IsFinishing != true)
                {
                    var intent = new Intent(activity, typeof(ReceiptActivity));
                    intent.PutExtra("fromHolder", true);
                    intent.PutExtra("order", JsonHelper.Serialize(holder.order));
                    activity.StartActivity(intent);
                    activity.OverridePendingTransition(Resource.Animation.enter, Resource.Animation.scale_exit);
                }
            }
            catch (System.Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }

        /// <summary>
        /// Switches the row to the single-button area with track or shop, shows a red "Canceled"
        /// status, and marks the order itself (and its details if loaded) as canceled and not
        /// modifiable. Changing the order object ensures the next GetView of this row draws the
        /// same state without reloading.
        /// </summary>
        private void UpdateCanceledOrder(OrderViewHolder holder)
        {
            if (holder != null)
            {
                holder.SingleButtonLayout.Visibility = ViewStates.Visible;
                holder.DoubleButtonLayout.Visibility = ViewStates.Gone;

                if (holder.order.Trackable)
                {
                    holder.ModifyOrderLongButton.Visibility = ViewStates.Gone;
                    holder.TrackDeliveryButton.Visibility = ViewStates.Visible;
                    holder.ShopButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.ModifyOrderLongButton.Visibility = ViewStates.Gone;
                    holder.TrackDeliveryButton.Visibility = ViewStates.Gone;
                    holder.ShopButton.Visibility = ViewStates.Visible;
                }

                holder.Status.Text = "Canceled";
                holder.Status.SetTextColor(Android.Graphics.Color.Red);
                holder.order.Modifiable = false;
                holder.order.Status = "Canceled";
                if (holder.order.OrderDetails != null)
                {
                    holder.order.OrderDetails.Status = "Canceled";
                }
            }
        }
        #endregion

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a view's Tag.
        /// </summary>
        public class OrderViewHolder : Java.Lang.Object
        {
            public Order order { get; set; }
            public TextView Status { get; set; }
            public TextView Date { get; set; }
            public TextView Total { get; set; }
            public View ViewReceiptButton { get; set; }
            public View CancelButton { get; set; }
            public View ModifyButton { get; set; }
            public View ModifyOrderLongButton { get; set; }
            public View ShopButton { get; set; }
            public View TrackDeliveryButton { get; set; }
            public View SingleButtonLayout { get; set; }
            public View DoubleButtonLayout { get; set; }
        }


    }

}
