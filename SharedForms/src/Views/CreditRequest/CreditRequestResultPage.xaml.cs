/*
 * Shows the outcome of a credit request: the constructor's flag decides which of two views is
 * visible, and three commands go to the Home tab, go to the MyStore tab with "Store Credits", or
 * dial a fixed number. The page is its own binding context, so its XAML binds to these commands.
 */
using BELLERIA.Data;
using Shared.Forms.Interfaces;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.CreditRequest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditRequestResultPage : ContentPage
    {
        private ICommand okCommand;
        private ICommand storeCreditCommand;
        private ICommand phoneCommand;

        /// <summary>
        /// Each setter ignores an equal value and otherwise raises PropertyChanged, so bindings
        /// refresh only on a real change.
        /// </summary>
        public ICommand OKCommand { get => okCommand; set { if (object.Equals(okCommand, value)) return; okCommand = value; OnPropertyChanged(); } }
        public ICommand StoreCreditCommand { get => storeCreditCommand; set { if (object.Equals(storeCreditCommand, value)) return; storeCreditCommand = value; OnPropertyChanged(); } }
        public ICommand PhoneCommand { get => phoneCommand; set { if (object.Equals(phoneCommand, value)) return; phoneCommand = value; OnPropertyChanged(); } }

        public CreditRequestResultPage(bool result)
        {
            InitializeComponent();

            // Exactly one view is visible: true shows SuccessView, false shows NonSuccessView.
            if (result)
            {
                SuccessView.IsVisible = true;
                NonSuccessView.IsVisible = false;
            }
            else
            {
                SuccessView.IsVisible = false;
                NonSuccessView.IsVisible = true;
            }

            OKCommand = new Command(() => FormsHelper.SwitchToTab(GlobalTabSection.Home, null));
            StoreCreditCommand = new Command(() => FormsHelper.SwitchToTab(GlobalTabSection.MyStore, "Store Credits"));
            PhoneCommand = new Command(() => (DependencyService.Get<IDialer>()).Dial("18005550100"));

            // Set last, after all three commands exist.
            BindingContext = this;
        }
    }
}
