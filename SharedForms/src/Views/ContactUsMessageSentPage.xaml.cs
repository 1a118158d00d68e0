/*
 * Shows the order number, subject and message of a contact message that was sent: the constructor
 * stores them in properties that raise change notifications, then binds the page to itself so its
 * markup can read them.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsMessageSentPage : ContentPage
    {
        private string _orderNumber;
        public string OrderNumber
        {
            get => this._orderNumber;
            set
            {
                // An ordinal comparison skips the notification when the value has not changed,
                // including null set over null.
                if (string.Equals(_orderNumber, value, StringComparison.Ordinal)) return;
                this._orderNumber = value;
                OnPropertyChanged(nameof(OrderNumber));
            }
        }

        private string _subject;
        public string Subject
        {
            get => _subject;
            set
            {
                if (string.Equals(_subject, value, StringComparison.Ordinal)) return;
                this._subject = value;
                OnPropertyChanged(nameof(Subject));
            }
        }

        private string _message;
        public string Message
        {
            get => _message;
            set
            {
                if (string.Equals(_message, value, StringComparison.Ordinal)) return;
                this._message = value;
                OnPropertyChanged(nameof(Message));
            }
        }


        public ContactUsMessageSentPage(string orderNumber, string subject, string message)
        {
            this.InitializeComponent();

            // A null or empty order number is shown as the text "None selected" instead of a
            // blank.
            this.OrderNumber = string.IsNullOrEmpty(orderNumber) ? "None selected" : orderNumber;
            this.Subject = subject;
            this.Message = message;

            // The page is its own binding source, so bindings read the three properties already
            // set above.
            this.BindingContext = this;
        }
    }
}
