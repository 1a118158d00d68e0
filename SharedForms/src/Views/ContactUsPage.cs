/*
 * A contact form page that binds to itself. The constructor wires the commands and starts an
 * unawaited load that prefills name, email and phone from the signed-in account and cached cart.
 * That load also fetches subject and previous-order options for the pickers. SendMessage checks
 * the fields in a fixed order and stops at the first failure with an alert; otherwise it posts a
 * request and opens a confirmation page. The entry focus and text handlers update a helper label,
 * the first child of each entry's parent StackLayout, showing the placeholder or a validation
 * message in different colours.
 */
using Talvador.Core;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using Rg.Plugins.Popup.Extensions;
using SharedForms.Controls;
using SharedForms.Helpers;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;


namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsPage : ContentPage
    {
        #region Controls,Properties and ICommands

        private string _name;
        private string _email;
        private string _phone;
        private List<string> _subjects;
        /// <summary>
        /// Each pair's Key is what is sent as the order id when an order is picked.
        /// </summary>
        private List<KeyValuePair<string, string>> _orders;
        private string _message;
        private ICommand _CloseCommand;
        private ICommand _SendMessageCommand;
        private ICommand _DialCommand;

        /// <summary>
        /// The string setters compare ordinally and raise OnPropertyChanged only when the value
        /// really changes, so bindings are not re-notified for identical text.
        /// </summary>
        public string Name
        {
            get => this._name;
            set
            {
                if (string.Equals(this._name, value, StringComparison.Ordinal))
                    return;
                this._name = value;
                OnPropertyChanged();
            }
        }
    
        public string Email
        {
            get => this._email;
            set
            {
                if (string.Equals(this._email, value, StringComparison.Ordinal))
                    return;
                this._email = value;
                OnPropertyChanged();
            }
        }
    
        public string Phone
        {
            get => this._phone;
            set
            {
                if (string.Equals(this._phone, value, StringComparison.Ordinal))
                    return;
                this._phone = value;
                OnPropertyChanged();
            }
        }
    
        /// <summary>
        /// The list and command setters use Equals, which compares references here, so assigning a
        /// new list with the same contents still notifies.
        /// </summary>
        public List<string> Subjects
        {
            get => this._subjects;
            set
            {
                if (Equals(this._subjects, value))
                    return;
                this._subjects = value;
                OnPropertyChanged();
            }
        }
    
        public List<KeyValuePair<string, string>> Orders
        {
            get => this._orders;
            set
            {
                if (Equals(this._orders, value))
                    return;
                this._orders = value;
                OnPropertyChanged();
            }
        }
    
        public string Message
        {
            get => this._message;
            set
            {
                if (string.Equals(this._message, value, StringComparison.Ordinal))
                    return;
                this._message = value;
                OnPropertyChanged();
            }
        }

        public ICommand CloseCommand
        {
            get => this._CloseCommand;
            set
            {
                if (Equals(this._CloseCommand, value))
                    return;
                this._CloseCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SendMessageCommand
        {
            get => this._SendMessageCommand;
            set
            {
                if (Equals(this._SendMessageCommand, value))
                    return;
                this._SendMessageCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand DialCommand
        {
            get => this._DialCommand;
            set
            {
                if (Equals(this._DialCommand, value))
                    return;
                this._DialCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion Conrols,Properties and ICommands

        #region Constructors

        /// <summary>
        /// BindingContext is set last, so the bindings read the commands and any values already
        /// assigned at that point.
        /// </summary>
        public ContactUsPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);
            Title = "Contact Us";

            SendMessageCommand = new Command(SendMessage);
            DialCommand = new Command(Dial);
            // Close pops the modal stack, so it expects this page to have been pushed modally.
            CloseCommand = new Command(() => Navigation.PopModalAsync(true));
            // LoadData is async void and is not awaited. Its later assignments reach the UI
            // through the property change notifications.
            LoadData();

            BindingContext = this;
        }

        #endregion Constructors

        #region Load Data

        private async void LoadData()
        {
            if (AccountService.Instance.IsLoggedIn)
            {
                // Trim drops the stray space when one part is empty, e.g. first "Ann" and last ""
                // gives "Ann" rather than "Ann ".
                Name = $"{AccountService.Instance.CurrentFirstName} {AccountService.Instance.CurrentLastName}".Trim();
                Email = AccountService.Instance.CurrentUserName;
                // Phone stays null when no cart detail is cached.
                Phone = CartService.Instance._cachedCartDetail?.MobileNumber;
            }

            // A null options result leaves both pickers' sources null.
            var options = await ContactUsService.Instance.ContactInit();
            this.Subjects = options?.Subjects?.Values.ToList();
            // Each PreviousOrders element is a sequence of pairs, and only its first pair is kept
            // as the picker entry.
            this.Orders = options?.PreviousOrders?.Select(o => o.First()).ToList();
        }

        #endregion Load Data

        #region Commands

        private void Dial()
        {
            PhoneDialer.Open("5550100123");
        }

        /// <summary>
        /// Validation runs as name, email, subject, message, and only the first failing check is
        /// reported.
        /// </summary>
        private async void SendMessage()
        {
            // A null result from the validation helpers means the value passed.
            var nameResult = ValidationHelpers.RequiredField(Name, "Required");
            if (nameResult != null)
            {
                AlertHelper.ShowAlert("Name required");
                return;
            }

            var emailResult = ValidationHelpers.ValidateEmail(Email);
            if (emailResult != null)
            {
                AlertHelper.ShowAlert("Email required");
                return;
            }

            // SelectedIndex is -1 while nothing is picked. Otherwise the index itself, not the
            // text, is sent as Subject.
            if (SubjectPicker.SelectedIndex == -1)
            {
                AlertHelper.ShowAlert("Subject required");
                return;
            }

            if (string.IsNullOrWhiteSpace(this.Message))
            {
                AlertHelper.ShowAlert("Hang on, let us know how we can help you...Please type some Message to send");
                return;
            }

            // Splitting on single spaces: "Mary Ann Lee" sends first "Mary" and last "Lee",
            // dropping the middle. A one-word name like "Cher" sends "Cher" as both.
            var names = this.Name.Split(' ');
            // This stays empty when no order is picked, and that empty value is both sent and
            // passed to the confirmation page.
            var selectedOrderNumber = "";
            if (this.OrderPicker.SelectedItem != null)
                selectedOrderNumber = ((KeyValuePair<string, string>) this.OrderPicker.SelectedItem).Key;
            var response = await ContactUsService.Instance.SendMessage(new ContactUsSendRequest
            {
                Firstname = names.FirstOrDefault(),
                Lastname = names.LastOrDefault(),
                Email = this.Email,
                HomePhone = this.Phone,
                Subject = this.SubjectPicker.SelectedIndex,
                OrderId = selectedOrderNumber,
                Message = this.Message
            });

            // On errors the alert is shown and the form keeps its contents so the user can retry.
            if(response.HasErrors)
                FdAlertHelper.ShowResponseAlert(response);
            else
            {
                // The confirmation page receives the subject text from the picker, while the
                // request carried its index.
                var contactUsMessageSentPage = new ContactUsMessageSentPage(selectedOrderNumber, (string)SubjectPicker.SelectedItem, Message);
                FormsHelper.LoadFormsPageAsFragment(contactUsMessageSentPage);
            }
        }

        /// <summary>
        /// The label shows the entry's placeholder in the valid colour while there is text, and is
        /// hidden when the field is empty.
        /// </summary>
        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender is BorderlessEntry entry))
                return;
            // This assumes each entry sits in a StackLayout whose first child is its label.
            var helperText = (sender as BorderlessEntry).Parent as StackLayout;
            var lbl = helperText.Children[0] as Label;
            var result = ValidationHelpers.RequiredField(e.NewTextValue, "Required");
            if (result is null)
            {
                lbl.Text = entry.Placeholder;
                lbl.TextColor = Color.FromHex("#408245");
                lbl.IsVisible = true;
            }
            else
            {
                lbl.IsVisible = false;
            }
        }

        /// <summary>
        /// On focus, a visible label still showing the placeholder gets the valid colour. One
        /// showing a validation message gets the error colour.
        /// </summary>
        private void OnEntryFocused(object sender, FocusEventArgs e)
        {
            if (!(sender is BorderlessEntry entry))
                return;
            var helperText = (sender as BorderlessEntry).Parent as StackLayout;
            var lbl = helperText.Children[0] as Label;
            if (e.IsFocused && lbl.IsVisible)
            {
                if (lbl.Text == entry.Placeholder)
                    lbl.TextColor = Color.FromHex("#408245");
                else
                    lbl.TextColor = Color.FromHex("#F8524E");
            }
        }

        private void OnEntryUnfocused(object sender, FocusEventArgs e)
        {
            if (!(sender is BorderlessEntry entry))
                return;
            var helperText = (sender as BorderlessEntry).Parent as StackLayout;
            var lbl = helperText.Children[0] as Label;

            // The handler only acts on losing focus, so no validation runs while the entry is
            // still focused.
            if (e.IsFocused)
                return;
            // Entries other than Name and Email keep a null result and are always shown as valid.
            ValidationResult result = null;

            //Name
            if (entry.Placeholder == "Name")
                result = ValidationHelpers.RequiredField(entry.Text, "Required");

            //Email
            else if (entry.Placeholder == "Email")
                result = ValidationHelpers.ValidateEmail(entry.Text);

            if (result is null)
            {
                lbl.Text = entry.Placeholder;
                lbl.TextColor = Color.FromHex("#8b8d93");
                lbl.IsVisible = true;
            }
            else
            {
                // The label shows the validator's message in the error colour until the next text
                // change or blur replaces it.
                lbl.Text = result.ValidationMessage;
                lbl.TextColor = Color.FromHex("#F8524E");
                lbl.IsVisible = true;
            }
        }

        #endregion Commands
    }
}
