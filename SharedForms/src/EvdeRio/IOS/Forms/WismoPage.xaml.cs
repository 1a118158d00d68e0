/*
 * A Xamarin.Forms page that shows one order's event timeline and an unavailable-items warning, and
 * binds its XAML to its own properties. The constructor stores the order, links the timeline's
 * connector lines, sets the warning state from the order's exceptions, and builds commands. The
 * commands and the XAML event handlers do no navigation themselves: they only invoke the public
 * delegates that the host page assigns. The string indexer lets the XAML ask whether the current
 * status code appears in a given string.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using BELLERIA.Data;
using EvdeRio.IOS.Forms.Controls;
using FFImageLoading.Forms;

namespace EvdeRio.IOS.Forms
{
    public partial class WismoPage : ContentPage
    {
        private long _orderId;
        private ICommand _receiptCommand;
        private ICommand _smsCommand;
        private ICommand _hideWarningCommand;
        private ICommand _requestCreditCommand;
        private ICommand _contactUsCommand;
        private bool _hasUnavailableItems;
        private string _exceptionsText;
        private OrderData _orderData;
        private string _orderStatus;

        public long OrderId
        {
            get => _orderId;
            set
            {
                // Each setter returns early on an equal value, so bindings are notified only on a
                // real change.
                if (_orderId == value)
                    return;

                _orderId = value;
                OnPropertyChanged(nameof(OrderId));
            }
        }

        /// <summary>
        /// The host assigns these delegates after construction. Every call site uses ?.Invoke, so
        /// an unset delegate makes the tap do nothing.
        /// </summary>
        public System.Action<long> OpenReceiptPageAction;
        public System.Action OpenSMSPageAction;
        public System.Action OpenMyOrdersAction;
        /// <summary>
        /// Gets the order id together with the original sender and event args of the tap that
        /// started it.
        /// </summary>
        public System.Action<long, object, EventArgs> ModifyOrder;
        public System.Action ShowCreditRequestAction;
        public System.Action ShowContactUsAction;

        public ICommand ReceiptCommand
        {
            get => _receiptCommand;
            set
            {
                if (object.Equals(_receiptCommand, value))
                    return;

                _receiptCommand = value;
                OnPropertyChanged(nameof(ReceiptCommand));
            }
        }

        public ICommand SmsCommand
        {
            get => _smsCommand;
            set
            {
                if (object.Equals(_smsCommand, value))
                    return;

                _smsCommand = value;
                OnPropertyChanged(nameof(SmsCommand));
            }
        }

        public ICommand HideWarningCommand
        {
            get => _hideWarningCommand;
            set
            {
                if (object.Equals(_hideWarningCommand, value))
                    return;

                _hideWarningCommand = value;
                OnPropertyChanged(nameof(HideWarningCommand));
            }
        }

        public ICommand RequestCreditCommand
        {
            get => _requestCreditCommand;
            set
            {
                if (object.Equals(_requestCreditCommand, value))
                    return;

                _requestCreditCommand = value;
                OnPropertyChanged(nameof(RequestCreditCommand));
            }
        }

        public ICommand ContactUsCommand
        {
            get => _contactUsCommand;
            set
            {
                if (object.Equals(_contactUsCommand, value))
                    return;

                _contactUsCommand = value;
                OnPropertyChanged(nameof(ContactUsCommand));
            }
        }

        public WismoPage(long orderId, OrderData orderData)
        {
            InitializeComponent();

            OrderId = orderId;
            OrderData = orderData;

            // Count stays 0 when there is no data or no event list, so the timeline step below is
            // skipped.
            int count = 0;
            if (OrderData != null && OrderData.Events != null)
                count = OrderData.Events.Count;

            // A lone event gets no connector on either side.
            if (count == 1)
            {
                var orderEvent = OrderData.Events.FirstOrDefault();
                orderEvent.DisableBottomLine = orderEvent.DisableTopLine = true;
            }
            else if (count >= 1)
            {
                var firstOrderEvent = OrderData.Events.FirstOrDefault();
                firstOrderEvent.DisableTopLine = true;

                var lastOrderEvent = OrderData.Events.LastOrDefault();
                lastOrderEvent.DisableBottomLine = true;

                // Each event's bottom line takes the colour of the next event's top line, so the
                // joins match. With three events, event 0 ends in event 1's top colour and event 1
                // ends in event 2's top colour. Event 2's bottom line is disabled above.
                for (int i = 1; i < count; i++)
                {
                    var prevEvent = OrderData.Events[i - 1];
                    var nextEvent = OrderData.Events[i];
                    prevEvent.BottomLineColor = nextEvent.TopLineColor;
                }
            }

            var exceptions = orderData?.Exceptions;
            if (exceptions != null && exceptions.Count > 0)
            {
                // Only the first exception's text is shown, with a trailing space added.
                ExceptionsText = string.Format("{0} ", exceptions[0].Text);
                HasUnavailableItems = true;
            }
            else
                HasUnavailableItems = false;

            ReceiptCommand = new Command(() => {
                OpenReceiptPageAction?.Invoke(OrderId);
            });
            SmsCommand = new Command(() => {
                OpenSMSPageAction?.Invoke();
            });
            // Hides the warning without clearing ExceptionsText.
            HideWarningCommand = new Command(() => {
                HasUnavailableItems = false;
            });
            RequestCreditCommand = new Command(() => {
                ShowCreditRequestAction?.Invoke();
            });
            ContactUsCommand = new Command(() => {
                ShowContactUsAction?.Invoke();
            });

            // Set last, once every bound property has its starting value.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public bool HasUnavailableItems
        {
            get => _hasUnavailableItems;
            set
            {
                if (_hasUnavailableItems == value)
                    return;

                _hasUnavailableItems = value;
                OnPropertyChanged(nameof(HasUnavailableItems));
            }
        }

        public string ExceptionsText
        {
            get => _exceptionsText;
            set
            {
                if (string.Equals(_exceptionsText, value, StringComparison.Ordinal))
                    return;

                _exceptionsText = value;
                OnPropertyChanged(nameof(ExceptionsText));
            }
        }

        public OrderData OrderData
        {
            get => _orderData;
            set
            {
                if (object.Equals(_orderData, value))
                    return;


                _orderData = value;
                // "Item" is raised alongside OrderData because the indexer's result depends on
                // OrderData, so bindings that read the indexer can refresh.
                OnPropertyChanged("Item");
                OnPropertyChanged(nameof(OrderData));
                // Listeners re-read HasUnavailableItems here, but this setter does not change its
                // value.
                OnPropertyChanged(nameof(HasUnavailableItems));
            }
        }

        public string OrderStatus
        {
            get => _orderStatus;
            set
            {
                if (string.Equals(_orderStatus, value, StringComparison.Ordinal))
                    return;

                _orderStatus = value;
                OnPropertyChanged(nameof(OrderStatus));
            }
        }

        /// <summary>
        /// Tests by substring, so one argument can hold several codes. If the status code were "B",
        /// both "B" and "A,B" would give true.
        /// </summary>
        public bool this[string orderStatus]
        {
            get
            {
                // Null or empty arguments, and a missing OrderData, both give false.
                if (string.IsNullOrEmpty(orderStatus))
                {
                    return false;
                }
                else if (OrderData != null)
                {
                    var orderStatusCode = OrderData.Status.Code;
                    return orderStatus.Contains(orderStatusCode);
                }

                return false;
            }
        }

        void ClosePage(object sender, EventArgs e)
        {
        }

        void OpenReceiptPage(object sender, EventArgs e)
        {
            OpenReceiptPageAction?.Invoke(OrderId);
        }
        void OpenSmsPage(object sender, EventArgs e)
        {
            OpenSMSPageAction?.Invoke();
        }
        void OpenMyOrdersPage(object sender, EventArgs e)
        {
            OpenMyOrdersAction?.Invoke();
        }

        /// <summary>
        /// The order id is passed along with the sender and args, so the host can tell which
        /// control started the change.
        /// </summary>
        void StartModifyOrder(object sender, EventArgs e)
        {
            ModifyOrder?.Invoke(OrderId, sender, e);
        }
    }
}
