/*
 * Shows the delivery timeslots for today and tomorrow and lets the user reserve one. Each time the
 * page appears it logs a page view, fetches timeslots off the UI thread, marks the one the service
 * already holds as selected, and publishes them as two titled groups. Tapping a slot checks
 * eligibility and availability, reserves it in the background, and closes the page on success. The
 * constructor's source and address id are passed to analytics and to the reservation call, and the
 * modal flag decides how the page closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressDeliveryTimePage : ContentPage
    {
        /// <summary>
        /// Like the other bindable properties below, this raises PropertyChanged only when the
        /// value really changes. The constructor assigns every command before it makes the page its
        /// own BindingContext.
        /// </summary>
        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _backButtonClickCommand;
        public ICommand BackButtonClickCommand
        {
            get => _backButtonClickCommand;
            set
            {
                if (Equals(_backButtonClickCommand, value)) return;
                _backButtonClickCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _alcoholRestrictedCommand;
        public ICommand AlcoholRestrictedCommand
        {
            get => _alcoholRestrictedCommand;
            set
            {
                if (Equals(_alcoholRestrictedCommand, value)) return;
                _alcoholRestrictedCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LoadTimeslots replaces the whole collection rather than editing it, so the setter's
        /// notification is what makes the list rebind.
        /// </summary>
        private ObservableCollection<Grouping<string, Timeslot>> _timeslots;
        public ObservableCollection<Grouping<string, Timeslot>> Timeslots
        {
            get => _timeslots;
            set
            {
                if (Equals(_timeslots, value)) return;
                _timeslots = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read only by ClosePage to choose between a modal dismissal with a result and plain back
        /// navigation.
        /// </summary>
        private bool _isModal = false;
        public bool IsModal
        {
            get => _isModal;
            set
            {
                if (_isModal == value) return;
                _isModal = value;
                OnPropertyChanged();
            }
        }

        private readonly string Source = null;
        private readonly string AddressId = null;
        /// <summary>
        /// Built once when the page is created, from the device date; with today as 03/07 these
        /// become "Express, 03/07" and "Tomorrow, 03/08".
        /// </summary>
        private readonly string TodayTitle = $"Express, {DateTime.Today:MM/dd}";
        private readonly string TomorrowTitle = $"Tomorrow, {DateTime.Today.AddDays(1):MM/dd}";

        public ExpressDeliveryTimePage(bool isModal = false, string source = null, string addressId = null)
        {
            InitializeComponent();
            // The group header and item templates are created in code and set before any data is
            // bound.
            ItemsListView.GroupHeaderTemplate = CreateHeaderTemplate();
            ItemsListView.ItemTemplate = LoadDataTemplate();
            Title = "Delivery Time";

            // The default back button is hidden; CloseCommand and BackButtonClickCommand both
            // route to ClosePage instead.
            NavigationPage.SetHasBackButton(this, false);
            IsModal = isModal;
            Source = source;
            AddressId = addressId;
            CloseCommand = new Command(ClosePage);
            BackButtonClickCommand = new Command(ClosePage);
            AlcoholRestrictedCommand = new Command(AlcoholRestrictedTapped);
            BindingContext = this;
        }

        private void ClosePage()
        {
            // A modal page reports the result code "Ok" to its caller when it is dismissed.
            if (IsModal)
            {
                FormsHelper.NavigateBack(true, resultCode: "Ok");
            }
            else
            {
                FormsHelper.NavigateBack();
            }
        }

        private void AlcoholRestrictedTapped()
        {
            AlertHelper.ShowAlert("", "We can't bring you booze at that time (sorry, it's the law). Pick another timeslot to get happy!");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AnalyticsService.PageView("DeliveryTime", Source);
            FormsHelper.SetToolbarTitle(Title);

            // The list reloads on every appearance, so returning to the page refreshes
            // availability and the current selection.
            LoadTimeslots();
        }

        private async void LoadTimeslots()
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            // The fetch runs on the thread pool so the spinner keeps animating; the rest of the
            // method resumes on the calling context.
            var timeslots = await Task.Run(() => TimeSlotService.Instance.GetTimeslots());
            // Only a slot whose Id matches the service's current timeslot gets Selected = true. If
            // there is no current slot, each slot is compared against null.
            timeslots?.TimeSlots.Each(t => t.Selected = t.Id == TimeSlotService.Instance.CurrentTimeSlot?.Id);

            if (timeslots != null)
            {
                var timeSlotToday = timeslots.TimeSlotsToday();
                var timeSlotTomorrow = timeslots.TimeSlotsTomorrow();
                
                var tempTimeslots = new ObservableCollection<Grouping<string, Timeslot>>();

                // The groups are added in a fixed order, today first; either group may hold no
                // slots.
                tempTimeslots.Add(new Grouping<string, Timeslot>(TodayTitle, timeSlotToday));
                tempTimeslots.Add(new Grouping<string, Timeslot>(TomorrowTitle, timeSlotTomorrow));

                Timeslots = tempTimeslots;
            }
            else //no timeslots returned fo today or tomorrow
            {
                var alertHandler = AlertHelper.ShowAlert("No timeslots are available, please check back.");
                // Waits for the alert to be dismissed before leaving the page, so the message
                // stays readable.
                var clickStr = await alertHandler.ClickedButtonTask;
                
                ClosePage();
            }

            // Reached on both branches; in the empty case this comes after the alert is dismissed
            // and the page is closed.
            spinner.HideSpinner();
        }

        public void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            if (args.SelectedItem is Timeslot selectedTimeslot)
            {
                // Clearing the selection lets the same row be tapped again. The event this raises
                // carries a null item, which the pattern check above skips.
                ItemsListView.SelectedItem = null;

                try
                {
                    //no preres if source is not from checkout
                    if (Source != "Checkout" && !TimeSlotService.Instance.EligibleForPreReservation)
                    {
                        AlertHelper.ShowAlert("Not eligible for pre-reservation. These timeslots will be available during checkout.");
                        return;
                    }

                    //check if timeslot full/unavailable
                    if (selectedTimeslot.Full || selectedTimeslot.Unavailable)
                    {
                        AlertHelper.ShowAlert("Ooops!", "Sorry, the selected timeslot is no longer available; please choose another one.");
                        return;
                    }
                    
                    //reserve the timeslot
                    ReserveTimeslot(selectedTimeslot);
                }
                catch (Exception e)
                {
                    Log.Exception(e);
                }
            }
        }

        private async void ReserveTimeslot(Timeslot selectedTimeslot)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var response = await Task.Run(() => TimeSlotService.Instance.ReserveTimeslot(selectedTimeslot, AddressId, Source));
            spinner.HideSpinner();

            // On errors the page stays open, so the user can pick a different slot.
            if (response.HasErrors)
            {
                FdAlertHelper.ShowResponseAlert(response);
            }
            else
            {
                if (Source != "Checkout")
                {
                    //parse date - could be EST or EDT
                    var formats = new[] { "ddd MMM dd HH:mm:ss EDT yyyy", "ddd MMM dd HH:mm:ss EST yyyy" };
                    var endTime = response.Notice.ReservationEndTime.DateFromString(formats);
                    // Both parts follow the current culture's short time and long date patterns.
                    var formattedTime = endTime.ToShortTimeString() + " on " + endTime.ToLongDateString();

                    var alertHandler = AlertHelper.ShowAlert($"This timeslot has been reserved! Please note that your reservation will expire if you do not place an order before {formattedTime}");
                    var clickStr = await alertHandler.ClickedButtonTask;
                }

                // Reached only on success: in checkout it closes at once, otherwise after the
                // expiry alert is dismissed.
                ClosePage();
            }
        }
    }
}
