/*
 * Offers a choice between starting a new order and adding the current product or products to an
 * existing pending order. ShouldShow decides whether this choice applies at all. Choosing a new
 * order raises orderTypeSelected with true. Adding to a pending order either uses the only cached
 * pending order directly or opens PendingOrderSelectOverlay to pick one. Either way the chosen
 * order goes into modify mode through OrderService, reporting true on success and false on an
 * error response. UpdateModifyCounter separately drives the host activity's modify-mode header and
 * reschedules itself every second while modify mode lasts.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Dialog = Android.App.Dialog;

namespace EvdeRio
{
    public class SelectOrderTypeOverlay : DialogFragment
    {
        private AppCompatActivity context;
        private ProductViewHolder productHolder;
        private ProductConfiguration productConfig;
        private System.Collections.Generic.List<ProductConfiguration> multipleProducts;
        private ProgressBar selectOrderOverlay_progress;
        public event OnPostSelectOrderType orderTypeSelected;

        /// <summary>
        /// True only when a pending order cache exists with at least one order, the service's
        /// overlay flag is on, the cart has zero line items and modify mode is off. Any other
        /// combination gives false.
        /// </summary>
        public static bool ShouldShow
        {
            get
            {
                if (OrderService.Instance.PendingOrderCache == null)
                    return false;
                else
                {
                    if (OrderService.Instance.ShouldShowAddToPendingOverlay && CartService.Instance._cachedCartDetail.GetAllLineItems().Count == 0)
                    {
                        if (OrderService.Instance.PendingOrderCache?.Count > 0)
                        {
                            if (!OrderService.Instance.InModifyMode)
                                return true;
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
            }
        }

        public SelectOrderTypeOverlay() { }
        public SelectOrderTypeOverlay(AppCompatActivity context, ProductConfiguration productConfig)
        {
            this.context = context;
            this.productConfig = productConfig;
        }

        public SelectOrderTypeOverlay(AppCompatActivity context, System.Collections.Generic.List<ProductConfiguration> products)
        {
            this.context = context;
            this.multipleProducts = products;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps this instance and its constructor-set fields across activity recreation, as
            // the pending-order picker does.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.SelectOrderTypeOverlay, container, false);

            TextView SelectOrderTypeTitle = view.FindViewById<TextView>(Resource.Id.SelectOrderTypeOverlay_title);
            Button createNewOrder = view.FindViewById<Button>(Resource.Id.SelectOrderTypeOverlay_newOrder);
            Button addToOrder = view.FindViewById<Button>(Resource.Id.SelectOrderTypeOverlay_existingOrder);
            TextView PreferenceOptions = view.FindViewById<TextView>(Resource.Id.selectOrderOverlay_PreferenceOptions);
            ImageView close_button = view.FindViewById<ImageView>(Resource.Id.SelectOrderOverlay_Close);
            selectOrderOverlay_progress = view.FindViewById<ProgressBar>(Resource.Id.selectOrderOverlay_progress);

            SelectOrderTypeTitle.Typeface = FontHelper.PrimaryTypeface;
            createNewOrder.Typeface = FontHelper.PrimaryTypeface;
            addToOrder.Typeface = FontHelper.PrimaryTypeface;
            PreferenceOptions.Typeface = FontHelper.PrimaryTypeface;

            createNewOrder.Click += CreateNewOrder;
            addToOrder.Click += AddToPendingOrder;
            // Closing reports false, the same value as a failed modify or a cancelled picker.
            close_button.Click += (sender, e) =>
            {
                orderTypeSelected?.Invoke(false);
                Dismiss();
            };

            return view;

        }

        /// <summary>
        /// Reports true, the same value sent after a pending order opens for modification
        /// successfully, then dismisses.
        /// </summary>
        private void CreateNewOrder(object sender, EventArgs e)
        {
            orderTypeSelected?.Invoke(true);
            Dismiss();
        }

        private async void AddToPendingOrder(object sender, EventArgs e)
        {
            // With exactly one pending order the picker is skipped and that order is used
            // directly.
            if(OrderService.Instance.PendingOrderCache?.Count == 1)
            {
                // The progress bar stays visible while details are fetched and the modify request
                // runs. If no details are obtained, no modify happens and no event is raised.
                selectOrderOverlay_progress.Visibility = ViewStates.Visible;

                var pendingOrder = OrderService.Instance.PendingOrderCache.FirstOrDefault();
                if (pendingOrder != null && pendingOrder.OrderDetails == null)
                    pendingOrder.OrderDetails = await OrderService.Instance.GetOrderDetails(pendingOrder.Id);

                if (pendingOrder?.OrderDetails != null)
                {
                    long orderNumber = pendingOrder.OrderDetails.OrderNumber;
                    await ModifyPendingOrder(orderNumber);
                }

                selectOrderOverlay_progress.Visibility = ViewStates.Gone;
            }
            else
            {
                // With zero or several pending orders the picker opens. It receives the single
                // configuration when one was given, otherwise the product list.
                PendingOrderSelectOverlay pendingPromptSelect = null;
                if (productConfig != null)
                {
                    pendingPromptSelect = new PendingOrderSelectOverlay(context, productConfig);
                }
                else if (multipleProducts != null)
                {
                    pendingPromptSelect = new PendingOrderSelectOverlay(context, multipleProducts);
                }

                pendingPromptSelect.Show(context.SupportFragmentManager, "PendingOrderSelectOverlay");
                // The handler is attached right after Show. The picker raises its event only from
                // a button click, so the handler is in place first.
                pendingPromptSelect.pendingOrderSelected += async (addItemsToOrder, orderNumber) =>
                {
                    // A confirmed pick puts that order into modify mode, whose outcome is reported
                    // through orderTypeSelected. A cancelled pick reports false directly.
                    if (addItemsToOrder)
                    {
                        await ModifyPendingOrder(orderNumber);
                    }
                    else
                        orderTypeSelected?.Invoke(false);
                };
            }

            // Dismisses after either branch, but only while the activity is not finishing and
            // BaseActivity reports its state not yet saved. The picker's handler still refers to
            // this instance, so ModifyPendingOrder can run after this dialog is gone.
            if (!context.IsFinishing && !((BaseActivity)context).isSavedInstanceStateDone())
                Dismiss();
        }

        public delegate Task OnPostSelectOrderType(bool addtocart);
        /// <summary>
        /// Sets OrderCompleteFragment.isModifyButtonClicked before sending the modify request under
        /// a global progress spinner. The spinner is released when the using block ends, after the
        /// result is reported.
        /// </summary>
        private async Task ModifyPendingOrder(long orderNumber)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                OrderCompleteFragment.isModifyButtonClicked = true;
                var response = await OrderService.Instance.OrderModify(orderNumber);

                if (!response.HasErrors)
                    orderTypeSelected?.Invoke(true);
                else
                    orderTypeSelected?.Invoke(false);
            }
        }

        /// <summary>
        /// Looks up the header views in the host activity. In modify mode it shows them, tints the
        /// status bar dark green, shows the modification timeslot text and underlines both buttons.
        /// It then posts itself again after 1000 ms, so the loop ends at the first call that finds
        /// modify mode off, which hides the header and resets the status bar to white.
        /// </summary>
        public void UpdateModifyCounter(bool wasModifying = false)
        {
            var window = context.Window;

            TextView modifyOrderCountDown = context.FindViewById<TextView>(Resource.Id.modifyOrderCountdown);
            TextView modifyOrderTotal = context.FindViewById<TextView>(Resource.Id.ModifyOrderCartTotal);
            TextView okayBtn = context.FindViewById<TextView>(Resource.Id.modifyOrder_Okay);
            TextView doneBtn = context.FindViewById<TextView>(Resource.Id.modifyOrder_Done);
            RelativeLayout modifCounter_LL = context.FindViewById<RelativeLayout>(Resource.Id.modifyOrder_counter_Header);

            if (OrderService.Instance.InModifyMode)
            {
                modifCounter_LL.Visibility = ViewStates.Visible;
                modifyOrderCountDown.Visibility = ViewStates.Visible;
                window.SetStatusBarColor(HelperMethods.GetColor(Resource.Color.darkgreen));
                modifyOrderTotal.Text = OrderService.Instance.CurrentOrderModificationTimeslotString;
                okayBtn.PaintFlags = PaintFlags.UnderlineText;
                doneBtn.PaintFlags = PaintFlags.UnderlineText;

                modifyOrderCountDown.Typeface = FontHelper.PrimaryTypeface;
                okayBtn.Typeface = FontHelper.PrimaryTypeface;
                doneBtn.Typeface = FontHelper.SecondaryTypeface;
                modifyOrderTotal.Typeface = FontHelper.SecondaryTypeface;

                // Called on every one-second tick while modify mode lasts, always run on the main
                // thread.
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    OrderService.Instance.ShowModifyModePopupWarnings();
                });

                modifyOrderCountDown.PostDelayed(() => UpdateModifyCounter(true), 1000);

            }
            else
            {
                modifyOrderCountDown.Visibility = ViewStates.Gone;
                modifCounter_LL.Visibility = ViewStates.Gone;
                window.SetStatusBarColor(HelperMethods.GetColor(Resource.Color.white));
            }

        }

        /// <summary>
        /// Builds the same transparent, full-size dialog shell as the pending-order picker. Tablets
        /// use 45% of the display width instead, so 1600 px gives 720 px.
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
                dialog.Window.SetLayout((displayMetrics.WidthPixels * 45) / 100, ViewGroup.LayoutParams.MatchParent);
            }
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

    }
}
