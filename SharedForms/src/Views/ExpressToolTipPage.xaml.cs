/*
 * A popup page that binds to itself, offers a command that closes it, and fills a text property
 * naming the weekday of the last delivery date. The constructor starts the date lookup without
 * awaiting it, so the text arrives after the page appears and reaches the view through
 * property-change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressToolTipPage : PopupPage
    {

        #region Commands

        private ICommand _cmdCloseToolTip;

        public ICommand cmdCloseToolTip
        {
            get => _cmdCloseToolTip;
            set
            {
                if (Equals(_cmdCloseToolTip, value)) return;
                _cmdCloseToolTip = value;
                OnPropertyChanged(nameof(cmdCloseToolTip));
            }
        }

        #endregion

        #region Custom string that names the last delivery day.
        private string _orderThroughDay;

        /// <summary>
        /// Sets and returns the text naming the last delivery day.
        /// </summary>
        public string OrderThroughDay
        {
            get => _orderThroughDay;
            set
            {
                // An ordinal comparison of equal text skips a redundant notification.
                if (string.Equals(_orderThroughDay, value, StringComparison.Ordinal)) return;
                _orderThroughDay = value;
                OnPropertyChanged(nameof(OrderThroughDay));
            }
        }
        #endregion

        public ExpressToolTipPage()
        {
            InitializeComponent();

            cmdCloseToolTip = new Command(CloseToolTip);
            LoadLastDay();

            BindingContext = this;
        }

        private async void LoadLastDay()
        {
            // The cached timeslot lookup runs on a worker thread so the constructor is not
            // blocked.
            var timeslots = await Task.Run(()
                => TimeSlotService.Instance.GetTimeslotsCached(false));

            List<DateTime> _deliveryDates = timeslots?.GetAllDeliveryDates();

            // With no timeslots or no dates, the fallback is six days from now; otherwise the last
            // listed date is used.
            DateTime? selectedDeliveryDate =
                _deliveryDates.IsNullOrEmpty()
                    ? (DateTime.Now.AddDays(6))
                    : (_deliveryDates?.Last());

            // This gives the full weekday name in the current culture plus a trailing space.
            string day = selectedDeliveryDate?.ToString("dddd ");

            OrderThroughDay = $@"Tonight Thru {day}";
        }

        public async void CloseToolTip() {
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
