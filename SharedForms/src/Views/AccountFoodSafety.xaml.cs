/*
 * Lists food safety help items through its view model, and tapping an item opens its content in a
 * details web page under a "FOOD SAFETY" toolbar title.
 */
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AccountFoodSafety : ContentPage {

		AccountFoodSafetyViewModel vm;

		public AccountFoodSafety() {
			InitializeComponent();

			NavigationPage.SetBackButtonTitle( this , "" );

			vm = new AccountFoodSafetyViewModel();

			Title = "Food Safety";

			AccountFoodSafetyItemsList.ItemTapped += ( sender , e ) => {
				// The tap handler does nothing when no item comes with the event.
				if ( e.Item == null ) {
					return;
				}

				(( ListView )sender).SelectedItem = null;
				// The selection was cleared on the line above, so the tapped row does not stay
				// highlighted.
				HelpItem item = ( HelpItem )e.Item;
				FormsHelper.LoadFormsPageAsFragment( new DetailsWebPage( item.Content , true , false ) , null , true );
				FormsHelper.SetToolbarTitle( "FOOD SAFETY" );
			};

			BindingContext = vm;
		}
	}
}
