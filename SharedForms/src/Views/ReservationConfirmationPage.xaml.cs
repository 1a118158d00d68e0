/*
 * Shows a confirmation page for the reservation detail held by the shared TimeSlotService
 * instance. The constructor copies that detail into the Reservation property, writes two address
 * labels directly in code, and then binds the page to itself so the XAML reads the remaining
 * properties. Each property setter raises a change notification only when the value actually
 * changes. ClosePageCommand leads back through the shared FormsHelper navigation.
 */
using System;
using System.Windows.Input;
using BELLERIA.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReservationConfirmationPage : ContentPage
    {
        public Action PageDismissed;
        private ReservationDetail _reservation = new ReservationDetail();
        private DateTime _reservationEndTime;
        private bool _isNewReservation;
        
        public ReservationDetail Reservation
        {
            get => _reservation;
            set
            {
                // Returning early on an equal value keeps bindings from refreshing when nothing
                // changed.
                if (Equals(_reservation, value)) return;
                _reservation = value;
                OnPropertyChanged(nameof(Reservation));
            }
        }
        
        public DateTime ReservationEndTime
        {
            get => _reservationEndTime;
            set
            {
                if (Equals(_reservationEndTime, value)) return;
                _reservationEndTime = value;
                OnPropertyChanged(nameof(ReservationEndTime));
            }
        }
        
        public bool IsNewReservation
        {
            get => _isNewReservation;
            set
            {
                if (_isNewReservation == value)
                {
                    return;
                }
                _isNewReservation = value;
                OnPropertyChanged(nameof(IsNewReservation));
            }
        }
        private ICommand closePageCommand;
        public ICommand ClosePageCommand
        {
            get => closePageCommand;
            set
            {
                if (Equals(closePageCommand, value))
                {
                    return;
                }
                closePageCommand = value;
                OnPropertyChanged("ClosePageCommand");
            }
        }

        public ReservationConfirmationPage()
        {
            InitializeComponent();
            ClosePageCommand = new Command(ClosePage);
            Reservation = TimeSlotService.Instance.ReservationDetail;
            // A null reservation or address makes each part an empty string, so no exception is
            // thrown.
            addressLine1.Text = Reservation?.ReservationAddress?.Street1 +
                                Reservation?.ReservationAddress?.Apartment;
            // With every part null, this line still shows ", " followed by a space, because the
            // literals are always appended.
            addressLine2.Text = Reservation?.ReservationAddress?.City + ", " +
                                Reservation?.ReservationAddress?.State + " " +
                                Reservation?.ReservationAddress?.PostalCode;
            // The context is set last, so bindings see the already populated properties when they
            // attach.
            BindingContext = this;
        }
        
        private void ClosePage()
        {
            FormsHelper.NavigateBack(true, false, true, null);
        }
    }
}
