/*
 * Shows an order's progress as one of two images chosen from a short status code. Three string
 * bindable properties back the public properties, and only the status property has a change
 * callback. That callback shows either topImage or bottomImage and sets its Source to an image
 * name picked by the code. The text and description values are only stored by this code. topImage
 * and bottomImage come from the markup that InitializeComponent loads, so the callback depends on
 * construction having finished.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdeRio.IOS.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderStatusControl : ContentView
    {
        public OrderStatusControl()
        {
            // This creates topImage and bottomImage, which OrderStatusChanged dereferences, so no
            // status change should reach the callback before this call.
            InitializeComponent();
        }

        public string OrderStatus
        {
            get { return (string)GetValue(OrderStatusProperty); }
            set
            {
                // An ordinal, case-sensitive comparison skips SetValue and the notification when
                // the value is unchanged. For example, setting "NEW" twice does nothing the second
                // time.
                if (string.Equals(OrderStatus, value, StringComparison.Ordinal))

                    return;

                SetValue(OrderStatusProperty, value);
                // Raises PropertyChanged with the caller's member name, here OrderStatus.
                OnPropertyChanged();
            }
        }

        public string OrderStatusText
        {
            get { return (string)GetValue(OrderStatusTextProperty); }
            set
            {
                if (string.Equals(OrderStatusText, value, StringComparison.Ordinal))

                    return;

                SetValue(OrderStatusTextProperty, value);
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                if (string.Equals(Description, value, StringComparison.Ordinal))

                    return;

                SetValue(DescriptionProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The default is null and the mode is TwoWay. OrderStatusChanged runs when the stored
        /// value changes, so no image state is applied until a status is set.
        /// </summary>
        public static readonly BindableProperty OrderStatusProperty = BindableProperty.Create(
            nameof(OrderStatus),
            typeof(string),
            typeof(OrderStatusControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: OrderStatusChanged);

        /// <summary>
        /// The default is an empty string rather than null, so a reader gets "" before any value is
        /// assigned.
        /// </summary>
        public static readonly BindableProperty OrderStatusTextProperty = BindableProperty.Create(
            nameof(OrderStatusText),
            typeof(string),
            typeof(OrderStatusControl),
            string.Empty,
            BindingMode.TwoWay);

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            nameof(Description),
            typeof(string),
            typeof(OrderStatusControl),
            string.Empty,
            BindingMode.TwoWay);

        private static void OrderStatusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Null or non-string values fall through without touching the images. For example,
            // clearing the status to null leaves the last image shown.
            var val = newValue as string;
            if (val != null)
            {
                var ct = (OrderStatusControl)bindable;
                // Both images are made visible first, so each case only hides the one it doesn't
                // use. Without this reset, a hide from an earlier status would persist.
                ct.topImage.IsVisible = true;
                ct.bottomImage.IsVisible = true;
                // Matching is exact and case-sensitive. DLV, CAN, DAT, REF and OR use topImage and
                // hide bottomImage. Every other code, including the default, uses bottomImage.
                switch (val)
                {
                    case "NEW":
                        ct.bottomImage.Source = "ProcessingOrder";
                        ct.topImage.IsVisible = false;
                        break;
                    case "SUB":
                        ct.bottomImage.Source = "OrderConfirmed";
                        ct.topImage.IsVisible = false;
                        break;
                    case "PRC":
                        ct.bottomImage.Source = "PackingOrder";
                        ct.topImage.IsVisible = false;
                        break;
                    case "ENR":
                        ct.bottomImage.Source = "InTransit";
                        ct.topImage.IsVisible = false;
                        break;
                    case "CLS":
                        ct.bottomImage.Source = "WeAreClose";
                        ct.topImage.IsVisible = false;
                        break;
                    case "NXT":
                        ct.bottomImage.Source = "YouAreNext";
                        ct.topImage.IsVisible = false;
                        break;
                    case "DLV":
                        ct.topImage.Source = "OrderDelivered";
                        ct.bottomImage.IsVisible = false;
                        break;
                    case "CAN":
                        ct.topImage.Source = "OrderCanceled";
                        ct.bottomImage.IsVisible = false;
                        break;
                    // All four VS_ codes map to the same HeavyTraffic image.
                    case "VS_TRF":
                        ct.bottomImage.Source = "HeavyTraffic";
                        ct.topImage.IsVisible = false;
                        break;
                    case "VS_WTR":
                        ct.bottomImage.Source = "HeavyTraffic";
                        ct.topImage.IsVisible = false;
                        break;
                    case "VS_GEN":
                        ct.bottomImage.Source = "HeavyTraffic";
                        ct.topImage.IsVisible = false;
                        break;
                    case "VS_TEC":
                        ct.bottomImage.Source = "HeavyTraffic";
                        ct.topImage.IsVisible = false;
                        break;
                    case "AUF":
                        ct.bottomImage.Source = "PaymentError";
                        ct.topImage.IsVisible = false;
                        break;
                    case "DAT":
                        ct.topImage.Source = "DeliveryAttempted";
                        ct.bottomImage.IsVisible = false;
                        break;
                    case "REF":
                        ct.topImage.Source = "OrderCanceled";
                        ct.bottomImage.IsVisible = false;
                        break;
                    case "OR":
                        ct.topImage.Source = "OrderCanceled";
                        ct.bottomImage.IsVisible = false;
                        break;
                    // Any unmatched code, for example "new" in lower case or an empty string,
                    // shows UnknownStatus in bottomImage.
                    default:
                        ct.bottomImage.Source = "UnknownStatus";
                        ct.topImage.IsVisible = false;
                        break;
                }
            }
        }
    }
}
