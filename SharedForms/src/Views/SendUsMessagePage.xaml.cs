/*
 * Shows a contact form that is its own binding context, so its entries and pickers bind to the
 * properties here, and each setter raises a change notification only when the value differs. Each
 * time the page appears, InitData copies the account's name and e-mail when the user is logged in,
 * then loads contact options. InitPickers fills the subject and order pickers from the service
 * response kept in contactData, each with a placeholder at index 0. SendMessage runs
 * ValidateDetails, maps picker indexes back to service values, sends the request, and then opens a
 * success page or shows an alert. Focusing a field clears its error.
 */
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using SharedForms.Controls;
using SharedForms.Helpers;
using SharedForms.Interfaces;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class SendUsMessagePage : ContentPage
    {
        bool _isLoggedIn;
        public bool IsLoggedIn
        {
            get
            {
                return _isLoggedIn;
            }
            set
            {
                // The equality guard stops bindings from refreshing when the same value is
                // assigned again; the other setters follow the same pattern.
                if (_isLoggedIn == value) return;
                _isLoggedIn = value;
                OnPropertyChanged("IsLoggedIn");
            }
        }

        string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        string _nameError;
        public string NameError
        {
            get
            {
                return _nameError;
            }
            set
            {
                if (_nameError == value) return;
                _nameError = value;
                OnPropertyChanged("NameError");
            }
        }

        string _email;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email == value) return;
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        string _emailError;
        public string EmailError
        {
            get
            {
                return _emailError;
            }
            set
            {
                if (_emailError == value) return;
                _emailError = value;
                OnPropertyChanged("EmailError");
            }
        }

        string _phone;
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                if (_phone == value) return;
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }

        string _phoneError;
        public string PhoneError
        {
            get
            {
                return _phoneError;
            }
            set
            {
                if (_phoneError == value) return;
                _phoneError = value;
                OnPropertyChanged("PhoneError");
            }
        }

        private List<string> _subjects;
        public List<string> Subjects
        {
            get { return _subjects; }
            set
            {
                // Lists compare by reference here, so assigning a new list with the same items
                // still raises the change notification.
                if (_subjects == value) return;
                _subjects = value;
                OnPropertyChanged("Subjects");
            }
        }

        string _subjectError;
        public string SubjectError
        {
            get
            {
                return _subjectError;
            }
            set
            {
                if (_subjectError == value) return;
                _subjectError = value;
                OnPropertyChanged("SubjectError");
            }
        }

        private List<string> _orderNumbers;
        public List<string> OrderNumbers
        {
            get { return _orderNumbers; }
            set
            {
                if (_orderNumbers == value) return;
                _orderNumbers = value;
                OnPropertyChanged("OrderNumbers");
            }
        }

        string _helpMessage;
        public string HelpMessage
        {
            get
            {
                return _helpMessage;
            }
            set
            {
                if (_helpMessage == value) return;
                _helpMessage = value;
                OnPropertyChanged("HelpMessage");
            }
        }

        string _helpMessageError;
        public string HelpMessageError
        {
            get
            {
                return _helpMessageError;
            }
            set
            {
                if (_helpMessageError == value) return;
                _helpMessageError = value;
                OnPropertyChanged("HelpMessageError");
            }
        }

        /// <summary>
        /// Holds the last ContactInit response. SendMessage reads its PreviousOrders to turn the
        /// selected order picker index into an order key, so it has to be set before an order can
        /// be chosen.
        /// </summary>
        BELLERIA.Data.ContactUsGetOptionsResponse contactData;
        Command _sendMessageCommand;
        public Command SendMessageCommand
        {
            get
            {
                return _sendMessageCommand;
            }
            set
            {
                if (_sendMessageCommand == value) return;
                _sendMessageCommand = value;
                OnPropertyChanged("SendMessageCommand");
            }
        }

        public SendUsMessagePage()
        {
            InitializeComponent();

            SendMessageCommand = new Command(SendMessage);
            // The page is its own binding context, so the XAML bindings resolve against the
            // properties declared here.
            this.BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so for a logged-in user Name and Email are overwritten
            // from the account each time the page returns to view.
            InitData();
        }
     
        private void InitData()
        {
            IsLoggedIn = AccountService.Instance.IsLoggedIn;
            if (IsLoggedIn)
            {
                // Built as first name, a space, then last name. SendMessage later splits on
                // spaces, so "Ann Lee" is sent back as Ann and Lee.
                Name = AccountService.Instance.CurrentFirstName + " " + AccountService.Instance.CurrentLastName;
                Email = AccountService.Instance.CurrentUserName;
            }
            LoadContactOptions();
        }

        async void InitPickers()
        {
            contactData = await ContactUsService.Instance.ContactInit();
            foreach (var obj in new[] { contactData.Subjects.Values })
            {
                if (obj.Count > 0)
                {
                    Subjects = obj.Prepend("Select a Subject").ToList();
                }
                // Only the first entry of Options is read: if it has items they become the subject
                // list after a prompt at index 0, which SendMessage and ValidateDetails skip, and
                // the loop then exits either way. If the first entry is empty, Subjects keeps its
                // previous value.
                break;
            }

            // Each previous order is shown as its store and a short date built from the first two
            // '/'-separated parts of the stored value. For example "12/05/2021" becomes "12/05". A
            // value with no '/' throws here.
            // A placeholder goes in at index 0 before the list is set, so the picker shows it and
            // picker index N maps to PreviousOrders[N - 1] in SendMessage.
            OrderNumbers = contactData.PreviousOrders.Select(x => x.Keys.FirstOrDefault() + " " + x[x.Keys.FirstOrDefault()].Split('/')[0] + "/" + x[x.Keys.FirstOrDefault()].Split('/')[1]).Prepend("(required)").ToList();
            // Both pickers start on their placeholder, so ValidateDetails sees subject index 0 and
            // reports it until the user picks a subject.
            subjectPicker.SelectedIndex = 0;
            orderPicker.SelectedIndex = 0;
        }


        async void SendMessage()
        {
            // Nothing is sent if any field fails; the errors appear through the bound error
            // properties.
            if (ValidateDetails())
            {
                // The spinner is disposed when the using block ends, which is after the awaited
                // send has returned.
                using (ProgressHelper.ShowGlobalProgressSpinner())
                {
                    var orderNumber = "";
                    // Index 0 is the placeholder. For example, index 2 selects PreviousOrders[1],
                    // and its first key is sent as the order id. Otherwise OrderId stays empty,
                    // since ValidateDetails does not check this picker.
                    if (orderPicker.SelectedIndex > 0)
                    {
                        var order = contactData.PreviousOrders[orderPicker.SelectedIndex - 1];
                        orderNumber = order.Keys.FirstOrDefault();
                    }

                    // Only the first and last words are used: "Ann Marie Lee" gives Ann and Lee,
                    // and a single word "Ann" gives Ann for both.
                    string[] names = Name.Split(' ');
                    // Subject subtracts one to skip the prompt, so picker index 3 is sent as
                    // subject 2. Phone is sent as typed, not in the formatted form that was
                    // validated.
                    ContactUsSendRequest request = new ContactUsSendRequest()
                    {
                        Firstname = names.FirstOrDefault(),
                        Lastname = names.LastOrDefault(),
                        Email = Email,
                        HomePhone = Phone,
                        Subject = subjectPicker.SelectedIndex - 1,
                        OrderId = orderNumber,
                        Message = HelpMessage
                    };


                    FdResponse response = await ContactUsService.Instance.SendMessage(request);
                    // On success the success page is loaded; otherwise the service's error and
                    // response strings go into an alert and the entered data stays on the form.
                    if (!response.HasErrors) Interfaces.FormsHelperMethods.FormsHelper.LoadFormsPageAsFragment(new SendUsMessageSuccessPage(), null, true);
                    else AlertHelper.ShowAlert(response.ErrorString, response.ResponseString);
                }
            }
        }

        bool ValidateDetails()
        {
            // Every check runs even after a failure, so all invalid fields get their messages in
            // one pass, and a null result from a helper counts as valid. Errors are only set here,
            // never cleared; the focus handlers clear them.
            bool isValid = true;

            var result = ValidationHelpers.RequiredField(Name, "Required");
            if (result != null)
            {
                if (!result.IsValid)
                {
                    NameError = result.ValidationMessage;
                    isValid = false;
                }
            }

            result = ValidationHelpers.ValidateEmail(Email);
            if (result != null)
            {

                if (!result.IsValid)
                {
                    EmailError = result.ValidationMessage;
                    isValid = false;
                }
            }

            // Phone is checked only for users who are logged out at send time. The state is read
            // live from AccountService rather than from IsLoggedIn.
            if (!AccountService.Instance.IsLoggedIn)
            {
                // The number is parsed and reformatted first, so the check applies to the
                // normalised form rather than to the raw text.
                var phone = PhoneNumber.FormatPhone(PhoneNumber.ParsePhone(Phone));
                result = ValidationHelpers.ValidatePhone(phone);
                if (result != null)
                {
                    if (!result.IsValid)
                    {
                        // Any message that mentions Required is shortened to plain Required,
                        // matching the other fields; other messages are shown as given.
                        if (!result.ValidationMessage.Contains("Required")) PhoneError = result.ValidationMessage;
                        else PhoneError = "Required";
                        isValid = false;
                    }
                }
            }

            // Index 0 is the "Select a Subject" prompt.
            if (subjectPicker.SelectedIndex == 0)
            {
                SubjectError = "Required";
                isValid = false;
            }

            result = ValidationHelpers.RequiredField(HelpMessage, "Required");
            if (result != null)
            {

                if (!result.IsValid)
                {
                    HelpMessageError = result.ValidationMessage;
                    isValid = false;
                }
            }


            return isValid;
        }

        /// <summary>
        /// Each focus handler blanks one error, so its message disappears when the user returns to
        /// that field; the next send sets it again if the field is still invalid.
        /// </summary>
        void NameEntry_Focused(object sender, FocusEventArgs e)
        {
            NameError = "";
        }

        void EmailEntry_Focused(object sender, FocusEventArgs e)
        {
            EmailError = "";
        }

        void PhoneEntry_Focused(object sender, FocusEventArgs e)
        {
            PhoneError = "";
        }

        void SubjectPicker_Focused(object sender, FocusEventArgs e)
        {
            SubjectError = "";
        }

        void HelpMessageEntry_Focused(object sender, FocusEventArgs e)
        {
            HelpMessageError = "";
        }
    }
}
