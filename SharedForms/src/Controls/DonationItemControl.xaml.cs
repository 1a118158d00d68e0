/*
 * A reusable Xamarin.Forms view that lets the user pick a preset donation or type a custom one,
 * then add it to the cart or remove it again. The bindable DonationAmount sets the starting state
 * through SetUpDonation: a positive amount locks the control in its "Remove" state, and zero or
 * less opens it in its "Add Donation" state. Tapping the button either hands the amount to
 * FormsHelper.AddDonation when there is no current address, or calls CartService.SetDonation
 * behind a spinner; on success a confirmation popup opens, and its RemoveDonation event sends a
 * zero donation back. AddDonationSetup and RemoveDonationSetup paint the two visual states on the
 * main thread. Failures are caught inside the methods and logged with InsightsHelper.Warn rather
 * than rethrown, except in HideSpinnerOnError.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talvador.Core;
using Rg.Plugins.Popup.Services;
using SharedForms.Views.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using SharedForms.Interfaces;

namespace SharedForms.Controls
{
    public partial class DonationItemControl : ContentView
    {
        /// <summary>
        /// The property binds two-way and defaults to 0, and its change callback re-runs
        /// SetUpDonation, so a value pushed in from a binding repaints the control.
        /// </summary>
        public static readonly BindableProperty DonationAmountProperty =
            BindableProperty.Create(nameof(DonationAmount), typeof(decimal), typeof(DonationItemControl), default,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnDonationAmountUpdated);

        public decimal DonationAmount
        {
            get => (decimal) (GetValue(DonationAmountProperty));
            set
            {
                // Equal values return early, so SetValue, and with it OnDonationAmountUpdated,
                // only runs on a real change.
                if (Decimal.Equals(DonationAmount, value)) return;
                
                SetValue(DonationAmountProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Order matters: index 0 ("$0") is what AddDonationSetup selects, and index 6 ("Custom
        /// Amount") is hard-coded in SetUpDonation; every other entry must convert to a decimal
        /// once "$" is stripped.
        /// </summary>
        private List<string> donationValues;
        
        public DonationItemControl() {
            try {
                InitializeComponent();

                donationValues = new List<string>();
                donationValues.Add("$0");
                donationValues.Add("$10");
                donationValues.Add("$15");
                donationValues.Add("$20");
                donationValues.Add("$25");
                donationValues.Add("$50");
                donationValues.Add("Custom Amount");

                DonationPicker.ItemsSource = donationValues;
                // The handler copies the chosen item into the picker's Title, which
                // DonationClicked and RemoveDonationSetup read to tell custom from preset; setting
                // SelectedIndex in code also fires this handler.
                DonationPicker.SelectedIndexChanged += async (sender, e) =>
                {
                    try
                    {
                        DonationPicker.Title = DonationPicker.Items[DonationPicker.SelectedIndex];

                        if (DonationPicker.Title.Contains("Custom Amount"))
                        {
                            EditorLayout.IsVisible = true;
                            PickerLayout.IsVisible = false;
                            
                            await Task.Delay(1); // Needed to set focus once screen has updated
                            DonationEditor.Focus();
                            
                            // Checks the button against text already in the editor, so switching
                            // to custom with an empty editor leaves Add disabled.
                            DonationAddButtonUpdates(DonationEditor?.Text);
                        }
                        else
                        {
                            EditorLayout.IsVisible = false;
                            PickerLayout.IsVisible = true;

                            // Presets enable the button without checking the amount; for "$0"
                            // DonationClicked computes 0 and skips the cart call.
                            DonationAddButton.BackgroundColor = Color.FromHex("#408245");
                            DonationAddButton.TextColor = Color.White;
                            DonationAddButton.IsEnabled = true;
                        }
                    }
                    catch(Exception ex)
                    {
                        InsightsHelper.Warn(ex);
                    }
                };

                DonationEditor.TextChanged += (sender, e) =>
                {
                    // Runs the enablement check on every edit, so the button tracks the typed
                    // amount as it is typed.
                    DonationAddButtonUpdates(e?.NewTextValue);
                };
                
                SetUpDonation();
            }
            catch (Exception ex) {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Enables the button only for text that parses to a positive decimal: "12.5" enables it,
        /// while "-3", "0" and "abc" disable it, because a failed TryParse leaves the value at 0.
        /// </summary>
        private void DonationAddButtonUpdates(string donationVal)
        {
            try
            {
                if (donationVal != null && donationVal != "")
                {
                    decimal.TryParse(donationVal, out decimal newDonationValue);

                    if (newDonationValue > 0)
                    {
                        DonationAddButton.BackgroundColor = Color.FromHex("#408245");
                        DonationAddButton.TextColor = Color.White;
                        DonationAddButton.IsEnabled = true;
                    }
                    else
                    {
                        DonationAddButton.BackgroundColor = Color.FromHex("#e8e8ea");
                        DonationAddButton.TextColor = Color.FromHex("#858585");
                        DonationAddButton.IsEnabled = false;
                    }
                }
                else
                {
                    DonationAddButton.BackgroundColor = Color.FromHex("#e8e8ea");
                    DonationAddButton.TextColor = Color.FromHex("#858585");
                    DonationAddButton.IsEnabled = false;
                }
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Runs after DonationAmount actually changes; the pattern match skips non-decimal values
        /// before the control rebuilds its state.
        /// </summary>
        static void OnDonationAmountUpdated(BindableObject bindable, object oldValue, object newValue) {
            try {
                if (newValue is decimal value) {
                    var view = (DonationItemControl) bindable;
                    view.SetUpDonation();
                }
            }
            catch (Exception ex) {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// A positive amount fills the editor, selects the matching preset or Custom, and then
        /// locks the control; anything else resets it to add mode. The constructor calls it while
        /// the amount is still the default 0, which gives add mode.
        /// </summary>
        private void SetUpDonation() {
            try
            {
                if (DonationAmount > 0)
                {
                    if (DonationEditor != null) DonationEditor.Text = DonationAmount.ToString();

                    // Custom Amount is excluded because it cannot convert; for 15 the match is
                    // "$15" at index 2, and for 12.5 nothing matches, so Find returns null.
                    var donationValue = donationValues.Find(d =>
                        !d.Contains("Custom Amount") && Convert.ToDecimal(d.Replace("$", "")) == DonationAmount);

                    // A missing match selects index 6. The selection handler then sets Title to
                    // "Custom Amount" and shows the editor, which already holds the amount.
                    DonationPicker.SelectedIndex = (donationValue.IsNullOrEmpty()) ? 6 : donationValues.IndexOf(donationValue);

                    RemoveDonationSetup();
                }
                else
                {
                    AddDonationSetup();
                }
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }
        
        /// <summary>
        /// The button's text picks the action: "Add Donation" adds, and anything else (the "Remove"
        /// text set by RemoveDonationSetup) removes.
        /// </summary>
        private async void DonationClicked(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button) sender;

                if (btn.Text.Contains("Add Donation"))
                {
                    var donationValue = new decimal();
                    if (DonationPicker.Title.Contains("Custom Amount"))
                    {
                        if (DonationEditor?.Text != null && DonationEditor?.Text != "")
                        {
                            // Convert.ToDecimal throws on non-numeric text; the outer catch logs
                            // it and nothing is added.
                            donationValue = Convert.ToDecimal(DonationEditor.Text);
                        }
                    }
                    else
                    {
                        var selectedDonationOption = DonationPicker.SelectedItem as string;
                        donationValue = Convert.ToDecimal(selectedDonationOption.Replace("$", ""));
                    }
                    
                    if (donationValue > 0)
                    {
                        IProgressSpinnerHandle spinner = null;
                        
                        // The spinner is shown only on the address path, which awaits CartService
                        // here; the FormsHelper path gets no spinner from this method.
                        if (AddressService.Instance.CurrentAddress != null)
                        {
                            spinner = ProgressHelper.ShowGlobalProgressSpinner();
                        }

                        if (AddressService.Instance.CurrentAddress == null)
                        {
                            // Without an address the add is handed to FormsHelper, with
                            // DonationAddedAction as the callback that performs the same success
                            // steps as the branch below.
                            FormsHelperMethods.FormsHelper.AddDonation(donationValue, DonationAddedAction);
                        }
                        else
                        {
                            // If SetDonation throws, the wrapper hides the spinner before the
                            // exception reaches the catch below; on success it is hidden on the
                            // next line instead.
                            var response = await HideSpinnerOnError(() => CartService.Instance.SetDonation(donationValue), spinner);

                            spinner?.HideSpinner();

                            if (response.HasErrors)
                            {
                                AlertHelper.ShowAlert("Failed to Add Donation");
                            }
                            else
                            {
                                RemoveDonationSetup();

                                var donationConfirmationPage = new DonationConfirmationOverlayPage(donationValue);
                                // Removing from the popup routes to RemoveDonation, which zeroes
                                // the cart donation and restores add mode.
                                donationConfirmationPage.RemoveDonation += RemoveDonation;
                                await PopupNavigation.Instance.PushAsync(donationConfirmationPage);
                            }
                        }
                    }
                }
                else
                {
                    RemoveDonation();
                }
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Awaits the call and, on any exception, hides the spinner and rethrows with the original
        /// stack; on success it leaves the spinner for the caller to hide.
        /// </summary>
        private static async Task<T> HideSpinnerOnError<T>(Func<Task<T>> call, IProgressSpinnerHandle spinner)
        {
            try
            {
                return await call();
            }
            catch
            {
                spinner?.HideSpinner();
                throw;
            }
        }

        /// <summary>
        /// Success callback for the no-address path: locks the control and shows the same
        /// confirmation popup as the direct cart path.
        /// </summary>
        private async void DonationAddedAction(decimal donationValue)
        {
            try
            {
                RemoveDonationSetup();

                var donationConfirmationPage = new DonationConfirmationOverlayPage(donationValue);
                donationConfirmationPage.RemoveDonation += RemoveDonation;
                await PopupNavigation.Instance.PushAsync(donationConfirmationPage);
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }
        
        /// <summary>
        /// Removal sets the cart donation to 0 behind a spinner. The method is async void, so
        /// callers such as the popup event do not wait for it, and a failure shows the same alert
        /// text used for adding.
        /// </summary>
        private async void RemoveDonation()
        {
            try
            {
                IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
                var response = await HideSpinnerOnError(() => CartService.Instance.SetDonation(0), spinner);
                spinner?.HideSpinner();

                if (response.HasErrors)
                {
                    AlertHelper.ShowAlert("Failed to Add Donation");
                }
                else
                {                   
                    AddDonationSetup();
                }
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }            
        }

        private void AddDonationSetup()
        {
            try
            {
                // These changes run after awaits and from callbacks, so they go through
                // InvokeOnMainThreadIfRequired rather than touching views directly.
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    // Selecting index 0 fires the selection handler, which sets Title to "$0" and
                    // shows the picker layout.
                    DonationPicker.SelectedIndex = 0;

                    if (DonationEditor != null)
                    {
                        DonationEditor.Placeholder = "0.00";
                        DonationEditor.Text = "";
                    }

                    DonationAddButton.Text = "Add Donation";
                    DonationAddButton.BackgroundColor = Color.FromHex("#408245");
                    DonationAddButton.TextColor = Color.White;
                    // Resets the border width of 1 that RemoveDonationSetup applies.
                    DonationAddButton.BorderWidth = 0;
                    DonationAddButton.IsEnabled = true;

                    DonationEditButton.IsEnabled = true;
                    DonationPicker.IsEnabled = true;
                    DonationEditButton.TextColor = Color.FromHex("#408245");
                    if (DonationEditor != null) DonationEditor.IsEnabled = true;
                    EditorLayout.BackgroundColor = Color.White;
                    if (DonationEditor != null) DonationEditor.BackgroundColor = Color.White;
                    DonationPicker.BackgroundColor = Color.White;
                    PickerLayout.BackgroundColor = Color.White;

                    EditorLayout.IsVisible = false;
                    PickerLayout.IsVisible = true;
                });
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }

        /// <summary>
        /// Locked state: the button becomes an outlined "Remove", and the picker, edit button and
        /// editor are disabled and greyed.
        /// </summary>
        private void RemoveDonationSetup()
        {
            try
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    // Button Setup
                    DonationAddButton.Text = "Remove";
                    DonationAddButton.BackgroundColor = Color.White;
                    DonationAddButton.TextColor = Color.FromHex("#408245");
                    DonationAddButton.BorderColor = Color.FromHex("#408245");
                    DonationAddButton.BorderWidth = 1;

                    DonationEditButton.IsEnabled = false;
                    DonationPicker.IsEnabled = false;
                    DonationEditButton.TextColor = Color.FromHex("#858585");
                    if (DonationEditor != null) DonationEditor.IsEnabled = false;
                    EditorLayout.BackgroundColor = Color.FromHex("#eeeeee");
                    if (DonationEditor != null) DonationEditor.BackgroundColor = Color.FromHex("#eeeeee");
                    DonationPicker.BackgroundColor = Color.FromHex("#eeeeee");
                    PickerLayout.BackgroundColor = Color.FromHex("#eeeeee");

                    // Relies on the Title set by the selection handler, so a custom amount stays
                    // visible in the greyed editor instead of the picker.
                    if (DonationPicker.Title.Contains("Custom Amount"))
                    {
                        EditorLayout.IsVisible = true;
                        PickerLayout.IsVisible = false;
                    }
                    else
                    {
                        EditorLayout.IsVisible = false;
                        PickerLayout.IsVisible = true;
                    }
                });
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }
    }
}
