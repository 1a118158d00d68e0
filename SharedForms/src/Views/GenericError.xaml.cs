/*
 * Error page that serves as its own binding source. The constructor points both the Okay and Close
 * commands at one Command that navigates back, and each time the page appears it logs a page view
 * with the analytics service. The properties raise change notification only when their value
 * actually changes.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;
using SharedForms.Models;
using SharedForms.Interfaces;
using BELLERIA.Data;
using Xamarin.Forms.Xaml;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericError : ContentPage
    {
        /// <summary>
        /// Backing fields, written only through the private setters so that bound views get
        /// notified.
        /// </summary>
        string navigationTheme;
        ICommand closeCommand;
        ICommand okayCommand;

        public string NavigationTheme
        {
            get => navigationTheme;
            private set
            {
                // Ordinal comparison skips the notification when the theme is unchanged, including
                // null replaced by null.
                if (string.Equals(navigationTheme, value, StringComparison.Ordinal)) return;
                navigationTheme = value;
                OnPropertyChanged(nameof(NavigationTheme));
            }
        }

        public ICommand CloseCommand
        {
            get => closeCommand;
            private set
            {
                if (Equals(closeCommand, value)) return;
                closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        public ICommand OkayCommand
        {
            get => okayCommand;
            private set
            {
                if (Equals(okayCommand, value)) return;
                okayCommand = value;
                OnPropertyChanged(nameof(OkayCommand));
            }
        }

        public GenericError()
        {
            InitializeComponent();
            // Both properties share one Command instance, so either button closes the page the
            // same way.
            OkayCommand = CloseCommand = new Command(CloseErrorPage);

            // Set after the commands are assigned, so the bindings pick them up as soon as they
            // resolve.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so coming back to this page logs another view.
            AnalyticsService.PageView("DeliveryPass Free Trail Error Page", "Free Trail Error");
        }

        void CloseErrorPage()
        {
            FormsHelper.NavigateBack(false, false, true, null);
        }
    }
}
