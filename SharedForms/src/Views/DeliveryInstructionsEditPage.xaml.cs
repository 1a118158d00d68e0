/*
 * Lets the user edit the delivery instructions of the current address held by AddressService and
 * save them back. The constructor loads the existing instructions, wires a TextChanged handler
 * that toggles Save and strips disallowed characters, and sets the page as its own binding context
 * so bindings can reach HideClickCommand. Saving writes the text onto the current address and
 * calls SaveAddress. On success it raises UpdateInstructions, asks the checkout page to refresh
 * and navigates back; on failure it shows an alert.
 */
using System;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using BELLERIA.Data;
using Talvador.Core;
using System.Text.RegularExpressions;

namespace SharedForms.Views
{
    public partial class DeliveryInstructionsEditPage : ContentPage
    {
       
        Command hideClickCommand;

        public Command HideClickCommand
        {
            get => hideClickCommand;
            private set
            {
                // Skipping equal values means a property-change notification is raised only when
                // the command actually changes.
                if (Equals(hideClickCommand, value))
                    return;

                hideClickCommand = value;
                OnPropertyChanged(nameof(HideClickCommand));
            }
        }

        int oldLength = 0;

        /// <summary>
        /// Subscribers receive the saved instructions, only after SaveAddress reports success.
        /// </summary>
        public delegate void OnInstructionUpdated(string instructions);
        public  event OnInstructionUpdated UpdateInstructions;

        public DeliveryInstructionsEditPage()
        {
            InitializeComponent();

            // With the back button hidden, HideClickCommand's PopAsync is the page's way out
            // besides a successful save.
            NavigationPage.SetHasBackButton(this, false); 
            HideClickCommand = new Command(async () => { await Navigation.PopAsync(); });
            
            if (AddressService.Instance.CurrentAddress != null)
            {
                MessageEditor.Text = AddressService.Instance.CurrentAddress.Instructions;
                if (!string.IsNullOrEmpty(MessageEditor.Text))
                {
                    oldLength = MessageEditor.Text.Length;
                    SaveButton.IsEnabled = true;
                }
               
            }
            else
            {
                MessageEditor.Text = "";
                oldLength = MessageEditor.Text.Length;
                    SaveButton.IsEnabled = false;
            }
            MessageEditor.TextChanged += (sender, e) =>
            {
                // Save is enabled only when the text differs from the loaded text.
                if (MessageEditor.Text == (AddressService.Instance.CurrentAddress?.Instructions ?? ""))
                    SaveButton.IsEnabled = false;
                else
                    SaveButton.IsEnabled = true;
               
                var input = MessageEditor.Text;
                // Keeps letters, digits, period, apostrophe, space and hyphen; for example "Gate
                // #4!" becomes "Gate 4". Assigning the filtered text changes Text, which runs this
                // handler again on the already filtered value.
                var pattern = "[^a-zA-Z0-9.\\' -]";
                Regex regex = new Regex(pattern);
                if (input != null && MessageEditor.Text != null)
                    MessageEditor.Text = regex.Replace(input, "");
            };

            this.BindingContext = this;
        }

        async void SaveInstructions_Clicked(object sender, EventArgs e)
        {
            if (MessageEditor.Text == null || AddressService.Instance.CurrentAddress == null)
                return;
            // Disabling Save blocks repeat taps while the save request is in flight.
            SaveButton.IsEnabled = false;
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            if (MessageEditor.Text != null)
            {
                if (AddressService.Instance.CurrentAddress != null)
                {
                    AddressService.Instance.CurrentAddress.Instructions = MessageEditor.Text;
                    var response = await AddressService.Instance.SaveAddress(AddressService.Instance.CurrentAddress, false);
                    if (response.Status == BELLERIA.Data.ResponseStatus.SUCCESS)
                    {
                        UpdateInstructions?.Invoke(AddressService.Instance.CurrentAddress.Instructions);
                        
                        // The refresh runs before navigating back, so the checkout reflects the
                        // new instructions.
                        CheckoutPage.RefreshCheckout?.Invoke(false);
                        if (spinner != null)
                            spinner.HideSpinner();

                        FormsHelper.NavigateBack(true, false, true, null);


                    }
                    else
                    {
                        if (spinner != null)
                            spinner.HideSpinner();
                        await DisplayAlert("Brb, we're working on it.", "", "OK");
                    }
                    if (spinner != null)
                        spinner.HideSpinner();
                    // Reached after either branch, so Save is enabled again and a failed save can
                    // be retried.
                    SaveButton.IsEnabled = true;
                }
               
            }

         }
        

    protected override void OnAppearing()
        {
            base.OnAppearing();

            // Focuses the editor each time the page appears, not only on first display.
            MessageEditor.Focus();
        }
       
    }
}
