/*
 * Fills the contact form's subject and order pickers. __InitComponentRuntime inflates the XAML and
 * finds both pickers. LoadContactOptions fetches data behind a spinner, builds each list under a
 * placeholder, publishes them through Subjects and OrderNumbers, selects the placeholders, and
 * logs any exception as a warning.
 */
using System;
using System.Linq;
using Talvador.Core;
using BELLERIA.Data;
using BELLERIA.Data.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class SendUsMessagePage : ContentPage
    {
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(SendUsMessagePage));

            subjectPicker = this.FindByName<Controls.BorderlessPicker>("subjectPicker");
            orderPicker = this.FindByName<Controls.BorderlessPicker>("orderPicker");
        }

        private async void LoadContactOptions()
        {
            try
            {
                var spinner = ProgressHelper.ShowGlobalProgressSpinner();

                try
                {
                    contactData = await ContactUsService.Instance.ContactInit();
                }
                finally
                {
                    // Runs in finally so the spinner closes even when the fetch throws.
                    spinner.HideSpinner();
                }

                // Subjects are ordered by their dictionary key, not by the displayed text.
                var subjects = contactData?.Subjects?.Keys.OrderBy(x => x).Select(k => contactData?.Subjects[k]).ToList();
                // Each previous order keeps only its first entry's value; an empty entry makes
                // First throw, which lands in the catch.
                var orderNumbers = contactData?.PreviousOrders?.Select(o => Tuple.Create(o.Keys.First(), o.Values.First())).ToList().Select(x => x.Item2).ToList();

                subjects?.Insert(0, "Select a Subject");
                orderNumbers?.Insert(0, "Select an Order (Optional)");

                Subjects = subjects;
                OrderNumbers = orderNumbers;

                subjectPicker.SelectedIndex = 0;
                orderPicker.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }
    }
}
