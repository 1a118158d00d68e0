/*
 * Xamarin.Forms page that binds to itself and shows a fixed set of benefit titles with their
 * descriptions, plus a command that opens timeslot reservation for the current address. The
 * constructor builds the command and the dictionary first, then sets the binding context.
 */
using System.Collections.Generic;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChefTableBenefitsPage : ContentPage
    {
        private Command _ReserveTimeslotCommand;
        private  Dictionary<string,string> _chefTableBenefits;

        public Command ReserveTimeslotCommand
        {
            get => _ReserveTimeslotCommand;
            set
            {
                // Dictionary and Command compare by reference here, so a new instance with
                // identical contents still raises a change notification.
                if (Equals(_ReserveTimeslotCommand, value))
                    return;
                _ReserveTimeslotCommand = value;
                // With no argument, the caller's name is used, so the notification is for
                // ReserveTimeslotCommand.
                OnPropertyChanged();
            }
        }

        public Dictionary<string, string> ChefTableBenefits
        {
            get => _chefTableBenefits;
            set
            {
                if (Equals(_chefTableBenefits, value))
                    return;
                _chefTableBenefits = value;
                OnPropertyChanged();
            }
        }

        public ChefTableBenefitsPage()
        {
            InitializeComponent();
            ReserveTimeslotCommand = new Command(ReserveTimeslot);
            ChefTableBenefits = new Dictionary<string, string>()
            {
                {"Product Guarantee", "Not satisfied with a product in your order? We will replace it within 24 hours."},
                {"Reserve Delivery Privilege", "Schedule a delivery window upto a week in advance or let us hold a regular space for you each week."},
                {"Dedicated Service Specialists", "Our best agents are equipped to assist you. Email chefstable@grocer.example or call toll free 1-800-555-0100."}
            };
            // Set last, so bindings read properties that already hold values when the context
            // attaches.
            BindingContext = this;
        }

        private void ReserveTimeslot()
        {
            // If no current address is set, the null-conditional passes a null id instead of
            // throwing here.
            FormsHelper.ShowTimeslotsForReservation(BELLERIA.Data.AddressService.Instance.CurrentAddress?.Id, "ChefsTable");
        }
    }
}
