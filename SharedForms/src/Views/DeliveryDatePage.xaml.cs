/*
 * Shows the delivery dates from the cached timeslots, split into a near group and a pre-order
 * group, and hands the tapped date back to the DeliveryTimePage given to the constructor. The
 * constructor starts GetDates, which fetches timeslots on a worker thread and then publishes the
 * grouped list on the main thread. Tapping a date sets it on the time page, asks that page to load
 * its timeslots, and navigates back. The page is its own binding context, so each property raises
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using BELLERIA.Data;
using SharedForms.Models;
using Xamarin.Forms;

namespace SharedForms.Views
{
    
    public partial class DeliveryDatePage : ContentPage
    {

        public ICommand BackButtonClickCommand
        {
            get => _backButtonClickCommand;
            set
            {
                // The equality check skips the PropertyChanged event when the same command is
                // assigned again.
                if (Equals(_backButtonClickCommand, value)) return;
                _backButtonClickCommand = value;
                OnPropertyChanged(nameof(BackButtonClickCommand));
            }
        }

        private List<Grouping<string, DateTime>> _deliveryDatesGrouped;
        public List<Grouping<string, DateTime>> DeliveryDatesGrouped
        {
            get => _deliveryDatesGrouped;
            set
            {
                if (Equals(_deliveryDatesGrouped, value)) return;
                _deliveryDatesGrouped = value;
                OnPropertyChanged(nameof(DeliveryDatesGrouped));
            }
        }


        public bool IsAdvOrder
        {
            get => _isAdvOrder;
            set
            {
                if (_isAdvOrder == value) return;
                _isAdvOrder = value;
                OnPropertyChanged(nameof(IsAdvOrder));
            }
        }

        public DateTime Today { get => _today;
            set
            {
                if (DateTime.Equals(_today, value)) return;
                _today = value;
                OnPropertyChanged(nameof(Today));
            }
        }

        private ICommand _backButtonClickCommand;
        /// <summary>
        /// Captured once, when the page is created, so Today does not move forward while the page
        /// stays open.
        /// </summary>
        private DateTime _today = DateTime.Now;
        private bool _isAdvOrder;
        DeliveryTimePage DeliveryTimePage;

        public DeliveryDatePage(DeliveryTimePage deliveryTimePage)
        {
            InitializeComponent();
            Title = "CHOOSE DATE";
            NavigationPage.SetHasBackButton(this, false);
            DeliveryTimePage = deliveryTimePage;
            BackButtonClickCommand = new Command(async () => await Navigation.PopAsync());
            // GetDates is async void and returns at its first await, so the constructor finishes
            // before the dates arrive.
            GetDates();
            // Setting the binding context after GetDates is harmless, because the list reaches the
            // view later through PropertyChanged.
            BindingContext = this;
        }


        private List<DateTime> DeliveryDates;
        private List<DateTime> AdvDeliveryDates;
        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("DeliveryDate", "DeliveryDate");
            SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SetToolbarTitle(Title);
        }

        private async void GetDates()
        {
            // A null result leaves DeliveryDatesGrouped unset, so the list stays empty.
            DeliveryTimeslots timeslots =  await Task.Run(() => TimeSlotService.Instance.GetTimeslotsCached());
            if (timeslots != null)
            {
                List<DateTime> dates = timeslots.GetAllDeliveryDates();
                List<DateTime> deliveryDatesList = new List<DateTime>();
                List<DateTime> advDeliveryDatesList = new List<DateTime>();
                if (dates != null)
                {
                    foreach (var date in dates)
                    {
                        // The cutoff includes the time of day: at 10:00 now, a date seven days
                        // ahead at 00:00 is near, and the same date at 12:00 is pre-order.
                        if (date <= DateTime.Now.AddDays(7))
                        {
                            deliveryDatesList.Add(date);
                        }
                        else
                        {
                            advDeliveryDatesList.Add(date);
                            // Set to true when any date is beyond the cutoff; nothing in this
                            // branch sets it back to false.
                            IsAdvOrder = true;
                        }

                        // These are assigned inside the loop, so an empty dates list leaves both
                        // fields as they were, which is null on a new page.
                        DeliveryDates = deliveryDatesList;
                        AdvDeliveryDates = advDeliveryDatesList;
                    }

                }
                else
                {
                    DeliveryDates = null;
                    AdvDeliveryDates = null;
                    IsAdvOrder = false;
                }

                List<Grouping<string, DateTime>> tempDatesGrouped = new List<Grouping<string, DateTime>>();

                // Only non-empty groups are added; the near group has an empty header, so it shows
                // no title.
                if(DeliveryDates != null && DeliveryDates.Count > 0)
                    tempDatesGrouped.Add(new Grouping<string, DateTime>("", DeliveryDates));              
                if (AdvDeliveryDates != null && AdvDeliveryDates.Count > 0)
                    tempDatesGrouped.Add(new Grouping<string, DateTime>("Pre-order Delivery Timeslots", AdvDeliveryDates));

                // DeliveryDatesGrouped drives the bound list, so it is assigned on the main
                // thread.
                Device.BeginInvokeOnMainThread(() => {
                    DeliveryDatesGrouped = tempDatesGrouped;
                });                
            }
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The pattern match ignores any tapped item that is not a DateTime.
            if (e.Item is DateTime date)
            {
                DeliveryTimePage.SelectedDeliveryDate = date;
                // The time page must have its date set before it loads timeslots, and this page
                // closes only after both steps.
                DeliveryTimePage.LoadTimeslots(DeliveryTimePage.SelectedDeliveryDate);
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.NavigateBack();                
            }
        }
    }
}
