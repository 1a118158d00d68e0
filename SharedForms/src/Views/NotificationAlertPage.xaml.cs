/*
 * Lets the user either edit SMS notification switches saved on the account or, when opened outside
 * settings, enter one phone number for the current order. The constructor wires the commands, tap
 * gestures and save handler, then starts a preferences load without awaiting it. That load either
 * pre-fills the number from the cached cart or builds the three-row switch list. Saving sends a
 * preferences request built from list rows 0–2, or an order-level mobile request. It then
 * refreshes the cached cart and navigates back. Terms and privacy links fetch help text, inject a
 * style block into its HTML and show it in a popup.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using SharedForms.Controls;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using System.Collections.ObjectModel;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationAlertPage : ContentPage
    {
        /// <summary>
        /// Holds the latest GetMobilePrefs response; in settings mode it is fetched twice, once in
        /// CheckNotificationPreferencesAsync and again in GetNotificationsPrefs.
        /// </summary>
        GetMobilePreferencesResponse MobilePrefs;
        /// <summary>
        /// Chooses which help-text request PopUpOverlay makes; this page itself only asks for SMS
        /// and PRIVACYPOLICY.
        /// </summary>
        public enum PopUpType
        {
            GENERIC,
            SMS,
            TERMS,
            DELIVERY,
            PRIVACYPOLICY
        }

        ObservableCollection<NotificationItem> notificationItems;
        /// <summary>
        /// The save handler reads rows by position, so index 0 maps to OrderNotices, 1 to
        /// OrderExceptions and 2 to Offers. The order GetNotificationsPrefs builds the rows in must
        /// stay the same.
        /// </summary>
        ObservableCollection<NotificationItem> notificationItem
        {
            get => notificationItems;
            set
            {
                if (Equals(notificationItems, value))
                    return;
                notificationItems = value;
                OnPropertyChanged(nameof(notificationItem));
            }
        }

        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                if (isBusy == value)
                    return;
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        ICommand termsNCondition;
        public ICommand TermsNConditionCommand
        {
            get => termsNCondition;
            private set
            {
                if (Equals(termsNCondition, value))
                    return;
                termsNCondition = value;
                OnPropertyChanged(nameof(TermsNConditionCommand));
            }
        }

        ICommand privacyPolicy;
        public ICommand PrivacyPolicyCommand
        {
            get => privacyPolicy;
            private set
            {
                if (Equals(privacyPolicy, value))
                    return;
                privacyPolicy = value;
                OnPropertyChanged(nameof(PrivacyPolicyCommand));
            }
        }

        /// <summary>
        /// Starts true, so the page is in settings mode unless the constructor or the preference
        /// load changes it.
        /// </summary>
        bool showSettings = true;
        public bool ShowSettings
        {
            get => showSettings;
            set
            {
                if (showSettings == value)
                    return;
                showSettings = value;
                OnPropertyChanged(nameof(ShowSettings));
            }
        }

        Command hideClickCommand;
        public Command HideClickCommand
        {
            get => hideClickCommand;
            private set
            {
                if (Equals(hideClickCommand, value))
                    return;
                hideClickCommand = value;
                OnPropertyChanged(nameof(HideClickCommand));
            }
        }


        //initialize form
        public NotificationAlertPage(bool isFromSettings = true)
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            // Pops this page off the navigation stack; the back button is hidden above.
            HideClickCommand = new Command(async () =>
            {
                await Navigation.PopAsync();
            });
            // The AND means only a false argument changes the value, e.g. true & false = false;
            // CheckNotificationPreferencesAsync can set it back to true later.
            ShowSettings &= isFromSettings;
            if (!isFromSettings)
            {
                Title = "Mobile Number";
            }
            // Not awaited, so the constructor finishes and the page shows before the preferences
            // arrive; the number and list are filled in when the request completes.
            CheckNotificationPreferencesAsync();
            MobileNumberEntry.TextEntry.TextChanged += (s, e) =>
            {
                // Reformats the number on each text change; a null result from FormatPhone becomes
                // an empty string.
                MobileNumberEntry.Text = PhoneNumber.FormatPhone(MobileNumberEntry.Text) ?? "";
            };

            TermsNConditionCommand = new Command(TermsNCondition);
            PrivacyPolicyCommand = new Command(PrivacyPolicy);

            // Tapping the label runs the same method as TermsNConditionCommand.
            TermsNConditionLabel.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { TermsNCondition(); }),
                NumberOfTapsRequired = 1
            });

            PrivacyPolicyLabel.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { PrivacyPolicy(); }),
                NumberOfTapsRequired = 1
            });

            NotificationsAlertItemsList.ItemTapped += (s, e) =>
            {
                // Clears the selection after a tap so the row does not stay highlighted.
                if (e.Item == null)
                    return;

                ((ListView)s).SelectedItem = null;
            };


            SaveButton.Clicked += async (sender, e) =>
            {
                if (ShowSettings)
                {
                    // The list is null until GetNotificationsPrefs finishes, so a save tapped
                    // while loading does nothing.
                    if (notificationItem == null)
                        return;
                    // Sends the entry text as displayed, without the ParsePhone step used on the
                    // order-level path.
                    var response = await AccountService.Instance.SetMobilePrefs(new SetMobilePreferencesRequest()
                    {
                        MobileNumber = MobileNumberEntry.Text,
                        OrderNoticesAsBool = notificationItem[0].SwitchValue,
                        OrderExceptionsAsBool = notificationItem[1].SwitchValue,
                        OffersAsBool = notificationItem[2].SwitchValue
                    });
                    // On errors the page stays open and shows the response's alert.
                    if (response.HasErrors)
                        FdAlertHelper.ShowResponseAlert(response);
                    else
                    {
                        // Reloads the cart details, passing true, before leaving, so the previous
                        // page sees the new values.
                        await CartService.Instance.GetCartDetailCached(true);
                        FormsHelper.NavigateBack(true);
                    }

                }
                else
                {
                    // Order-level path only: the number must have at least ten digits before any
                    // request is sent.
                    if (IsValidPhoneNumber(MobileNumberEntry.Text))
                    {
                        var SetOrderLevelMobileResponse = new SetOrderLevelMobileResponse();
                        var SetOrderLevelMobilePrefsResponse = new SetOrderLevelMobilePreferencesResponse();

                        if (!string.IsNullOrEmpty(MobileNumberEntry.Text))
                        {
                            // Parses the formatted text back to a phone value and sends its string
                            // form.
                            SetOrderLevelMobileResponse = await AccountService.Instance.SetOrderLevelMobile(new SetOrderLevelMobileRequest()
                            {
                                MobileNumber = PhoneNumber.ParsePhone(MobileNumberEntry.Text).ToString()
                            });
                        }

                        // An error on either response shows a generic retry alert and keeps the
                        // page open.
                        if (SetOrderLevelMobilePrefsResponse.HasErrors || SetOrderLevelMobileResponse.HasErrors)
                        {
                            await DisplayAlert("Oops", "Oops, let's try this again", "OK");
                        }
                        else
                        {
                            await CartService.Instance.GetCartDetailCached(true);
                            FormsHelper.NavigateBack(true);
                        }
                    }
                    else
                    {
                        await DisplayAlert("Invalid Phone Number", "Please enter a valid phone number.", "OK");
                    }

                }
            };
            // Makes the page its own binding source, so bindings resolve against the properties
            // declared here.
            BindingContext = this;
        }

        async Task CheckNotificationPreferencesAsync()
        {
            MobilePrefs = await AccountService.Instance.GetMobilePrefs();
            // With no number stored on the account, the page switches to settings mode even if it
            // was opened for an order. For example, isFromSettings false and MobileNumber "" give
            // ShowSettings true, and the switch list is loaded.
            if (string.IsNullOrEmpty(MobilePrefs.MobileNumber))
            {
                ShowSettings = true;
            }
            if (!ShowSettings)
            {
                // Order mode pre-fills the entry from the cached cart detail instead of the
                // account.
                MobileNumberEntry.Text = CartService.Instance._cachedCartDetail.MobileNumber;
            }
            else
            {
                // Fire-and-forget call that fetches the preferences again and builds the list.
                GetNotificationsPrefs();
            }
        }

        public void TermsNCondition()
        {
            PopUpOverlay(PopUpType.SMS);
        }
        public void PrivacyPolicy()
        {
            PopUpOverlay(PopUpType.PRIVACYPOLICY);
        }

        async void GetNotificationsPrefs()
        {
            // IsBusy is true for the whole fetch-and-build, and reset once ItemsSource is set.
            IsBusy = true;
            MobilePrefs = new GetMobilePreferencesResponse();
            MobilePrefs = await AccountService.Instance.GetMobilePrefs();
            // A stored number means the switches show the account's saved values.
            if (!string.IsNullOrEmpty(MobilePrefs.MobileNumber))
            {
                MobileNumberEntry.Text = MobilePrefs.MobileNumber;
                notificationItem = new ObservableCollection<NotificationItem>()
                {
                    new NotificationItem("Receive SMS Alerts About Delivery Updates", // title
                                        "Up to 5 msgs per order. Msg & Data rates may apply. Text HELP for help. To unsubscribe, text STOP UPDATES.", // Desc
                                        MobilePrefs.OrderNotices), // Switch value
                    new NotificationItem("Receive SMS Alerts About Order Status", // title
                                        "Up to 5 msgs per order. Msg & Data rates may apply. Text HELP for help. To unsubscribe, text STOP UPDATES.", // Desc
                                        MobilePrefs.OrderExceptions), // Switch value
                    new NotificationItem("Receive Amazing Food Deals \n& Offers SMS Alerts", // title
                                        "1 msg/week. Msg & Data rates may apply. Text HELP for help. To unsubscribe text STOP DEALS.", // Desc
                                        MobilePrefs.Offers) // Switch value
                };
            }
            else
            {
                // No stored number: defaults are delivery and status alerts on, offers off.
                notificationItem = new ObservableCollection<NotificationItem>()
                {
                    new NotificationItem("Receive SMS Alerts About Delivery Updates", // title
                                        "Up to 5 msgs per order. Msg & Data rates may apply. Text HELP for help. To unsubscribe, text STOP UPDATES.", // Desc
                                        true), // Switch value
                    new NotificationItem("Receive SMS Alerts About Order Status", // title
                                        "Up to 5 msgs per order. Msg & Data rates may apply. Text HELP for help. To unsubscribe, text STOP UPDATES.", // Desc
                                        true), // Switch value
                    new NotificationItem("Receive Amazing Food Deals \n& Offers SMS Alerts", // title
                                        "1 msg/week. Msg & Data rates may apply. Text HELP for help. To unsubscribe text STOP DEALS.", // Desc
                                        false) // Switch value
                };
            }


            // Assigned directly to the list view rather than through a binding.
            NotificationsAlertItemsList.ItemsSource = notificationItem;
            IsBusy = false;
        }

        // Popups
        public async void PopUpOverlay(PopUpType Mode)
        {
            HelpTopicText terms = null;
            switch (Mode)
            {
                case PopUpType.SMS:
                    terms = await HelpTopicsService.Instance.GetSmsTermsOfUse();
                    break;
                case PopUpType.DELIVERY:
                    terms = await HelpTopicsService.Instance.GetBackUpDeliveryAuthorization();
                    break;
                case PopUpType.TERMS:
                    terms = await HelpTopicsService.Instance.GetRegisterTermsOfUse();
                    break;
                case PopUpType.PRIVACYPOLICY:
                    terms = await HelpTopicsService.Instance.GetPrivacyPolicyInfo();
                    break;
            }
            var css = @"<style>body { background-color: #E1E1E1; margin: 0; padding-right: 45px; padding-bottom: 50px;}p { font-family: 'Graphik-Regular'; font-size: 11; color:#474860; padding-bottom: 6px; }h3 { font-family: 'Graphik-Semibold'; color:#575860; font-size: 12; text-transform: uppercase; }h1 { font-family: 'Graphik-Semibold'; color:#575860; font-size: 12; text-transform: uppercase;}</style>";
            // Anchored at the start, so the style block is inserted only after a leading opening
            // div that has attributes. For example, "<div class=\"a\">Hi" becomes "<div
            // class=\"a\"><style>…</style>Hi", while "<div>Hi" is left unchanged.
            var html = System.Text.RegularExpressions.Regex.Replace(terms.Detail, @"^(<div[^>]+>)", "$1" + css);
            // Wraps the result in a minimal html/body document for the popup's renderer.
            html = "<html><body>" + html + "</body></html>";

            // Shows the help text as an animated popup over the page, titled in upper case.
            await PopupNavigation.Instance.PushAsync(new TermsPopupPage(terms.Title.ToUpper(), html), true);
        }

        private bool IsValidPhoneNumber(string phone)
        {
            if (string.IsNullOrEmpty(phone))
                return false;
            // Counts only digits, e.g. "(555) 123-4567" has ten and passes; punctuation is
            // ignored, and there is no upper limit.
            var numbersOnly = new string(phone.Where(c => char.IsDigit(c)).ToArray());
            return numbersOnly.Length >= 10;
        }

    }
}
