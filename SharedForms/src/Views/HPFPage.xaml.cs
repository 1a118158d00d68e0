/*
 * Hosts a web view for adding a credit card or eCheck: the constructor logs a page view by type,
 * hands the page, URL and type to the web view, and binds to itself so ErrorMessage changes reach
 * the XAML.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;

namespace SharedForms.Views
{
   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HPFPage : ContentPage
    {
        public static Action PaymentRefreshHPF;

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                // Ordinal comparison means notification fires only when the text really changes.
                if (!string.Equals(_errorMessage, value, StringComparison.Ordinal))
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }

        public HPFPage(string chaseURL, string type)
        {
            InitializeComponent();
            // Type must be non-null; any value other than "CC" is logged as eCheck.
            if (type.Equals("CC"))
            {
                AnalyticsService.PageView("Add Credit Card Page Opened", "Settings");
            }
            else
            {
                AnalyticsService.PageView("Add eCheck Page Opened", "Settings");
            }

            webviewHPF.HPFPage = this;
            webviewHPF.ChaseURL = chaseURL;
            webviewHPF.Type = type;
            // Set last, after the web view is configured.
            BindingContext = this;
        }
    }
}
