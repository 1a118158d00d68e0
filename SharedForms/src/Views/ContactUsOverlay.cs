/*
 * Shows a popup page with contact options: close it, open a chat, send a message, call, or visit
 * the FAQs. The constructor wraps each private handler in a Command, picks a phone number from the
 * account's ChefTable flag, and binds the page to itself so its markup can reach these commands
 * and the number. Every handler except Call closes the popup first and then hands off to a helper;
 * Call dials while the popup stays open.
 */
using System;
using BELLERIA.Data;
using Rg.Plugins.Popup.Pages;
using Shared.Forms.Interfaces;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsOverlay : PopupPage
    {
        private Command _dismissOverlayCommand;
        private Command _openChatCommand;
        private Command _sendMessageCommand;
        private Command _callCommand;
        private Command _visitFAQsCommand;

        public Command DismissOverlayCommand
        {
            get
            {
                return _dismissOverlayCommand;
            }
            set
            {
                // Assigning an equal value returns early, so bindings are notified only on a real
                // change.
                if (object.Equals(_dismissOverlayCommand, value))
                    return;
                _dismissOverlayCommand = value;
                OnPropertyChanged();
            }
        }

        public Command OpenChatCommand
        {
            get
            {
                return _openChatCommand;
            }
            set
            {
                if (object.Equals(_openChatCommand, value))
                    return;
                _openChatCommand = value;
                OnPropertyChanged();
            }
        }

        public Command SendMessageCommand
        {
            get
            {
                return _sendMessageCommand;
            }
            set
            {
                if (object.Equals(_sendMessageCommand, value))
                    return;
                _sendMessageCommand = value;
                OnPropertyChanged();
            }
        }

        public Command CallCommand
        {
            get
            {
                return _callCommand;
            }
            set
            {
                if (object.Equals(_callCommand, value))
                    return;
                _callCommand = value;
                OnPropertyChanged();
            }
        }

        public Command VisitFAQsCommand
        {
            get
            {
                return _visitFAQsCommand;
            }
            set
            {
                if (object.Equals(_visitFAQsCommand, value))
                    return;
                _visitFAQsCommand = value;
                OnPropertyChanged();
            }
        }

        private string _phoneNumber;

        public string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }
            set
            {
                // Ordinal comparison is exact and case-sensitive, and two nulls count as equal, so
                // setting null twice raises no notification.
                if (string.Equals(_phoneNumber, value, StringComparison.Ordinal))
                    return;
                _phoneNumber = value;
                OnPropertyChanged();
            }
        }

        public ContactUsOverlay()
        {
            InitializeComponent();

            // The commands are assigned before BindingContext is set, so the first binding pass
            // already sees them.
            DismissOverlayCommand = new Command(DismissOverlay);
            OpenChatCommand = new Command(OpenChat);
            SendMessageCommand = new Command(SendMessage);
            CallCommand = new Command(Call);
            VisitFAQsCommand = new Command(VisitFAQs);

            // The flag is read once, here, so the number shown does not follow later changes to
            // the account.
            PhoneNumber = AccountService.Instance.ChefTable ? "1-800-555-0101" : "1-800-555-0102";

            // With the page as its own binding context, the markup binds directly to the
            // properties above.
            BindingContext = this;
        }

        private async void DismissOverlay()
        {
            // Pops the topmost popup from the popup navigation stack, with animation.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        private void OpenChat()
        {
            // DismissOverlay is async void and is not awaited, so the chat opens while the pop may
            // still be in progress, and errors from the pop do not surface here.
            DismissOverlay();
            AnalyticsService.PageView("Chat", "BoldChat");
            FormsHelper.OpenBoldChat();
        }

        private void SendMessage()
        {
            DismissOverlay();
            FormsHelper.StartSendMessageActivity();
        }

        private void Call()
        {
            // DependencyService resolves the platform's IDialer implementation.
            IDialer dialer = DependencyService.Get<IDialer>();
            dialer.Dial(PhoneNumber);
        }

        private void VisitFAQs()
        {
            DismissOverlay();
            // The FAQ page is shown as a fragment first, then the toolbar title is set to match
            // it.
            FormsHelper.LoadFormsPageAsFragment(new FAQPage(false), null, true);
            FormsHelper.SetToolbarTitle("FAQ");
        }
    }
}
