/*
 * Runs a tracking screen in two ways: an order number typed by the user is looked up through
 * OrderService, and a set of bound commands each opens the same status page with an OrderData
 * built in code for one tracking state. The constructor wires most commands to
 * BaseButtonCommandAsync with a status code, and its switch picks a Setup method; the shorted and
 * substituted commands call SetupPackingOrder directly. Every Setup method fills an OrderData with
 * a status, contact fields from SetUserDetails and events from GetTrackingEvent. It then passes
 * the order to ShowWismoPage, which pushes a new modal page on each call.
 */
using System;
using System.Collections.Generic;
using BELLERIA.Data;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdeRio.IOS.Forms {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrackingStepsPage : ContentPage {
        public Action<long, OrderData> ShowStaticWismoPage;

        /// <summary>
        /// Creates one Command per bound control and then makes the page its own BindingContext, so
        /// bindings resolve the command properties on this instance.
        /// </summary>
        public TrackingStepsPage() {
            // Must run first, because it builds the controls declared in the page's XAML,
            // including the OrderNumber control that TrackCustomOrderAsync reads.
            InitializeComponent();
            // Command takes an Action, so the Task from TrackCustomOrderAsync is dropped and the
            // lookup finishes after the tap handler returns; failures of parsing and of the
            // service call are caught inside that method.
            TrackCustomOrderCommand = new Command(() => TrackCustomOrderAsync());
            // Each status command passes a code that BaseButtonCommandAsync switches on, for
            // example SUB reaches SetupOrderConfirmed; false leaves self-credit off, and only the
            // DLV branch reads that flag.
            OrderReceivedCommand = new Command(() => BaseButtonCommandAsync("SUB", false));
            PackingOrderCommand = new Command(() => BaseButtonCommandAsync("PRC", false));
            InTransitCommand = new Command(() => BaseButtonCommandAsync("ENR", false));
            WeAreCloseCommand = new Command(() => BaseButtonCommandAsync("CLS", false));
            YouAreNextCommand = new Command(() => BaseButtonCommandAsync("NXT", false));
            OrderDeliveredCommand = new Command(() => BaseButtonCommandAsync("DLV", false));
            // Uses the same DLV code as OrderDeliveredCommand, but true makes SetupOrderDelivered
            // set AllowSelfCredit on the built order.
            OrderDeliveredSelfCreditsCommand = new Command(() => BaseButtonCommandAsync("DLV", true));

            // NEW, AUF and CAN lead to builders that set neither Is_modifiable nor Modify_text, so
            // those fields keep their OrderData defaults.
            ProcessingOrderCommand = new Command(() => BaseButtonCommandAsync("NEW", false));
            PaymentErrorCommand = new Command(() => BaseButtonCommandAsync("AUF", false));
            OrderCanceledCommand = new Command(() => BaseButtonCommandAsync("CAN", false));

            // Each of the four VS_ codes builds a delayed-delivery state whose first event carries
            // the same code as the status.
            HeavyTrafficCommand = new Command(() => BaseButtonCommandAsync("VS_TRF", false));
            InclementWeatherCommand = new Command(() => BaseButtonCommandAsync("VS_WTR", false));
            TechnicalIssuesCommand = new Command(() => BaseButtonCommandAsync("VS_TEC", false));
            DeliveryDelayCommand = new Command(() => BaseButtonCommandAsync("VS_GEN", false));

            // UNKNOWN_STATUS has its own switch case, and that case builds an order whose status
            // code is UNKNOWN.
            UnknownStatusCommand = new Command(() => BaseButtonCommandAsync("UNKNOWN_STATUS", false));
            // UNKNOWN_EVENT has no switch case, so it reaches the default branch and
            // SetupUnknownEventState; any other unlisted code lands there as well.
            UnknownEventCommand = new Command(() => BaseButtonCommandAsync("UNKNOWN_EVENT", false));

            // DAT, REF and OR each build an order with exactly one event and no modification
            // fields.
            DeliveryAttemptedCommand = new Command(() => BaseButtonCommandAsync("DAT", false));
            UndeliverableCommand = new Command(() => BaseButtonCommandAsync("REF", false));
            OrderRefusedCommand = new Command(() => BaseButtonCommandAsync("OR", false));

            // These three bypass the switch and call SetupPackingOrder with hasUnavailableItems
            // true and exactly one named flag, so SetupExceptionIfNeeded adds one exception with
            // that flag's text and count.
            ShortedCommand = new Command(() => SetupPackingOrder(true, isShorted: true));
            SubstitutedCommand = new Command(() => SetupPackingOrder(true, isSubstituted: true));
            ShortedAndSubstitutedCommand = new Command(() => SetupPackingOrder(true, isShortedAndSubstituted: true));
            // Set after all commands exist, so every command property already holds its Command
            // when bindings first resolve.
            BindingContext = this;
        }

        /// <summary>
        /// Bindable command for the order-number lookup. Like every command property below, its
        /// setter ignores an equal value; otherwise it stores the value and raises PropertyChanged.
        /// </summary>
        public ICommand TrackCustomOrderCommand {
            get => _trackCustomOrderCommand;
            set {
                // The static object.Equals accepts null on either side, so assigning null while
                // the field is still null returns without a notification.
                if (Equals(_trackCustomOrderCommand, value))
                    return;
                _trackCustomOrderCommand = value;
                // The string must match the property name exactly, or bound views will not refresh
                // when the command is replaced.
                OnPropertyChanged("TrackCustomOrderCommand");
            }
        }
        private ICommand _trackCustomOrderCommand;

        /// <summary>
        /// Wired to VS_TRF, which reaches SetupHeavyTraffic; it uses the same equality check and
        /// notification as TrackCustomOrderCommand.
        /// </summary>
        public ICommand HeavyTrafficCommand {
            get => _heavyTrafficCommand;
            set {
                if (Equals(_heavyTrafficCommand, value))
                    return;
                _heavyTrafficCommand = value;
                OnPropertyChanged("HeavyTrafficCommand");
            }
        }
        private ICommand _heavyTrafficCommand;

        /// <summary>
        /// Wired to CAN, which reaches SetupOrderCanceled.
        /// </summary>
        public ICommand OrderCanceledCommand {
            get => _orderCanceledCommand;
            set {
                if (Equals(_orderCanceledCommand, value))
                    return;
                _orderCanceledCommand = value;
                OnPropertyChanged("OrderCanceledCommand");
            }
        }
        private ICommand _orderCanceledCommand;

        /// <summary>
        /// Wired to AUF, which reaches SetupPaymentError.
        /// </summary>
        public ICommand PaymentErrorCommand {
            get => _paymentErrorCommand;
            set {
                if (Equals(_paymentErrorCommand, value))
                    return;
                _paymentErrorCommand = value;
                OnPropertyChanged("PaymentErrorCommand");
            }
        }
        private ICommand _paymentErrorCommand;

        /// <summary>
        /// Wired to NEW, which reaches SetupProcessingOrder.
        /// </summary>
        public ICommand ProcessingOrderCommand {
            get => _processingOrderCommand;
            set {
                if (Equals(_processingOrderCommand, value))
                    return;
                _processingOrderCommand = value;
                OnPropertyChanged("ProcessingOrderCommand");
            }
        }
        private ICommand _processingOrderCommand;

        /// <summary>
        /// Wired to SUB, which reaches SetupOrderConfirmed, the only builder that marks the order
        /// modifiable.
        /// </summary>
        public ICommand OrderReceivedCommand {
            get => _orderReceivedCommand;
            set {
                if (Equals(_orderReceivedCommand, value))
                    return;
                _orderReceivedCommand = value;
                OnPropertyChanged("OrderReceivedCommand");
            }
        }
        private ICommand _orderReceivedCommand;

        /// <summary>
        /// Wired to PRC, which calls SetupPackingOrder with hasUnavailableItems false, so no
        /// exception list is attached.
        /// </summary>
        public ICommand PackingOrderCommand {
            get => _packingOrderCommand;
            set {
                if (Equals(_packingOrderCommand, value))
                    return;
                _packingOrderCommand = value;
                OnPropertyChanged("PackingOrderCommand");
            }
        }
        private ICommand _packingOrderCommand;

        /// <summary>
        /// Wired to ENR, which reaches SetupInTransitOrder.
        /// </summary>
        public ICommand InTransitCommand {
            get => _inTransitCommand;
            set {
                if (Equals(_inTransitCommand, value))
                    return;
                _inTransitCommand = value;
                OnPropertyChanged("InTransitCommand");
            }
        }
        private ICommand _inTransitCommand;

        /// <summary>
        /// Wired to CLS, which reaches SetupWeAreCloseOrder.
        /// </summary>
        public ICommand WeAreCloseCommand {
            get => _weAreCloseCommand;
            set {
                if (Equals(_weAreCloseCommand, value))
                    return;
                _weAreCloseCommand = value;
                OnPropertyChanged("WeAreCloseCommand");
            }
        }
        private ICommand _weAreCloseCommand;

        /// <summary>
        /// Wired to NXT, which reaches SetupYouAreNextOrder.
        /// </summary>
        public ICommand YouAreNextCommand {
            get => _youAreNextCommand;
            set {
                if (Equals(_youAreNextCommand, value))
                    return;
                _youAreNextCommand = value;
                OnPropertyChanged("YouAreNextCommand");
            }
        }
        private ICommand _youAreNextCommand;

        /// <summary>
        /// Wired to DLV with false, so SetupOrderDelivered leaves AllowSelfCredit false.
        /// </summary>
        public ICommand OrderDeliveredCommand {
            get => _orderDeliveredCommand;
            set {
                if (Equals(_orderDeliveredCommand, value))
                    return;
                _orderDeliveredCommand = value;
                OnPropertyChanged("OrderDeliveredCommand");
            }
        }
        private ICommand _orderDeliveredCommand;

        /// <summary>
        /// Wired to DLV with true, so SetupOrderDelivered sets AllowSelfCredit true.
        /// </summary>
        public ICommand OrderDeliveredSelfCreditsCommand {
            get => _orderDeliveredSelfCreditsCommand;
            set {
                if (Equals(_orderDeliveredSelfCreditsCommand, value))
                    return;
                _orderDeliveredSelfCreditsCommand = value;
                OnPropertyChanged("OrderDeliveredSelfCreditsCommand");
            }
        }
        private ICommand _orderDeliveredSelfCreditsCommand;

        /// <summary>
        /// Wired to VS_WTR, which reaches SetupInclementWeatherTraffic.
        /// </summary>
        public ICommand InclementWeatherCommand {
            get => _inclementWeatherCommand;
            set {
                if (Equals(_inclementWeatherCommand, value))
                    return;
                _inclementWeatherCommand = value;
                OnPropertyChanged("InclementWeatherCommand");
            }
        }
        private ICommand _inclementWeatherCommand;

        /// <summary>
        /// Wired to VS_TEC, which reaches SetupTechnicalIssues.
        /// </summary>
        public ICommand TechnicalIssuesCommand {
            get => _technicalIssuesCommand;
            set {
                if (Equals(_technicalIssuesCommand, value))
                    return;
                _technicalIssuesCommand = value;
                OnPropertyChanged("TechnicalIssuesCommand");
            }
        }
        private ICommand _technicalIssuesCommand;

        /// <summary>
        /// Wired to VS_GEN, which reaches SetupDeliveryDelay.
        /// </summary>
        public ICommand DeliveryDelayCommand {
            get => _deliveryDelayCommand;
            set {
                if (Equals(_deliveryDelayCommand, value))
                    return;
                _deliveryDelayCommand = value;
                OnPropertyChanged("DeliveryDelayCommand");
            }
        }
        private ICommand _deliveryDelayCommand;

        /// <summary>
        /// Wired to UNKNOWN_STATUS, which reaches SetupUnknownStatusState through its own case.
        /// </summary>
        public ICommand UnknownStatusCommand {
            get => _unknownStatusCommand;
            set {
                if (Equals(_unknownStatusCommand, value))
                    return;
                _unknownStatusCommand = value;
                OnPropertyChanged("UnknownStatusCommand");
            }
        }
        private ICommand _unknownStatusCommand;

        /// <summary>
        /// Wired to UNKNOWN_EVENT, which reaches SetupUnknownEventState only through the switch's
        /// default branch.
        /// </summary>
        public ICommand UnknownEventCommand {
            get => _unknownEventCommand;
            set {
                if (Equals(_unknownEventCommand, value))
                    return;
                _unknownEventCommand = value;
                OnPropertyChanged("UnknownEventCommand");
            }
        }
        private ICommand _unknownEventCommand;

        /// <summary>
        /// Wired to DAT, which reaches SetupDeliveryAttempted.
        /// </summary>
        public ICommand DeliveryAttemptedCommand {
            get => _deliveryAttemptedCommand;
            set {
                if (Equals(_deliveryAttemptedCommand, value))
                    return;
                _deliveryAttemptedCommand = value;
                OnPropertyChanged("DeliveryAttemptedCommand");
            }
        }
        private ICommand _deliveryAttemptedCommand;

        /// <summary>
        /// Wired to REF, which reaches SetupUndeliverable.
        /// </summary>
        public ICommand UndeliverableCommand {
            get => _undeliverableCommand;
            set {
                if (Equals(_undeliverableCommand, value))
                    return;
                _undeliverableCommand = value;
                OnPropertyChanged("UndeliverableCommand");
            }
        }
        private ICommand _undeliverableCommand;

        /// <summary>
        /// Wired to OR, which reaches SetupOrderRefused, the builder that uses a different fixed
        /// order id.
        /// </summary>
        public ICommand OrderRefusedCommand {
            get => _orderRefusedCommand;
            set {
                if (Equals(_orderRefusedCommand, value))
                    return;
                _orderRefusedCommand = value;
                OnPropertyChanged("OrderRefusedCommand");
            }
        }
        private ICommand _orderRefusedCommand;

        /// <summary>
        /// Calls SetupPackingOrder with isShorted, which yields the shorted text and a
        /// Shorted_count of 4.
        /// </summary>
        public ICommand ShortedCommand {
            get => _shortedCommand;
            set {
                if (Equals(_shortedCommand, value))
                    return;
                _shortedCommand = value;
                OnPropertyChanged("ShortedCommand");
            }
        }
        private ICommand _shortedCommand;

        /// <summary>
        /// Calls SetupPackingOrder with isSubstituted, which yields the substituted text and a
        /// Substitute_count of 4.
        /// </summary>
        public ICommand SubstitutedCommand {
            get => _substitutedCommand;
            set {
                if (Equals(_substitutedCommand, value))
                    return;
                _substitutedCommand = value;
                OnPropertyChanged("SubstitutedCommand");
            }
        }
        private ICommand _substitutedCommand;

        /// <summary>
        /// Calls SetupPackingOrder with isShortedAndSubstituted, which yields the combined text and
        /// a Shorted_sub_count of 4.
        /// </summary>
        public ICommand ShortedAndSubstitutedCommand {
            get => _shortedAndSubstitutedCommand;
            set {
                if (Equals(_shortedAndSubstitutedCommand, value))
                    return;
                _shortedAndSubstitutedCommand = value;
                OnPropertyChanged("ShortedAndSubstitutedCommand");
            }
        }
        private ICommand _shortedAndSubstitutedCommand;

        /// <summary>
        /// Looks up the order typed into OrderNumber and shows its status page. It shows a
        /// not-found page when parsing fails, the service call fails or the returned data carries
        /// an error; blank input does nothing.
        /// </summary>
        private async Task TrackCustomOrderAsync() {
            // Null or empty text returns without pushing any page. Text made only of spaces is not
            // empty, so it reaches the parse and fails there.
            if (!string.IsNullOrEmpty(OrderNumber.Text)) {
                long orderId;
                OrderData orderData;
                try {
                    // Convert.ToInt64 parses with the current culture and allows surrounding
                    // whitespace and a sign, so " 42 " becomes 42. Letters throw FormatException,
                    // and values past the long range throw OverflowException.
                    orderId = Convert.ToInt64(OrderNumber.Text);
                    orderData = await OrderService.Instance.TrackOrder(orderId);
                } catch (Exception) {
                    // Any failure, whether from parsing or from TrackOrder, resets both values, so
                    // the check below falls through to the not-found page; for example "12ab"
                    // leaves orderData null.
                    orderId = 0;
                    orderData = null;
                }
                // A result counts as found only when it is non-null and its Error is null, so a
                // returned object with Error set is treated as not found.
                if (orderData != null && orderData.Error == null) {
                    ShowWismoPage(orderId, orderData);
                } else {
                    // The not-found page is wrapped in a NavigationPage with the same bar color as
                    // ShowWismoPage, so both modals carry a navigation bar.
                    OrderNotFoundPage notFoundPage = new OrderNotFoundPage();
                    NavigationPage page = new NavigationPage(notFoundPage);
                    page.BarBackgroundColor = Color.FromHex("#6da871");
                    // The discard drops the push Task, so the method completes without waiting for
                    // the modal to appear.
                    _ = Navigation.PushModalAsync(page);
                }
            }
        }

        private void ClosePage(object sender, EventArgs e) {
        }

        /// <summary>
        /// Runs synchronously and maps a status code to the Setup method that builds and shows that
        /// state; only the DLV branch reads selfCreditsEnabled.
        /// </summary>
        private void BaseButtonCommandAsync(string trackingStatus, bool selfCreditsEnabled = false) {
            switch (trackingStatus) {
                case "SUB":
                    SetupOrderConfirmed();
                    break;
                case "PRC":
                    // false means there are no unavailable items, so SetupExceptionIfNeeded
                    // attaches nothing.
                    SetupPackingOrder(false);
                    break;
                case "ENR":
                    SetupInTransitOrder();
                    break;
                case "CLS":
                    SetupWeAreCloseOrder();
                    break;
                case "NXT":
                    SetupYouAreNextOrder();
                    break;
                case "DLV":
                    // The same code serves both delivered commands, and the flag alone decides
                    // AllowSelfCredit.
                    SetupOrderDelivered(selfCreditsEnabled);
                    break;
                case "NEW":
                    SetupProcessingOrder();
                    break;
                case "AUF":
                    SetupPaymentError();
                    break;
                case "CAN":
                    SetupOrderCanceled();
                    break;
                case "VS_TRF":
                    SetupHeavyTraffic();
                    break;
                case "VS_WTR":
                    SetupInclementWeatherTraffic();
                    break;
                case "VS_TEC":
                    SetupTechnicalIssues();
                    break;
                 case "VS_GEN":
                    SetupDeliveryDelay();
                    break;
                // The builder for this key sets the status code to UNKNOWN, while
                // SetupUnknownEventState is the one that sets UNKNOWN_STATUS.
                case "UNKNOWN_STATUS":
                    SetupUnknownStatusState();
                    break;
                case "DAT":
                    SetupDeliveryAttempted();
                    break;
                case "REF":
                    SetupUndeliverable();
                    break;
                case "OR":
                    SetupOrderRefused();
                    break;
                // Reached by UNKNOWN_EVENT, by null and by any code not listed above, such as a
                // misspelled one, so every call still pushes a page.
                default:
                    SetupUnknownEventState();
                    break;
            }
        }

        /// <summary>
        /// Builds an order whose status code is UNKNOWN_STATUS, with three events carrying
        /// UNKNOWN_STATUS, UNKNOWN_EVENT and CRO, then shows it.
        /// </summary>
        private void SetupUnknownEventState() {
            // Every builder except SetupOrderRefused uses this same fixed id for both the
            // OrderData and the page.
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "UNKNOWN_STATUS",
                    Description = "Something is wrong",
                    Additional_text = "Delivery: Today, 6:30AM - 8AM"
                }
            };
            // Fills the contact fields. All builders call it after the initializer and before
            // assigning Events, and neither step reads fields set by the other.
            SetUserDetails(orderData);

            // Events are listed latest first. The two UNKNOWN entries share one time, so only
            // their position in the list orders them.
            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("We're resolving a technical issue at our facility. Your Delivery will be delayed.", "Thursday", "6:00 PM", "UNKNOWN_STATUS"),
                GetTrackingEvent("We're resolving a technical issue at our facility. Your Delivery will be delayed.", "Thursday", "6:00 PM", "UNKNOWN_EVENT"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            // Each builder ends with this call, so every button press pushes another modal page.
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a status with code UNKNOWN, followed by a matching UNKNOWN event and then the CRO
        /// event.
        /// </summary>
        private void SetupUnknownStatusState() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "UNKNOWN",
                    Description = "Something is wrong",
                    Additional_text = "Delivery: Today, 6:30AM - 8AM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("We're resolving a technical issue at our facility. Your Delivery will be delayed.", "Thursday", "6:00 PM", "UNKNOWN"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds the VS_TEC delay state; the status and the first event share the code, and the
        /// CRO event follows.
        /// </summary>
        private void SetupTechnicalIssues() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "VS_TEC",
                    Description = "Technical Issues",
                    Additional_text = "Delivery: Today, 6:30AM - 8AM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("We're resolving a technical issue at our facility. Your Delivery will be delayed.", "Thursday", "6:00 PM", "VS_TEC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds the VS_GEN delay state, whose event message is shorter than those of the other
        /// VS_ builders.
        /// </summary>
        private void SetupDeliveryDelay() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "VS_GEN",
                    Description = "Delivery Delay",
                    Additional_text = "Delivery: Today, 6:30AM - 8AM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your Delivery will be delayed.", "Thursday", "6:00 PM", "VS_GEN"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }


        /// <summary>
        /// Builds the VS_WTR delay state, with one weather event placed before the CRO event.
        /// </summary>
        private void SetupInclementWeatherTraffic() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "VS_WTR",
                    Description = "Inclement Weather",
                    Additional_text = "Delivery: Today, 6:30AM - 8AM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Our truck encountered difficult road weather conditions. Your Delivery will be delayed.", "Thursday", "6:00 PM", "VS_WTR"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds the VS_TRF state with the VS_TRF, ENR, PRC and CRO events, newest first. The CLS,
        /// NXT and DLV builders repeat these four beneath their own newer events.
        /// </summary>
        private void SetupHeavyTraffic() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "VS_TRF",
                    Description = "Heavy Traffic",
                    Additional_text = "Delivery: Today, 2PM - 2:30PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("There is very heavy traffic on the FDR Drive. Your dekivery will be delayed.", "Thursday", "7:20 PM", "VS_TRF"),
                GetTrackingEvent("Your delivery has left our facility and is now in transit.", "Thursday", "6:30 PM", "ENR"),
                GetTrackingEvent("Your items are being picked and packed for delivery.", "Thursday", "6:00 PM", "PRC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a CAN order with no Is_modifiable or Modify_text set; both of its events carry
        /// the same time.
        /// </summary>
        private void SetupOrderCanceled() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Status = new OrderTrackingStatus {
                    Code = "CAN",
                    Description = "Order Canceled",
                    Additional_text = "This order will not be delivered"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("We have canceled your order per your request.", "Thursday", "2:26 PM", "CAN"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds an AUF payment-error order and leaves the modification fields at their defaults.
        /// </summary>
        private void SetupPaymentError() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Status = new OrderTrackingStatus {
                    Code = "AUF",
                    Description = "Payment Error",
                    Additional_text = "Please check payment details"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("We were unable to receive your order's payment", "Thursday", "6:00 PM", "AUF"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a NEW order with a single NEW event and no CRO event, unlike most builders.
        /// </summary>
        private void SetupProcessingOrder() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Status = new OrderTrackingStatus {
                    Code = "NEW",
                    Description = "Processing Order",
                    Additional_text = "We're gathering your order details"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your order is currently in process. Check back in a few minutes.", "Thursday", "6:00 PM", "NEW")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a SUB order with only the CRO event and Is_modifiable true; no other builder sets
        /// that field to true.
        /// </summary>
        private void SetupOrderConfirmed() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = true,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "SUB",
                    Description = "Order Received",
                    Additional_text = "Delivery: Today, 11AM - 2PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a PRC order. hasUnavailableItems and the three flags pass straight to
        /// SetupExceptionIfNeeded, so PackingOrderCommand gets no exceptions and each shorted or
        /// substituted command gets one.
        /// </summary>
        private void SetupPackingOrder(bool hasUnavailableItems, bool isShorted = false, bool isSubstituted = false, bool isShortedAndSubstituted = false) {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "PRC",
                    Description = "Packing Order",
                    Additional_text = "Delivery: Today, 11AM - 2PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your items are being picked and packed for delivery.", "Thursday", "6:00 PM", "PRC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            // Must run before ShowWismoPage, which hands this orderData to the new page; it does
            // not touch the events already set.
            SetupExceptionIfNeeded(orderData, hasUnavailableItems, isShorted, isSubstituted, isShortedAndSubstituted);

            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Attaches a one-entry exception list and sets a count of 4 for each true flag. Nothing
        /// happens when hasUnavailableItems is false.
        /// </summary>
        private void SetupExceptionIfNeeded(OrderData orderData, bool hasUnavailableItems, bool isShorted = false, bool isSubstituted = false, bool isShortedAndSubstituted = false) {
            if (hasUnavailableItems) {
                List<OrderTrackingException> exceptions = new List<OrderTrackingException>();
                // One exception object is shared by all flags, so its Text comes from the last
                // true flag in the order shorted, substituted, both. With isShorted and
                // isSubstituted both true, the text is the substituted one, while Shorted_count
                // and Substitute_count are both 4. With no flag true, the entry is still added
                // with Text unset.
                OrderTrackingException exception = new OrderTrackingException();
                if (isShorted) {
                    exception.Text = "Some of the items have been shorted.";
                    // Inside this branch hasUnavailableItems is already true, so each of these
                    // conditionals yields 4.
                    orderData.Shorted_count = hasUnavailableItems ? 4 : 0;
                }
                if (isSubstituted) {
                    exception.Text = "Some of the items have been substituted.";
                    orderData.Substitute_count = hasUnavailableItems ? 4 : 0;
                }
                if (isShortedAndSubstituted) {
                    exception.Text = "Items in your order are unavailable and have been substituted.";
                    orderData.Shorted_sub_count = hasUnavailableItems ? 4 : 0;
                }
                
                // Assigning a new list replaces any Exceptions the order already had rather than
                // appending to them.
                exceptions.Add(exception);
                orderData.Exceptions = exceptions;
            }
        }

        /// <summary>
        /// Builds the ENR state with ENR, PRC and CRO events; the PRC and CRO entries match those
        /// from SetupPackingOrder.
        /// </summary>
        private void SetupInTransitOrder() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "ENR",
                    Description = "In Transit",
                    Additional_text = "Delivery: Today, 8PM - 10PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your delivery has left our facility and is now in transit.", "Thursday", "6:30 PM", "ENR"),
                GetTrackingEvent("Your items are being picked and packed for delivery.", "Thursday", "6:00 PM", "PRC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds the CLS state by placing a CLS event on top of the four-event history from
        /// SetupHeavyTraffic.
        /// </summary>
        private void SetupWeAreCloseOrder() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "CLS",
                    Description = "We're Close",
                    Additional_text = "Delivery: Today, 8PM - 10PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your delivery is in your neighborhood!", "Thursday", "7:30 PM", "CLS"),
                GetTrackingEvent("There is very heavy traffic on the FDR Drive. Your dekivery will be delayed.", "Thursday", "7:20 PM", "VS_TRF"),
                GetTrackingEvent("Your delivery has left our facility and is now in transit.", "Thursday", "6:30 PM", "ENR"),
                GetTrackingEvent("Your items are being picked and packed for delivery.", "Thursday", "6:00 PM", "PRC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds the NXT state by placing an NXT event on top of the CLS history.
        /// </summary>
        private void SetupYouAreNextOrder() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "NXT",
                    Description = "You're Next!",
                    Additional_text = "Delivery: Today, 8PM - 10PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your delivery is almost at your doorstep!", "Thursday", "7:45 PM", "NXT"),
                GetTrackingEvent("Your delivery is in your neighborhood!", "Thursday", "7:30 PM", "CLS"),
                GetTrackingEvent("There is very heavy traffic on the FDR Drive. Your dekivery will be delayed.", "Thursday", "7:20 PM", "VS_TRF"),
                GetTrackingEvent("Your delivery has left our facility and is now in transit.", "Thursday", "6:30 PM", "ENR"),
                GetTrackingEvent("Your items are being picked and packed for delivery.", "Thursday", "6:00 PM", "PRC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds the DLV state with the full seven-event history. selfCreditsEnabled becomes
        /// AllowSelfCredit, and no other builder sets that field.
        /// </summary>
        private void SetupOrderDelivered(bool selfCreditsEnabled = false) {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Is_modifiable = false,
                AllowSelfCredit = selfCreditsEnabled,
                Modify_text = "Modify before Thu, 6PM",
                Status = new OrderTrackingStatus {
                    Code = "DLV",
                    Description = "Order Delivered",
                    Additional_text = "Arrived at 8:00PM"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your order has been delivered to 12 Sample St, Apt 2", "Thursday", "8:00 PM", "DLV"),
                GetTrackingEvent("Your delivery is almost at your doorstep!", "Thursday", "7:45 PM", "NXT"),
                GetTrackingEvent("Your delivery is in your neighborhood!", "Thursday", "7:30 PM", "CLS"),
                GetTrackingEvent("There is very heavy traffic on the FDR Drive. Your dekivery will be delayed.", "Thursday", "7:20 PM", "VS_TRF"),
                GetTrackingEvent("Your delivery has left our facility and is now in transit.", "Thursday", "6:30 PM", "ENR"),
                GetTrackingEvent("Your items are being picked and packed for delivery.", "Thursday", "6:00 PM", "PRC"),
                GetTrackingEvent("Your estimated delivery is Friday, 11AM - 2PM. You can modify your order before Thursday, 6PM.", "Thursday", "2:26 PM", "CRO")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a DAT order with one DAT event and no modification fields.
        /// </summary>
        private void SetupDeliveryAttempted() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Status = new OrderTrackingStatus {
                    Code = "DAT",
                    Description = "Delivery Attempted",
                    Additional_text = "Please contact customer service"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("We just missed you! An attempt was made to deliver your EvdeRio order. Questions?", "Thursday", "2:18 PM", "DAT")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds a REF order with one REF event and no modification fields.
        /// </summary>
        private void SetupUndeliverable() {
            long orderId = 10314049149;
            OrderData orderData = new OrderData {
                Id = orderId,
                Status = new OrderTrackingStatus {
                    Code = "REF",
                    Description = "Undeliverable",
                    Additional_text = "Please contact customer service"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("Your order could not be delivered to 100 Example Avenue.", "Thursday", "3:25 PM", "REF")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Builds an OR order. It is the only builder with a different fixed order id, which it
        /// passes to both the OrderData and ShowWismoPage.
        /// </summary>
        private void SetupOrderRefused() {
            long orderId = 10315849210;
            OrderData orderData = new OrderData {
                Id = orderId,
                Status = new OrderTrackingStatus {
                    Code = "OR",
                    Description = "Order Refused",
                    Additional_text = "This order was not delivered"
                }
            };
            SetUserDetails(orderData);

            orderData.Events = new List<OrderTrackingEvent> {
                GetTrackingEvent("The order was refused at point of delivery.", "Thursday", "2:07 PM", "OR")
            };
            ShowWismoPage(orderId, orderData);
        }

        /// <summary>
        /// Packs four display strings into an OrderTrackingEvent. Day and hour are stored as given
        /// and never parsed, so the order of events comes only from their position in the caller's
        /// list.
        /// </summary>
        private OrderTrackingEvent GetTrackingEvent(string description, string day, string hour, string eventCode) {
            return new OrderTrackingEvent {
                Event_description = description,
                Event_day = day,
                Event_hour = hour,
                Event_code = eventCode
            };
        }

        /// <summary>
        /// Overwrites the name, address, apartment, phone and instruction fields on the given
        /// order. Every builder calls it, so changing these values changes all built states at
        /// once.
        /// </summary>
        private void SetUserDetails(OrderData orderData) {
            orderData.First_Name = "Jane";
            orderData.Last_Name = "Sample";
            orderData.Address1 = "12 SAMPLE ST";
            orderData.Apt = "2";
            orderData.Phone_number = "(555) 010-0100";
            orderData.Special_instructions = "Make sure the order is fresh!";
        }

        /// <summary>
        /// Shared exit for the lookup and for every builder: wraps a new WismoPage in a
        /// NavigationPage with a colored bar and pushes it modally.
        /// </summary>
        private void ShowWismoPage(long orderId, OrderData orderData) {
            WismoPage wismoPage = new WismoPage(orderId, orderData);
            NavigationPage page = new NavigationPage(wismoPage);
            page.BarBackgroundColor = Color.FromHex("#6da871");
            // The returned Task is not awaited, so the method returns before the modal is shown.
            Navigation.PushModalAsync(page);
        }
    }
}
