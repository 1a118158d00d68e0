/*
 * Shows the delivery or pickup timeslots for one date in a grouped list and reserves the slot the
 * user taps. The constructor builds the list templates and commands, then loads slots for the date
 * of the current reservation, if there is one. The date button opens a date page that is handed
 * this page. A tap runs eligibility and availability checks, may ask for confirmation, and then
 * reserves on a background thread through TimeSlotService. The page is its own binding context, so
 * each property setter raises a change notification only when the value really changes.
 */
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryTimePage : ContentPage
    {
        #region public properties
        /// <summary>
        /// LoadTimeslots assigns a new Command here on every load, and a new instance never equals
        /// the old one, so each load raises the notification.
        /// </summary>
        public ICommand BackButtonClickCommand
        {
            get => _BackButtonClickCommand;
            set
            {
                if (Equals(_BackButtonClickCommand, value))
                    return;

                _BackButtonClickCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand CloseCommand
        {
            get => _CloseCommand;
            set
            {
                if (Equals(_CloseCommand, value))
                    return;

                _CloseCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand AlcoholRestrictedCommand
        {
            get => _AlcoholRestrictedCommand;
            set
            {
                if (Equals(_AlcoholRestrictedCommand, value))
                    return;

                _AlcoholRestrictedCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectDeliveryDateCommand
        {
            get => _SelectDeliveryDateCommand;
            set
            {
                if (Equals(_SelectDeliveryDateCommand, value))
                    return;

                _SelectDeliveryDateCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each inner list is one group of slots. Lists are compared by reference, so assigning a
        /// new list notifies the bindings but changing the current list in place does not.
        /// </summary>
        public List<List<Timeslot>> TimeslotsGrouped
        {
            get => _timeslotsGrouped;
            set
            {
                if (Equals(_timeslotsGrouped, value))
                    return;

                _timeslotsGrouped = value;
                OnPropertyChanged();
            }
        }

        private DateTime _selectedDeliveryDate = DateTime.Now;
        public DateTime SelectedDeliveryDate
        {
            get => _selectedDeliveryDate;
            set
            {
                if (DateTime.Equals(_selectedDeliveryDate, value))
                    return;

                _selectedDeliveryDate = value;
                OnPropertyChanged();
            }
        }

        public bool ShouldShowDPBar
        {
            get => _shouldShowDPBar;
            set
            {
                if (_shouldShowDPBar == value)
                    return;

                _shouldShowDPBar = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Chooses which navigation call ClosePage makes.
        /// </summary>
        public bool IsModal
        {
            get => _isModal;
            set
            {
                if (_isModal == value)
                    return;

                _isModal = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region private fields
        private List<List<Timeslot>> _timeslotsGrouped;
        private bool _shouldShowDPBar;
        private bool _isModal;
        #endregion

        #region fields
        /// <summary>
        /// A plain field, so changing it raises no notification.
        /// </summary>
        public bool IsAdvOrder = false;
        /// <summary>
        /// Set to false just before the date page opens.
        /// </summary>
        private bool ShouldRefreshTimeslots = true;
        private string Source;
        private long? AddressId;
        private DeliveryTimeslots timeslots;
        private List<DateTime> DeliveryDates;
        private List<DateTime> AdvDeliveryDates;
        private ICommand _BackButtonClickCommand;
        private ICommand _CloseCommand;
        private ICommand _AlcoholRestrictedCommand;
        private ICommand _SelectDeliveryDateCommand;
        #endregion

        /// <summary>
        /// A source of "Checkout" skips the pre-reservation check and the confirmation prompt in
        /// OnItemSelected, and closes the page after a successful reservation. addressId goes to
        /// the reservation call as a string, or as null when absent.
        /// </summary>
        public DeliveryTimePage(bool isModal = false, string source = null, long? addressId = null)
        {
            InitializeComponent();
            ItemsListView.GroupHeaderTemplate = CreateSpacerTemplate();
            // This page is passed to each cell template as its parent value, and group headers are
            // drawn as spacers.
            ItemsListView.ItemTemplate = new DataTemplate(new DeliveryTimeCellTemplate { parentValues = new object[] { this } }.LoadDataTemplate);

            // The title reflects the pickup choice at construction time only.
            Title = $"{(AddressService.PickupIsSelected ? "PICKUP" : "DELIVERY")} TIME";
            // The default back button is hidden, so the page closes only through CloseCommand or
            // BackButtonClickCommand.
            NavigationPage.SetHasBackButton(this, false);

            IsModal = isModal;
            Source = source;

            AddressId = addressId;

            CloseCommand = new Command(ClosePage);
            BackButtonClickCommand = new Command(ClosePage);
            AlcoholRestrictedCommand = new Command(AlcoholRestrictedTapped);
            SelectDeliveryDateCommand = new Command(SelectDeliveryDate);

            // DateTime.MinValue equals default(DateTime), so with no current slot LoadTimeslots
            // treats it as "no date": the list stays enabled and the selected date becomes now.
            var loadDate = DateTime.MinValue;
            if (TimeSlotService.Instance.CurrentTimeSlot != null)
                loadDate = TimeSlotService.Instance.CurrentTimeSlot.StartDZ.Date;

            LoadTimeslots(loadDate);

            // Set last, so the bindings read properties that are already filled in.
            BindingContext = this;
        }

        private void ClosePage()
        {
            if (IsModal)
            {
                // A modal page uses the extended NavigateBack overload and passes "Ok". Otherwise
                // it takes a plain back navigation.
                FormsHelper.NavigateBack(true, false, true, "Ok");
            }
            else
            {
                FormsHelper.NavigateBack(false);
            }
        }

        private void AlcoholRestrictedTapped()
        {
            AlertHelper.ShowAlert("", "We can't bring you booze at that time (sorry, it's the law). Pick another timeslot to get happy!");
        }

        private void SelectDeliveryDate()
        {
            ShouldRefreshTimeslots = false;
            // ShouldRefreshTimeslots is cleared before the date page opens, and that page receives
            // this page as its argument.
            FormsHelper.LoadFormsPageAsFragment(new DeliveryDatePage(this));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so returning from the date page logs another view and sets
            // the toolbar title again.
            AnalyticsService.PageView("DeliveryTime", Source);
            FormsHelper.SetToolbarTitle(Title);
        }

        public async void LoadTimeslots(DateTime forDate)
        {
            var progressSpinner = ProgressHelper.ShowGlobalProgressSpinner();

            // Past dates show a disabled list. For example, yesterday gives false, while today at
            // midnight gives true because it is >= DateTime.Today. The default date also gives
            // true.
            ItemsListView.IsEnabled = forDate == default ||  forDate >= DateTime.Today;
            BackButtonClickCommand = new Command(ClosePage);


            // The default date maps to the current time, so the header never shows MinValue.
            SelectedDeliveryDate = forDate == default ? DateTime.Now : forDate;
            // Load timeslots: TimeRange_Clicked loads the address's slots and shows the chosen
            // date's slots, grouped.
            TimeRange_Clicked(forDate);
            progressSpinner.HideSpinner();
            // Raised explicitly because the setter stays silent when the date has not changed.
            OnPropertyChanged("SelectedDeliveryDate");
        }

        private async void ShowNoTimeslotsAlertAsync()
        {
            // Waits for the user to dismiss the alert, then leaves the page.
            var alertHandler = AlertHelper.ShowAlert("No timeslots are available, please check back.");
            await alertHandler.ClickedButtonTask;
            ClosePage();
        }

        public async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var selectedItem = args.SelectedItem;
            if (!(selectedItem is Timeslot timeslot))
                return;

            // Clearing the selection fires SelectedItemChanged again with null. The type check
            // above then returns early, and the same row can be tapped again.
            ItemsListView.SelectedItem = null;

            IProgressSpinnerHandle spinner = null;
            try
            {
                // The checks run in order: pre-reservation eligibility outside checkout, then slot
                // availability, then confirmation when a reservation already exists.
                if (Source != "Checkout" && !TimeSlotService.Instance.EligibleForPreReservation)
                {
                    AlertHelper.ShowAlert("Ooops!", "Not eligible for pre-reservation. These timeslots will be available during checkout.");
                    return;
                }
                else if (timeslot.Full || timeslot.Unavailable)
                {
                    AlertHelper.ShowAlert("Ooops!", "Sorry, the selected timeslot is no longer available; please choose another one.");
                    return;
                }
                else if (TimeSlotService.Instance.ReservationDetail != null && Source != "Checkout")
                {
                    var alert = AlertHelper.ShowAlert("Confirm Changes", "Are you sure you want to change the time of your current reservation?", "Confirm Changes", "Cancel");
                    var alertResponse = await alert.ClickedButtonTask;
                    // The comparison uses the button text, so any answer other than "Cancel" goes
                    // ahead.
                    if (alertResponse == "Cancel")
                    {
                        return;
                    }
                }

                // Read before the reservation call, so it reflects the state from before this tap.
                var isNewReservation = TimeSlotService.Instance.ReservationDetail == null;
                
                spinner = ProgressHelper.ShowGlobalProgressSpinner();
                // Task.Run keeps the reservation call off the UI thread while the spinner shows.
                var response = await Task.Run(() => TimeSlotService.Instance.ReserveTimeslot(timeslot, AddressId?.ToString(), Source));
                // Hidden before the response is examined. If the call throws, the catch block
                // hides it instead.
                spinner.HideSpinner();

                if (response.HasErrors)
                {
                    AlertHelper.ShowAlert("", response.ErrorString);
                }
                else
                {
                    if (Source != "Checkout")
                    {
                        // Two formats are given that differ only in the zone abbreviation, so the
                        // end time can be read with either abbreviation.
                        string[] formats = { "ddd MMM dd HH:mm:ss EDT yyyy", "ddd MMM dd HH:mm:ss EST yyyy" };
                        var endTime = response.Notice.ReservationEndTime.DateFromString(formats);
                        var formattedEndTime = endTime.ToString("dddd h:mm tt");
                        var deliveryWindow = timeslot.StartDZ.Date.ToString("dddd M/d ") + timeslot.FormattedDelivery();
                        // The confirmation is told whether this was a first reservation or a
                        // change, along with the parsed end time.
                        FormsHelper.ShowTimeslotReservationConfirmation(isNewReservation, endTime);
                    }
                    else
                    {
                        // In checkout, a successful reservation simply returns to the previous
                        // page.
                        ClosePage();
                    }
                }
            }
            catch (Exception e)
            {
                // Because the handler is async void, an exception could not reach the caller. It
                // is logged, the spinner hidden, and the tap does nothing further.
                spinner?.HideSpinner();
                Log.Exception(e);
            }
        }
    }
}
