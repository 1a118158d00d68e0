/*
 * Keeps app-wide order state in one shared instance: cached order history, pending orders, the
 * last created and cancelled orders, and modify-mode data with a cutoff and three warning times.
 * Each operation calls FdApiClient and then clears or rebuilds these caches. The OrderSubmitted
 * event clears the history cache and the warning times, and login or logout wipes all of it.
 * OrderModify enters modify mode by restoring the cart's address, payment and timeslot.
 * OrderModifySubmit or OrderModifyCancel leaves it, and each raises OrderModifyStatusChanged on
 * the main thread. ShowModifyModePopupWarnings compares the clock with the stored warning times
 * and nulls each one once it is handled, so it can be polled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talvador.Core;
using BELLERIA.Data.Requests.Orders;

namespace BELLERIA.Data
{
    public class OrderService
    {
        /// <summary>
        /// The constructor is private, so this is the only instance and all state below is shared.
        /// Its AccountService subscriptions are made once, when this field initializes.
        /// </summary>
        public static OrderService Instance = new OrderService();
        /// <summary>
        /// Set only when SubmitOrder is asked to await details. Cleared by a successful cancel and
        /// by login or logout.
        /// </summary>
        public static Order LastCreatedOrder { get; set; }
        /// <summary>
        /// Recorded only when a cancel request returns SUCCESS.
        /// </summary>
        public static long LastCancelledOrderId { get; private set; }
        long _currentModifyingOrderId;
        /// <summary>
        /// Yields the stored id only while InModifyMode is true, so an id left over from an ended
        /// session reads as null.
        /// </summary>
        public long? CurrentModifyingOrderId
        {
            get
            {
                if (InModifyMode) return _currentModifyingOrderId;
                return null;
            }
        }

        /// <summary>
        /// Server cutoff for the order being modified. OrderModify derives the three warning times
        /// below from it, and every exit path clears it.
        /// </summary>
        public DateTime? CurrentOrderModificationCutoffTime;
        public string CurrentOrderModificationTimeslotString;

        /// <summary>
        /// A null warning means nothing is pending for that stage. ShowModifyModePopupWarnings
        /// nulls each one once it has handled it.
        /// </summary>
        public DateTime? OrderModifyFirstWarning;
        public DateTime? OrderModifyLastChanceWarning;
        public DateTime? OrderModifyTooLateWarning;

        public bool InModifyMode;
        public bool ShouldShowModifyOverlay;
        
        /// <summary>
        /// GetOrderHistory reuses this unless it holds errors or a refresh is requested. It is
        /// nulled whenever orders change, so the next read fetches again.
        /// </summary>
        public OrderHistoryResponse orderHistoryCache;
        List<Order> _pendingOrderCache;
        /// <summary>
        /// Filtered on every read to orders whose ExpressOrder matches the current express context,
        /// returning a new list each time. Null means pending orders have not been loaded since the
        /// last reset.
        /// </summary>
        public List<Order> PendingOrderCache
        {
            get
            {
                var allPending = this._pendingOrderCache;
                if (allPending == null) return null;

                return allPending
                    .Where(order => order.ExpressOrder == ExpressService.Instance.ExpressContextEnabled)
                    .ToList();
            }
            set { _pendingOrderCache = value; }
        }

        public event Action OrderSubmitted;
        /// <summary>
        /// True while a modify submit or cancel runs. ShowModifyModePopupWarnings returns at once
        /// in that window so warnings don't fire mid-transition.
        /// </summary>
        bool isSubmitting;
        public event Action<bool> OrderModifyStatusChanged;

        /// <summary>
        /// OrderModify turns ShouldShowAreaChangeOverlay off before it restores the cart's address.
        /// </summary>
        public bool ShouldShowAddToPendingOverlay = true;
        public bool ShouldShowAreaChangeOverlay = true;

        /// <summary>
        /// Login and logout both reset state through RefreshAll. The handler attached here is
        /// subscribed before any outside code can subscribe, so it runs first on every submit and
        /// cancel.
        /// </summary>
        private OrderService()
        {
            AccountService.Instance.OnLogoutAction += RefreshAll;
            AccountService.Instance.OnLoginAction += RefreshAll;

            OrderSubmitted += () =>
                              {
                                  orderHistoryCache = null;
                                  CurrentOrderModificationCutoffTime = null;
                                  OrderModifyFirstWarning = null;
                                  OrderModifyLastChanceWarning = null;
                                  OrderModifyTooLateWarning = null;
                              };

        }

        /// <summary>
        /// Lets outside code raise OrderSubmitted, which also clears the history cache and the
        /// warning times through the constructor's handler.
        /// </summary>
        public void UpdateOrderSubmittedState()
        {
            this.OrderSubmitted?.Invoke();
        }

        /// <summary>
        /// Clears per-user caches and warning times. Listeners are notified only if modify mode was
        /// active at the time.
        /// </summary>
        void RefreshAll()
        {
            orderHistoryCache = null;
            _pendingOrderCache = null;
            LastCreatedOrder = null;
            CurrentOrderModificationCutoffTime = null;
            OrderModifyFirstWarning = null;
            OrderModifyLastChanceWarning = null;
            OrderModifyTooLateWarning = null;
            if (InModifyMode)
            {
                InModifyMode = false;
                InvokeOrderModifyStatusChanged(false);
            }
        }

        /// <summary>
        /// Dispatches the event onto the main thread when needed. Any exception that reaches this
        /// call is logged rather than rethrown, so the caller's flow continues.
        /// </summary>
        void InvokeOrderModifyStatusChanged(bool isEndingModifyMode)
        {
            try
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    OrderModifyStatusChanged?.Invoke(isEndingModifyMode);
                });
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "");
            }
        }

        /// <summary>
        /// On success it clears the history cache and raises OrderSubmitted before the optional
        /// details fetch. With awaitOrderDetails, the fetched details go to both LastCreatedOrder
        /// and the response. An InvalidReservation failure is only tracked in analytics, and the
        /// response is returned in every case.
        /// </summary>
        public async Task<SubmitOrderResponse> SubmitOrder(bool awaitOrderDetails = false, bool isDelPassCart = false)
        {
            // The spinner handle is disposed when the using block exits, including when an await
            // throws.
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                var response = await FdApiClient.Instance.GetResponse<SubmitOrderResponse>(new SubmitOrderRequest() { DlvPassCart = isDelPassCart });
                if (!response.HasErrors)
                {
                    orderHistoryCache = null;
                    OrderSubmitted?.Invoke();
                    if (awaitOrderDetails)
                    {
                        var orderDetails = await OrderService.Instance.GetOrderDetails(response.OrderNumber.Value);
                        LastCreatedOrder = new Order { Id = response.OrderNumber.Value, OrderDetails = orderDetails };
                        response.OrderDetails = orderDetails;
                    }
                }
                else if (response.InvalidReservation)
                {
                    AnalyticsService.TrackExpiredTimeslotError();
                }

                return response;
            }
        }

        /// <summary>
        /// Any active modify session is cancelled first. The cache is cleared and OrderSubmitted
        /// raised even when the cancel fails, so history is refetched either way.
        /// </summary>
        public async Task<OrderCancelResponse> CancelOrder(long orderId)
        {
            if (InModifyMode) await OrderModifyCancel();
            var response = await FdApiClient.Instance.GetResponse<OrderCancelResponse>(new OrderCancelRequest() { OrderId = orderId });
            if (response.Status == ResponseStatus.SUCCESS)
            {
                LastCancelledOrderId = orderId;
                LastCreatedOrder = null;
            }
            orderHistoryCache = null;
            OrderSubmitted?.Invoke();

            return response;
        }

        /// <summary>
        /// Waits for login to settle and returns null when logged out or when history has errors.
        /// It then picks the modifiable or trackable greeting order with the earliest OrderDate and
        /// loads its details. Example: eligible orders dated A before B gives A.
        /// </summary>
        public async Task<Order> GetGreetingOrderDetail()
        {
            await AccountService.Instance.WaitForLogin();
            if (!AccountService.Instance.IsLoggedIn) return null;
            var response = await GetOrderHistory();
            if (response.HasErrors) return null;

            var greetingOrder = response.Orders.FindAll(o => o.IsOnGreeting && (o.Modifiable || o.Trackable)).OrderBy(o => o.OrderDate).FirstOrDefault();
            if (greetingOrder != null)
            {
                greetingOrder.OrderDetails = await OrderService.Instance.GetOrderDetails(greetingOrder.Id);
            }

            return greetingOrder;
        }

        /// <summary>
        /// Returns the cache when it exists, has no errors and no refresh is asked. Otherwise it
        /// refetches and rebuilds the pending cache from modifiable orders with status "Submitted"
        /// or "Processing".
        /// </summary>
        public async Task<OrderHistoryResponse> GetOrderHistory(bool refreshCached = false)
        {
            if (orderHistoryCache != null && !orderHistoryCache.HasErrors && !refreshCached)
            {
                return orderHistoryCache;
            }

            orderHistoryCache = await FdApiClient.Instance.GetResponse<OrderHistoryResponse>(new OrderHistoryRequest());
            PendingOrderCache = orderHistoryCache?.Orders?.FindAll(order => (order.Status == "Submitted" || order.Status == "Processing") && order.Modifiable);

            // Only on a forced refresh are details loaded for orders whose timeslot cutoff date is
            // today or later. Loading them overwrites each order's Status with the detail's
            // status.
            if (refreshCached)
            {
                var tryForToday = orderHistoryCache.Orders?
                    .Where(a => a.DeliveryTimeslot.CutoffDate.Date >= DateTime.Today)
                    .ToList();

                if (tryForToday?.Count > 0)
                {
                    await LoadOrderDetails(tryForToday.ToList());
                }
            }

            return orderHistoryCache;
        }

        /// <summary>
        /// Sends all ids in one request, then matches details back by OrderNumber == Id. An order
        /// with no match gets null details and a null Status. On error the orders are left
        /// unchanged.
        /// </summary>
        public async Task<OrderDetailsResponse> LoadOrderDetails(List<Order> orders)
        {
            var response = await FdApiClient.Instance.GetResponse<OrderDetailsResponse>(new OrderDetailsRequest() { Orders = orders.Select(o => o.Id).ToList() });
            if (!response.HasErrors)
            {
                foreach (var o in orders)
                {
                    o.OrderDetails = response.Orders.Find(od => od.OrderNumber == o.Id);
                    o.Status = o.OrderDetails?.Status;
                }
            }

            return response;
        }

        /// <summary>
        /// Batch variant: returns the response's Orders list as is, with no product-config
        /// preloading.
        /// </summary>
        public async Task<List<OrderDetail>> GetOrderDetails(List<long> orderIds)
        {
            var response = await FdApiClient.Instance.GetResponse<OrderDetailsResponse>(new OrderDetailsRequest() { Orders = orderIds });
            return response.Orders;
        }

        /// <summary>
        /// On success it preloads the product configuration of every line item of the first
        /// returned order through ProductService, then returns that order.
        /// </summary>
        public async Task<OrderDetail> GetOrderDetails(long orderId, bool forReorder = false)
        {
            var response = await FdApiClient.Instance.GetResponse<OrderDetailsResponse>(new OrderDetailsRequest() { Orders = new List<long> { orderId }, forReorder = forReorder });
            if (response != null && !response.HasErrors)
            {
                var firstOrderItem = response.Orders?.FirstOrDefault();
                var productConfigsToPreload = firstOrderItem?.CartDetail?.GetAllLineItems().Select(line => line.ProductConfiguration).ToList();
                await ProductService.Instance.UpdateProductConfigs(productConfigsToPreload, "OrderDetails");
            }

            return response.Orders?.FirstOrDefault();
        }

        /// <summary>
        /// Passes the reservation's timeslot and address fields to their services even when the
        /// response or reservation is null, so nulls flow through.
        /// </summary>
        public async Task<OrderPendingResponse> GetPendingOrders()
        {
            var response = await FdApiClient.Instance.GetResponse<OrderPendingResponse>(new OrderPendingRequest());

            // Links the pending to the timeslot
            TimeSlotService.Instance.UpdateCTReservationDetail(response?.Reservation);
            AddressService.Instance.UpdateCTReservationAddress(response?.Reservation?.ReservationAddress, response?.Reservation?.ReservationAddressId, response?.Reservation?.Address1, response?.Reservation?.Apt);

            return response;
        }

        /// <summary>
        /// Returns only the tracking payload of the response.
        /// </summary>
        public async Task<OrderData> TrackOrder(long orderId)
        {
            var response = await FdApiClient.Instance.GetResponse<TrackOrderResponse>(new TrackOrderRequest() { OrderId = orderId });
            return response.Data;
        }

        /// <summary>
        /// Refuses to start while a session is active, showing and returning an error response.
        /// Otherwise the steps run in order: wait for account initialization, request modify, set
        /// the cutoff and warnings, fetch the cart and order, restore address, payment and
        /// timeslot, then enter modify mode. Listeners get false on both success and failure.
        /// </summary>
        public async Task<OrderModifyResponse> OrderModify(long orderNumber)
        {
            if (InModifyMode)
            {
                var error = new OrderModifyResponse() { ErrorString = "You are already modifying an order. Please save or cancel your changes before you try to modify another order." };
                FdAlertHelper.ShowResponseAlert(error);
                return error;
            }

            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                // Making sure we're done overwriting input state before loading
                await AccountService.Instance.WaitForInitializationTask.Task;

                var response = await FdApiClient.Instance.GetResponse<OrderModifyResponse>(new OrderModifyRequest() { OrderId = orderNumber });

                if (!response.HasErrors)
                {
                    //Set overlay visuals
                    CurrentOrderModificationTimeslotString = response.ReservationDateTime.ToString("ddd") + ", " + response.ReservationTimeRange;
                    CurrentOrderModificationCutoffTime = response.ModificationCutoffTime;
                    // Each warning is set at its offset before the cutoff. For a 14:02 cutoff the
                    // first warning lands at 13:59 and the last-chance warning at 14:01.
                    if (CurrentOrderModificationCutoffTime.HasValue)
                    {
                        OrderModifyFirstWarning = CurrentOrderModificationCutoffTime.Value.Subtract(TimeSpan.FromMinutes(3));
                    }

                    if (CurrentOrderModificationCutoffTime.HasValue)
                    {
                        OrderModifyLastChanceWarning = CurrentOrderModificationCutoffTime.Value.Subtract(TimeSpan.FromMinutes(1));
                    }

                    OrderModifyTooLateWarning = CurrentOrderModificationCutoffTime.Value;
                    ShouldShowModifyOverlay = response.Show;

                    //Get input information for cart label
                    var cart = await CartService.Instance.GetCartDetailCached(true);
                    var order = await Instance.GetOrderDetails(new List<long> { orderNumber });                    

                    // The area-change overlay is suppressed before the address switches to the
                    // cart's delivery address.
                    if (cart.DeliveryAddressId.HasValue)
                    {
                        this.ShouldShowAreaChangeOverlay = false;
                        await AddressService.Instance.SetAddress(cart.DeliveryAddressId.Value, false);
                    }

                    // The payment method from the order details takes priority. The cart's payment
                    // id is used only when the order has none.
                    if(order != null && order.Count > 0 && order[0].PaymentMethod != null)
                    {
                        PaymentService.Instance.SetPayment(order[0].PaymentMethod, null);
                    }
                    else
                    {
                        await PaymentService.Instance.SetPayment(cart.PaymentMethodId.Value, null, isDelPassCart: false);
                    }

                    if (cart.TimeslotId.HasValue)
                    {
                        await TimeSlotService.Instance.ReserveTimeslot(cart.TimeslotId.Value);
                    }                    
                    
                    // Set only after address, payment and timeslot are restored, so
                    // CurrentModifyingOrderId stays null while loading.
                    InModifyMode = true;
                    _currentModifyingOrderId = orderNumber;

                    // Nullable sum: a line with a null ProductConfiguration adds null, and null
                    // plus anything stays null. Example: quantities 2 and null give null, while 2
                    // and 3 give 5.
                    decimal? count = 0m;
                    cart.GetAllLineItems().Each(li => count = count + li.ProductConfiguration?.Quantity);
                    AnalyticsService.OrderModifyStarted(count);
                }
                else
                {
                    AlertHelper.ShowAlert("Error Occured When Attempting to Modify Order #" + orderNumber.ToString());
                }

                InvokeOrderModifyStatusChanged(false);

                return response;
            }
        }

        /// <summary>
        /// Submits through SubmitOrder with the cart's delivery-pass flag. Only on success does it
        /// leave modify mode, clear warnings, bump the user's order count, clear timeslot caches,
        /// reload the cart, reapply the express context and notify listeners with true.
        /// </summary>
        public async Task<SubmitOrderResponse> OrderModifySubmit(bool awaitOrderDetails = false)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                isSubmitting = true;

                var response = await SubmitOrder(awaitOrderDetails, CartService.Instance.IsDeliveryPassCart);

                if (!response.HasErrors)
                {
                    InModifyMode = false;
                    CurrentOrderModificationCutoffTime = null;
                    OrderModifyFirstWarning = null;
                    OrderModifyLastChanceWarning = null;
                    OrderModifyTooLateWarning = null;

                    // Refresh the greeting
                    AccountService.Instance.CurrentUserOrderCount++;
                    TimeSlotService.Instance.ClearTimeslotCache(true, true);

                    // Attempt to refresh mode and be resilient to cart getting lost in transition.
                    await CartService.Instance.GetCartDetailCached(true);
                    // Each branch reapplies the express context value already in effect, so the
                    // mode is refreshed after the cart reload.
                    if (ExpressService.Instance != null && ExpressService.Instance.ExpressContextEnabled)
                    {
                        await ExpressService.Instance.SetExpressContextEnabled(true);
                    }
                    else
                    {
                        await ExpressService.Instance.SetExpressContextEnabled(false);
                    }
                    InvokeOrderModifyStatusChanged(true);
                }
                isSubmitting = false;

                return response;
            }
        }

        /// <summary>
        /// Leaves modify mode and clears the warnings whatever the server returns, then clears
        /// timeslot caches, reloads the cart and notifies listeners with true.
        /// </summary>
        public async Task<OrderModifyCancelResponse> OrderModifyCancel()
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                isSubmitting = true;

                var response = await FdApiClient.Instance.GetResponse<OrderModifyCancelResponse>(new OrderModifyCancelRequest());

                InModifyMode = false;
                CurrentOrderModificationCutoffTime = null;
                OrderModifyFirstWarning = null;
                OrderModifyLastChanceWarning = null;
                OrderModifyTooLateWarning = null;

                // Attempt to refresh mode and be resilient to cart getting lost in transition.
                TimeSlotService.Instance.ClearTimeslotCache(false, true);
                await CartService.Instance.GetCartDetailCached(true);

                InvokeOrderModifyStatusChanged(true);

                isSubmitting = false;
                return response;
            }
        }

        /// <summary>
        /// Set from outside. It is invoked at the last-chance stage to show checkout, and its
        /// returned handle becomes secondAlert.
        /// </summary>
        public Func<IAlertHandle> ShowCheckoutController;
        
        /// <summary>
        /// Handles of open warning alerts, kept so a later stage can close the earlier one.
        /// </summary>
        IAlertHandle firstAlert;
        IAlertHandle secondAlert;

        /// <summary>
        /// Shows each alert one at a time. Ie don't flood the user with alerts
        /// </summary>
        public async void ShowModifyModePopupWarnings()
        {
            // Each stage fires once its time has passed and is nulled so it fires at most once.
            // Because the method is async void, exceptions are caught here, since no caller can
            // observe them.
            if (isSubmitting) return;
            try
            {
                if (InModifyMode)
                {
                    var now = DateTime.Now;

                    //if first warning hasn't been shown and is within tolerance
                    if (OrderModifyFirstWarning != null && OrderModifyFirstWarning <= now)
                    {
                        //within one minute of warning; popup
                        if (now < OrderModifyFirstWarning.Value.AddMinutes(1))
                        {
                            // The first warning pops only if checked within a minute of its time,
                            // and is dropped otherwise. Example: with the warning at 13:59, a
                            // check at 13:59:30 shows it, while one at 14:00:10 skips it.
                            OrderModifyFirstWarning = null;
                            firstAlert = AlertHelper.ShowAlert(string.Format("The clock is ticking! You have {0} left to make changes to your order.", GetCountdownString()));
                            // Clears the handle once the user dismisses the alert, so the
                            // last-chance stage only closes an alert that is still open.
                            firstAlert.ClickedButtonTask.ContinueWith(t => firstAlert = null);
                        }
                        //past warning timeslot; ignore
                        OrderModifyFirstWarning = null;
                    }

                    // Unlike the first warning, this stage fires at any point before the too-late
                    // time, closing the first alert if it is still showing.
                    if (OrderModifyLastChanceWarning != null && OrderModifyLastChanceWarning <= now)
                    {
                        OrderModifyLastChanceWarning = null;
                        //within tolerance
                        if (now < OrderModifyTooLateWarning)
                        {
                            if (firstAlert != null) firstAlert.CloseAlert();

                            OrderModifyLastChanceWarning = null;
                            secondAlert = AlertHelper.ShowAlert("Last call! Our packing pros are putting the finishing touches on your order. Are you ready to save your changes?");
                            var clickedButtonTask = secondAlert.ClickedButtonTask;
                            // The checkout view opens right after the alert, and its handle
                            // replaces secondAlert, which the too-late stage closes.
                            secondAlert = ShowCheckoutController.Invoke();
                        }
                    }

                    //actually too late; cancel and navigate
                    if (OrderModifyTooLateWarning != null && OrderModifyTooLateWarning <= now)
                    {
                        // Past the cutoff, the last alert is closed, the user is told, and the
                        // modify session is cancelled on the server.
                        OrderModifyTooLateWarning = null;

                        secondAlert?.CloseAlert();

                        AlertHelper.ShowAlert("", "Oops, it's too late to make changes to your order now. Your original order is being processed and will be on its way to you soon!");

                        await OrderModifyCancel();
                    }
                }
            }

            catch (Exception ex)
            {
                InsightsHelper.Warn(ex, null);
                Log.ExceptionToString(ex);
            }
        }

        /// <summary>
        /// Same as GetCountdownString but formatted with ToCountdownStringEx, which adds days. The
        /// end time is the modify cutoff in modify mode, else the current timeslot cutoff, else the
        /// result is null.
        /// </summary>
        public string GetCountdownStringEx()
        {
            DateTime endTime;
            if (InModifyMode)
            {
                // A null cutoff becomes DateTime.MinValue, which the clamp below turns into zero
                // remaining and an empty string.
                endTime = CurrentOrderModificationCutoffTime.GetValueOrDefault();
            }
            else if (TimeSlotService.Instance.CurrentTimeSlot != null)
            {
                endTime = TimeSlotService.Instance.CurrentTimeSlot.CutoffDate;
            }
            else
            {
                return null;
            }

            var now = DateTime.Now;
            if (endTime <= now) endTime = now;
            return ToCountdownStringEx(endTime - now);
        }

        public string GetCountdownString()
        {
            DateTime endTime;
            if (InModifyMode)
            {
                endTime = CurrentOrderModificationCutoffTime.GetValueOrDefault();
            }
            else if (TimeSlotService.Instance.CurrentTimeSlot != null)
            {
                endTime = TimeSlotService.Instance.CurrentTimeSlot.CutoffDate;
            }
            else
            {
                return null;
            }

            // A past end time is clamped to now, so the countdown never goes negative and formats
            // as "".
            var now = DateTime.Now;
            if (endTime <= now) endTime = now;
            return ToCountdownString(endTime - now);
        }

        /// <summary>
        /// Builds "Hh Mm Ss " with zero parts omitted and a trailing space. Seconds appear only
        /// under four minutes with no hours, and days are ignored. Examples: 3 min 20 s gives "3m
        /// 20s ", 10 min 5 s gives "10m ", and 1 day 2 h 5 min gives "2h 5m ".
        /// </summary>
        public static string ToCountdownString(TimeSpan timeRemaining)
        {
            var countdownString = "";
            if (timeRemaining.Hours > 0)
                countdownString = countdownString + timeRemaining.Hours + "h ";
            if (timeRemaining.Minutes > 0)
                countdownString = countdownString + timeRemaining.Minutes + "m ";
            if (timeRemaining.Seconds > 0 && timeRemaining.Minutes < 4 && timeRemaining.Hours == 0)
                countdownString = countdownString + timeRemaining.Seconds + "s ";
            return countdownString;
        }

        /// <summary>
        /// Adds a leading days part; the seconds rule is unchanged. Examples: 1 day 2 h 5 min gives
        /// "1d 2h 5m ", and 1 day 0 h 2 min 10 s gives "1d 2m 10s " because Hours is 0.
        /// </summary>
        public static string ToCountdownStringEx(TimeSpan timeRemaining)
        {
            var countdownString = "";
            if (timeRemaining.Days > 0)
                countdownString = timeRemaining.Days + "d ";
            if (timeRemaining.Hours > 0)
                countdownString = countdownString + timeRemaining.Hours + "h ";
            if (timeRemaining.Minutes > 0)
                countdownString = countdownString + timeRemaining.Minutes + "m ";
            if (timeRemaining.Seconds > 0 && timeRemaining.Minutes < 4 && timeRemaining.Hours == 0)
                countdownString = countdownString + timeRemaining.Seconds + "s ";
            return countdownString;
        }

        /// <summary>
        /// Sends the request and discards the response. As async void, its completion and any
        /// exception cannot be awaited by the caller.
        /// </summary>
        public async void DoNotShowOverlay()
        {
            await FdApiClient.Instance.GetResponse<SetOverlayFalseResponse>(new SetOverlayFalse());
        }
    }
}
