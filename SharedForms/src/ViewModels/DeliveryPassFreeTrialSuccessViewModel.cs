/*
 * Backs the screen shown after a DeliveryPass free trial is started, exposing three commands for
 * the view to bind to. Closing pops this modal page and, at the same time, broadcasts a
 * "CloseDPFreeTrial" message through MessagingCenter with this view model as sender, so any
 * subscriber can dismiss the page beneath it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;

namespace SharedForms.ViewModels
{
    
    public class DeliveryPassFreeTrialSuccessViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand StartSavingCommand { get; private set; }
        public ICommand DPSettingsCommand { get; private set; }
        INavigation Navigation { get; set; }

        /// <summary>
        /// Navigation must be the stack that presented this page modally, because closing pops its
        /// modal stack.
        /// </summary>
        public DeliveryPassFreeTrialSuccessViewModel(INavigation Navigation)
        {
            this.Navigation = Navigation;

            CloseCommand = new Command(CloseDPFreeTrial);
            DPSettingsCommand = new Command(ShowDPSettingsPage);
            StartSavingCommand = new Command(StartSaving);
        }

        private void StartSaving()
        {
            try
            {
                FormsHelper.NavigateBack(true, false, true, "Ok");
            }
            catch
            {
                FormsHelper.ShowDPErrorPage();
            }
        }

        private void ShowDPSettingsPage()
        {
            FormsHelper.ShowDPFreeTrialSettings();
        }

        /// <summary>
        /// Both dismissal tasks are started together and awaited as one, so the pop and the message
        /// are not ordered relative to each other.
        /// </summary>
        private async void CloseDPFreeTrial()
        {
            await Task.WhenAll(DismissDPFreeTrialSuccessPage(), DismissDPFreeTrialPage());
        }

        private async Task DismissDPFreeTrialSuccessPage()
        {
            await Navigation.PopModalAsync(true);
        }

        private async Task DismissDPFreeTrialPage()
        {
            MessagingCenter.Send(this, "CloseDPFreeTrial");
        }
    }
}
