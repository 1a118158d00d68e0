/*
 * Lets the user set the cart's tip. The entry starts from the cached cart's tip; Save checks the
 * amount, sends it through CartService.Instance.SetTip, and goes back only when the response has
 * no errors.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Talvador.Core;
using Xamarin.Forms;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    /// <summary>
    /// Checkout's "Add a tip": the tip typed in is set on the cart, then the page closes.
    /// </summary>
    public partial class AddTipPage : ContentPage
    {
        public AddTipPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            // With no cached cart, or no tip on it, the entry starts empty; a tip of 4.5 shows as
            // "4.50".
            var tip = CartService.Instance._cachedCartDetail?.Tip;
            if (tip != null)
                TipEntry.Text = tip.Value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        async void SaveTipClicked(object sender, EventArgs e)
        {
            // A tip is a non-negative amount such as "5" or "4.50".
            if (!decimal.TryParse(TipEntry.Text?.Trim().TrimStart('$'), NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount < 0)
            {
                // A leading "$" is stripped first, so "$4.50" passes. An empty entry, "abc" or
                // "-1" ends here and nothing is sent.
                TipError.Text = "Please enter an amount, such as 5.00.";
                TipError.IsVisible = true;
                return;
            }
            TipError.IsVisible = false;

            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var response = await CartService.Instance.SetTip(amount);
            spinner?.HideSpinner();

            // A null response and a response with errors both show an alert and keep the page
            // open, so the user can try again.
            if (response == null || response.HasErrors)
                AlertHelper.ShowAlert("Whoops", response?.ErrorString ?? "The tip could not be saved.");
            else
                FormsHelper.NavigateBack(true);
        }
    }
}
