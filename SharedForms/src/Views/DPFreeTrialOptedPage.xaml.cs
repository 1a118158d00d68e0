/*
 * A Xamarin.Forms page that is its own binding context, exposing three commands and delivery pass
 * info read once from AccountService when it is built. Flipping the auto-renewal switch sends the
 * new state in a SetDeliveryPassAutoRenewRequest and keeps the switch disabled until the awaited
 * call returns. The commands hand off to FormsHelper or open a telephone URI.
 */
using System;
using System.Windows.Input;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DPFreeTrialOptedPage : ContentPage
    {
        private ICommand _learnDPCommand;
        private ICommand _learnAutoRenewalCommand;
        private ICommand _callCommand;

        public DPFreeTrialOptedPage()
        {
            InitializeComponent();
            // These assignments run before BindingContext is set, so their change notifications
            // reach no binding yet; XAML bindings pick the values up when the context is assigned
            // below.
            LearnDPCommand = new Command(LearnMoreAboutDP);
            LearnAutoRenewalCommand = new Command(LearnMoreAboutAutoRenewal);
            CallCommand = new Command(CallCustomerCare);
            LoadDPFreeTrialInfo();
            AutoRenewalSwitch.Toggled += async (s, e) =>
            {
                // Disabling the switch blocks further toggles, and so further requests, while one
                // is still in flight.
                AutoRenewalSwitch.IsEnabled = false;

                var req = new SetDeliveryPassAutoRenewRequest { AutoRenewFlag = AutoRenewalSwitch.IsToggled };
                await FdApiClient.Instance.GetResponse<SetDeliveryPassAutoRenewResponse>(req);

                AutoRenewalSwitch.IsEnabled = true;
            };
            // XAML bindings resolve against this page's own properties, such as the commands and
            // DeliveryPassInfoAll.
            BindingContext = this;
        }

        public ICommand LearnDPCommand
        {
            get => _learnDPCommand;
            set
            {
                // Assigning the same value again raises no PropertyChanged, so bindings are not
                // refreshed needlessly.
                if (Equals(_learnDPCommand, value)) return;
                _learnDPCommand = value;
                OnPropertyChanged(nameof(LearnDPCommand));
            }
        }

        public ICommand LearnAutoRenewalCommand
        {
            get => _learnAutoRenewalCommand;
            set
            {
                if (Equals(_learnAutoRenewalCommand, value)) return;
                _learnAutoRenewalCommand = value;
                OnPropertyChanged(nameof(LearnAutoRenewalCommand));
            }
        }

        public ICommand CallCommand
        {
            get => _callCommand;
            set
            {
                if (Equals(_callCommand, value)) return;
                _callCommand = value;
                OnPropertyChanged(nameof(CallCommand));
            }
        }

        private void LoadDPFreeTrialInfo()
        {
            // Takes whatever AccountService holds at construction; later changes there are not
            // picked up by this page.
            DeliveryPassInfoAll = AccountService.Instance.DeliveryPassInfoAll;
        }

        private DeliveryPassInfoAllResponse _deliveryPassInfoAll;

        public DeliveryPassInfoAllResponse DeliveryPassInfoAll
        {
            get => _deliveryPassInfoAll;
            set
            {
                if (Equals(_deliveryPassInfoAll, value)) return;
                _deliveryPassInfoAll = value;
                OnPropertyChanged(nameof(DeliveryPassInfoAll));
            }
        }

        private void LearnMoreAboutDP()
        {
            FormsHelper.LearnMoreDP();
        }
        private void LearnMoreAboutAutoRenewal()
        {
            FormsHelper.LearnMoreAutoRenewal();
        }
        private void CallCustomerCare()
        {
            // Device.OpenUri passes the tel URI to the platform, which opens its dialer.
            Device.OpenUri(new Uri("tel://18005550100"));
        }
    }
}
