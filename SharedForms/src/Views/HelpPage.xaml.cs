/*
 * Shows a help screen: a list of topic titles whose taps open popups or embedded pages, plus three
 * bindable commands to close the page, start a credit request and open live chat. The constructor
 * fills Titles, wires the tap handler and commands, assigns the list source and then sets
 * BindingContext to the page itself, so XAML bindings resolve against these properties. The credit
 * request view and the live chat button are shown or hidden from the session configuration, login
 * state and a stored preference. A credit request runs as a popup whose Navigate event opens a
 * modal issue report page.
 */
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage : ContentPage
    {
        private ICommand _hideClickCommand;

        /// <summary>
        /// Like the other command properties, the setter ignores an equal value and otherwise
        /// raises a change notification so bound controls pick up the new command.
        /// </summary>
        public ICommand HideClickCommand
        {
            get => _hideClickCommand;

            set
            {
                if (Equals(_hideClickCommand, value))
                    return;

                _hideClickCommand = value;
                OnPropertyChanged("HideClickCommand");
            }
        }

        private ICommand _requestCreditCommand;

        public ICommand RequestCreditCommand
        {
            get => _requestCreditCommand;

            set
            {
                if (Equals(_requestCreditCommand, value))
                    return;

                _requestCreditCommand = value;
                OnPropertyChanged("RequestCreditCommand");
            }
        }

        private ICommand _liveChatCommand;

        public ICommand LiveChatCommand
        {
            get => _liveChatCommand;

            set
            {
                if (Equals(_liveChatCommand, value))
                    return;

                _liveChatCommand = value;
                OnPropertyChanged("LiveChatCommand");
            }
        }

        /// <summary>
        /// List order is display order, and each string doubles as the key matched in
        /// NavigateToHelpTopic, so the texts must stay identical to the case labels there.
        /// </summary>
        ObservableCollection<string> Titles = new ObservableCollection<string>();

        public HelpPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, "");

            Titles.Add("Contact Us");
            // The Chef's Table entry is added only when the user is logged in and the ChefTable
            // flag is set, which places it between Contact Us and the FAQ.
            if (AccountService.Instance.IsLoggedIn && AccountService.Instance.ChefTable)
                Titles.Add("Chef's Table Benefits");
            Titles.Add("Frequently Asked Questions");
            Titles.Add("Freshness Guarantee");
            Titles.Add("Food Safety");
            Titles.Add("Legal");
            Titles.Add("About App");

            HelpItemsList.ItemTapped += (sender, e) =>
            {
                if (e.Item == null)
                {
                    return;
                }

                ((ListView)sender).SelectedItem = null;
                // Selection is cleared before navigating so the row does not stay highlighted and
                // the same topic can be tapped again.
                var helpItem = (string)e.Item;
                NavigateToHelpTopic(helpItem);
            };

            // Closing pops the modal stack, so this command expects the page to have been pushed
            // modally.
            HideClickCommand = new Command(async () => await BackAsync());

            RequestCreditCommand = new Command(async () =>
            {
                var creditRequestPage = new SharedForms.Views.CreditRequest.CreditRequestOverlayPage();

                // The handler is attached before the popup is pushed, so the order and lines
                // chosen in the overlay arrive here to open the issue report.
                creditRequestPage.Navigate += async (selectedOrder, orderLines) =>
                    await CreditRequestPage_NavigateAsync(selectedOrder, orderLines);

                await PopupNavigation.Instance.PushAsync(creditRequestPage);
            });

            LiveChatCommand = new Command(() =>
            {
                FormsHelper.OpenBoldChat();
            });

            HelpItemsList.ItemsSource = Titles;
            // The call is async void and is not awaited, so the constructor finishes before the
            // session check returns and the visibility is set later.
            ShowHideCreditRequestView();
            BindingContext = this;
        }

        private async Task BackAsync()
        {
            await Navigation.PopModalAsync();
        }

        private async Task CreditRequestPage_NavigateAsync(SelfCreditOrder selectedOrder, System.Collections.Generic.List<SelfCreditOrderLine> orderLines)
        {
            var creditRequestPage = new Views.CreditRequest.CreditRequestIssueReportPage(selectedOrder, orderLines);
            // Wrapping the page in a NavigationPage gives the modal issue report its own colored
            // navigation bar.
            var creditRequestIssueReportPage = new NavigationPage(creditRequestPage)
            { BarBackgroundColor = Color.FromHex("#6da871") };
            await Navigation.PushModalAsync(creditRequestIssueReportPage, true);
        }

        private async void ShowHideCreditRequestView()
        {
            SessionCheckResponse session = await SessionService.Instance.GetSessionCheck();

            // A null session or configuration hides the view, as do self credit being disabled or
            // the user being logged out.
            if (session?.Configuration != null && session.Configuration.SelfCreditEnabled && AccountService.Instance.IsLoggedIn)
            {
                CreditRequestView.IsVisible = true;
            }
            else
            {
                CreditRequestView.IsVisible = false;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        private async void NavigateToHelpTopic(string helpItem)
        {
            // A title that matches no case does nothing.
            switch (helpItem)
            {
                case "Contact Us":
                    await PopupNavigation.Instance.PushAsync(new ContactUsOverlay());
                    break;
                case "Chef's Table Benefits":
                    // Most topics load a page as a fragment and then set a toolbar title, which
                    // for several topics differs from the list text, for example FAQ.
                    FormsHelper.LoadFormsPageAsFragment(new ChefTableBenefitsPage());
                    FormsHelper.SetToolbarTitle("Chef's Table Benefits");
                    break;
                case "Frequently Asked Questions":
                    FormsHelper.LoadFormsPageAsFragment(new FAQPage(false));
                    FormsHelper.SetToolbarTitle("FAQ");
                    break;
                case "Freshness Guarantee":
                    GetFreshnessDetails();
                    break;
                case "Food Safety":
                    FormsHelper.LoadFormsPageAsFragment(new AccountFoodSafety());
                    FormsHelper.SetToolbarTitle("FOOD SAFETY");
                    break;
                case "Legal":
                    FormsHelper.LoadFormsPageAsFragment(new AccountLegalPage());
                    FormsHelper.SetToolbarTitle("LEGAL");
                    break;
                case "About App":
                    FormsHelper.LoadFormsPageAsFragment(new AboutAppPage());
                    FormsHelper.SetToolbarTitle("ABOUT US");
                    break;
            }
        }

        private async void GetFreshnessDetails()
        {
            // The guarantee text is fetched again on each tap, and only its Detail value is passed
            // to the web page.
            var freshnessGuarantee = await HelpTopicsService.Instance.GetFreshnessGuaranteeInfo();
            FormsHelper.LoadFormsPageAsFragment(new DetailsWebPage(freshnessGuarantee.Detail, true, false));
            FormsHelper.SetToolbarTitle("FRESHNESS GUARANTEE");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Reapplying HELP resets the toolbar title that topic pages changed, and the chat icon
            // is rechecked each time the page appears.
            FormsHelper.SetToolbarTitle("HELP");
            SetupLiveChatIcon();
        }

        public void SetupLiveChatIcon()
        {
            // The default of false hides the button when the preference has never been stored.
            var isChatSessionStarted = Preferences.Get("isChatSessionStarted", false);
            if (isChatSessionStarted)
            {
                LiveChatButton.IsVisible = true;
            }
            else
            {
                LiveChatButton.IsVisible = false;
            }
        }
    }
}
