/*
 * Lists legal items from an AccountLegalViewModel that serves as the page's binding context;
 * tapping one opens its content in a DetailsWebPage loaded as a fragment and sets the toolbar
 * title.
 */
using Xamarin.Forms;
using SharedForms.ViewModels;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    public partial class AccountLegalPage : ContentPage
    {
        AccountLegalViewModel vm;

        public AccountLegalPage()
        {
            InitializeComponent();
            // Empty string hides the back-button label on pages pushed from here.
            NavigationPage.SetBackButtonTitle(this, "");

            vm = new AccountLegalViewModel();

            AccountLegalItemsList.ItemTapped += (sender, e) =>
            {
                // Tap events without an item are ignored.
                if (e.Item == null)
                    return;

                ((ListView)sender).SelectedItem = null; //de-select

                // The cast throws if the list's items are not HelpItem.
                BELLERIA.Data.HelpItem help = (BELLERIA.Data.HelpItem)e.Item;

                FormsHelper.LoadFormsPageAsFragment(new DetailsWebPage(help.Content, true), null, true);

                FormsHelper.SetToolbarTitle("LEGAL");
            };

            this.BindingContext = vm;

        }

    }
}
