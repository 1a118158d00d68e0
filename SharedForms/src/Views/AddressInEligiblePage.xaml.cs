/*
 * Shows a page for a given address: on construction it sets the toolbar title, logs an analytics
 * event with the address string and postal code, and binds to itself so the XAML can reach its two
 * commands. NotifyCommand checks the typed email locally, sends it with the address's postal code
 * to the account service, and then either shows the response's error alert or swaps the error
 * layout for the success layout.
 */
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.ViewModels;
using System;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace SharedForms.Views
{
    public partial class AddressInEligiblePage : ContentPage
    {
        private ICommand _browseCommand;
        private ICommand _notifyCommand;

        public ICommand BrowseCommand
        {
            get { return _browseCommand; }
            set
            {
                // Unchanged values are skipped, so a change notification is raised only when a
                // different command is assigned.
                if (Equals(_browseCommand, value)) return;
                _browseCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand NotifyCommand
        {
            get { return _notifyCommand; }
            set
            {
                if (Equals(_notifyCommand, value)) return;
                _notifyCommand = value;
                OnPropertyChanged();
            }
        }

        Address IneligibleAddress;


        public AddressInEligiblePage(Address address)
        {
            InitializeComponent();
            // Stored before the analytics call and the notify command, which both read it.
            IneligibleAddress = address;
            FormsHelper.SetToolbarTitle("DELIVERY ADDRESS");

            var click = "Address Ineligible"; var atts = new StringPairs();
            atts.Add("Address", IneligibleAddress.ToAddressString());
            atts.Add("Zip", IneligibleAddress.PostalCode);
            AnalyticsService.TrackEvent(click, null, atts);

            NotifyCommand = new Command(async () =>
            {
                // If the email fails the check, the command does nothing and shows no message.
                if (isValidEmail())
                {
                    EmailCaptureExResponse response = await AccountService.Instance.EmailCaptureExRequest(EmailEntry.Text, IneligibleAddress.PostalCode);
                    if (response.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(response);
                    }
                    else
                    {
                        SuccessLayout.IsVisible = true;
                        ErrorLayout.IsVisible = false;
                    }
                }
            });

            BrowseCommand = new Command(() =>
            {
                FormsHelper.SwitchToTab(GlobalTabSection.Browse);
            });

            // With the page as its own binding context, XAML bindings resolve to BrowseCommand and
            // NotifyCommand.
            this.BindingContext = this;
        }

        void DismissClicked(object sender, EventArgs e)
        {
            FormsHelper.NavigateBack();
        }

        bool isValidEmail()
        {
            string EmailString = (EmailEntry.Text ?? string.Empty).Trim();
            bool matchBool = false;
            Regex regex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,})+)$");
            var match = regex.Match(EmailString);
            if (match.Success)
            {
                matchBool = true;
            }
            else
            {
                matchBool = false;
            }

            return matchBool;
        }
    }
}
