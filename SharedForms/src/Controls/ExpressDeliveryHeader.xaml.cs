/*
 * Builds a header view that shows a switch for express delivery, the labels beside it and, while
 * express is on, the next free delivery slot. The constructor subscribes to address, order-modify,
 * catalog and express-context events, and each of them leads to SetupVisibleState on the main
 * thread. SetupVisibleState reads ExpressService and OrderService to choose the labels, the switch
 * position and whether Innerstack is shown, and it starts a slot lookup when express is on. The
 * text and color fields are static, so every instance reads the values that the most recent call
 * wrote.
 */
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talvador.Core;
using FFImageLoading;
using Rg.Plugins.Popup.Services;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressDeliveryHeader : ContentView
    {
        /// <summary>
        /// Holds the most recent lookup result; a null result or a null end means no slot was
        /// found.
        /// </summary>
        GetNextAvailableTimeslotResponse nextAvailableTimeslotResponse;
        bool allTimeslotSoldOut;
        /// <summary>
        /// Written both before and after the slot lookup, and read through
        /// NextAvailableTimeslotText.
        /// </summary>
        public static string _nextAvailableTimeslotText;
        public static Color _backgroundColorBtn1 = Color.FromRgb(95, 176, 103);
        public static string _expressDeliveryTextStart;
        public static string _expressDeliveryTextCenter;
        public static string _expressDeliveryTextEnd;
     
        bool _isExpressEnabled = false;
        public ExpressDeliveryHeader()
        {
            InitializeComponent();

            // SetupVisibleState also sets IsToggled, which raises this event; the check against
            // ExpressContextEnabled lets those calls pass without calling the service again or
            // logging analytics.
            ExpressSwitch.Toggled += async (s, e) =>
            {
                if (ExpressSwitch.IsToggled != ExpressService.Instance.ExpressContextEnabled)
                {
                    if (ExpressSwitch.IsToggled)
                    {
                        // The switch stays disabled while the service call runs on a worker
                        // thread, so the user cannot toggle it again until that call returns.
                        ExpressSwitch.IsEnabled = false;
                        await Task.Run(() => ExpressService.Instance.SetExpressContextEnabled(true));
                        ExpressSwitch.IsEnabled = true;
                        BELLERIA.Data.AnalyticsService.TrackExpressToggleState("ON");
                    }
                    else
                    {
                        ExpressSwitch.IsEnabled = false;
                        await Task.Run(() => ExpressService.Instance.SetExpressContextEnabled(false));
                        ExpressSwitch.IsEnabled = true;
                        BELLERIA.Data.AnalyticsService.TrackExpressToggleState("OFF");
                    }
                }
            };
            AddressService.Instance.CurrentAddressChanged += async () =>
            {
                // Waits on the eligibility task off the UI thread; SetupVisibleState then sets
                // IsExpressEnabled again from ExpressEligible and the modify-mode flag.
                IsExpressEnabled = await Task.Run(() => ExpressService.Instance.GetExpressEligible.Task);
                Device.BeginInvokeOnMainThread(() => SetupVisibleState());
            };
            OrderService.Instance.OrderModifyStatusChanged += (isEndingModifyMode) =>
            {
                Device.BeginInvokeOnMainThread(() => SetupVisibleState());
            };
            BELLERIA.Data.ExpressService.Instance.OnCatalogUpdated += () =>
            {
                Device.BeginInvokeOnMainThread(() => SetupVisibleState());
            };
            BELLERIA.Data.ExpressService.Instance.OnExpressContextUpdated += (enabled) =>
            {
                Device.BeginInvokeOnMainThread(() => SetupVisibleState());
            };
            // Lets the XAML bindings find this control's own properties.
            this.BindingContext = this;
        }
        /// <summary>
        /// Runs the slot lookup on a worker thread and turns the slot's end time into label text
        /// and a button color. The property-change events are raised once at the end, after both
        /// fields hold their final values.
        /// </summary>
        public async void GetNextAvailableTimeslot()
        {
            _nextAvailableTimeslotText = "Processing";
            _backgroundColorBtn1 = Color.FromRgb(252, 199, 70);

            nextAvailableTimeslotResponse = await Task.Run(() => TimeSlotService.Instance.GetNextAvailableTimeslot());
            // The null-conditional guards against a null response, which then falls into the
            // sold-out branch.
            var nextAvailableTimeslot = nextAvailableTimeslotResponse?.end;

            if (nextAvailableTimeslot == null)
            {
                _nextAvailableTimeslotText = "SOLD OUT";
                allTimeslotSoldOut = true;

                _backgroundColorBtn1 = Color.FromRgb(185, 61, 63);
            }
            else
            {
                // The end value is parsed with the current culture's rules.
                DateTime oDate = DateTime.Parse(nextAvailableTimeslot);

                if (oDate.Date == DateTime.Now.Date)
                {
                    // A slot dated today reads "Today", one dated tomorrow reads "Tomorrow", and a
                    // later slot shows its weekday and date. Example: an end of 18:30 today shows "By
                    // Today 6:30 PM".
                    _nextAvailableTimeslotText = "By Today " + oDate.ToString("h:mm tt");
                }
                else if (oDate.Date == DateTime.Now.Date.AddDays(1))
                {
                    _nextAvailableTimeslotText = "By Tomorrow " + oDate.ToString("h:mm tt");
                }
                else
                {
                    // Gives an abbreviated weekday, then month and day with no leading zeros, then
                    // a 12-hour time.
                    _nextAvailableTimeslotText = "By " + oDate.ToString("ddd M/d h:mm tt");
                }

                allTimeslotSoldOut = false;
                _backgroundColorBtn1 = Color.FromRgb(95, 176, 103);
            }
            // Any exception raised by the notifications is caught and dropped, so a failing
            // binding update never reaches this async void method.
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                try
                {
                    this.OnPropertyChanged(nameof(NextAvailableTimeslotText));
                    this.OnPropertyChanged(nameof(BackgroundColorBtn1));
                }
                catch (Exception)
                {
                }
            });
        }
        public string NextAvailableTimeslotText
        {
            get
            {
                return _nextAvailableTimeslotText;
            }
        }
        public string ExpressDeliveryTextStart
        {
            get
            {
                return _expressDeliveryTextStart;
            }
        }
        public string ExpressDeliveryTextCenter
        {
            get
            {
                return _expressDeliveryTextCenter;
            }
        }
        public string ExpressDeliveryTextEnd
        {
            get
            {
                return _expressDeliveryTextEnd;
            }
        }
        public Color BackgroundColorBtn1
        {
            get
            {
                return _backgroundColorBtn1;
            }
        }
        void OnButtonClicked(object sender, EventArgs args)
        {
            ExpressInfoOverlayPage popupPage = new ExpressInfoOverlayPage();
            PopupNavigation.Instance.PushAsync(popupPage);
        }
        /// <summary>
        /// Recomputes the whole visible state. Express counts as enabled only when the service
        /// reports the address eligible and no order is being modified.
        /// </summary>
        void SetupVisibleState()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (BELLERIA.Data.ExpressService.Instance.ExpressEligible && !OrderService.Instance.InModifyMode)
                { 
                    this.IsExpressEnabled = true;                
                    // The label set depends on whether the service text contains "Alcohol"; with
                    // any other text the standard and express labels are used.
                    if (BELLERIA.Data.ExpressService.Instance.ExpressDeliveryText.Contains("Alcohol"))
                    {
                        _expressDeliveryTextStart = "Express Alcohol Delivery:";
                        _expressDeliveryTextCenter = "Off";
                        _expressDeliveryTextEnd = "On";
                    }
                    else
                    {
                        _expressDeliveryTextStart = "Delivery:";
                        _expressDeliveryTextCenter = "Standard";
                        _expressDeliveryTextEnd = "Express";
                    }
                    // Raised only in the eligible branch; when express is not enabled, the labels
                    // keep their last values.
                    this.OnPropertyChanged(nameof(ExpressDeliveryTextStart));
                    this.OnPropertyChanged(nameof(ExpressDeliveryTextCenter));
                    this.OnPropertyChanged(nameof(ExpressDeliveryTextEnd));
                }
                else
                {
                    this.IsExpressEnabled = false;
                }
                FormsHelper.SetExpressVisibility(this.IsExpressEnabled);
                // Setting IsToggled here raises Toggled, but that handler ignores it because the
                // switch now matches the context state.
                if (BELLERIA.Data.ExpressService.Instance.ExpressContextEnabled)
                {
                    ExpressSwitch.IsToggled = true;                    
                    // The Contains check keeps Innerstack from being added twice when this method
                    // runs again while express is already on.
                    if (!Outerstack.Children.Contains(Innerstack))
                        Outerstack.Children.Add(Innerstack);
                    // Each refresh while express is on starts a new slot lookup.
                    GetNextAvailableTimeslot();
                }
                else
                {
                    ExpressSwitch.IsToggled = false;          
                    // Remove leaves the children unchanged if Innerstack was already taken out.
                    Outerstack.Children.Remove(Innerstack);
                }
            });
        }
        public bool IsExpressEnabled
        {
            get => _isExpressEnabled;
            set
            {
                // Equal values return early, so bindings are notified only on a real change.
                if (_isExpressEnabled == value)
                    return;

                _isExpressEnabled = value;
                OnPropertyChanged();
            }
        }
    }
}
