/*
 * Shows the user's order history in a popup and lets them pick one order for a credit request. On
 * appearing, it marks the popup as open, fetches the orders behind a spinner, and puts a check
 * icon on the row matching the order already stored in CreditRequestSingletonService. Picking a
 * row writes that order into the shared singleton, refreshes the icons, tracks the choice and
 * broadcasts "Update" through MessagingCenter. The popup then closes, and disappearing clears the
 * open flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using SharedForms.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.CreditRequest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreditRequestOrderSelectionPage : Rg.Plugins.Popup.Pages.PopupPage
	{

		SelfCreditGetOrderHistoryResponse orderHistoryResponse;
		ObservableCollection<CreditRequestOrderSelectionModel> creditOrders;

		public ICommand CloseCommand => new Command(closeButtonClicked);
		public ICommand SelectOrderCommand => new Command<CreditRequestOrderSelectionModel>(OrderSelected);

		public ObservableCollection<CreditRequestOrderSelectionModel> CreditOrders
		{
			get { return creditOrders; }
			set
			{
				if(Equals(creditOrders, value))
					return;
				creditOrders = value;
				OnPropertyChanged();
				// A null property name tells bindings that every property changed, so every
				// binding on the page re-reads its value.
				OnPropertyChanged(null);
			}
		}

		public String RequestedOrder = null;

		public CreditRequestOrderSelectionPage()
		{
			InitializeComponent();
			BindingContext = this;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			FormsHelper.MarkRgPopupOpen(true);
			showOrderList();
		}

		async void showOrderList()
		{
			// Icons can only be set after CreditOrders is assigned, because setSelectionImage
			// iterates that collection.
			CreditOrders = await InitPickers();
			setSelectionImage();
		}

		public async Task<ObservableCollection<CreditRequestOrderSelectionModel>> InitPickers()
		{
			ObservableCollection<CreditRequestOrderSelectionModel> Orders = new ObservableCollection<CreditRequestOrderSelectionModel>();
			
			IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
			orderHistoryResponse = await SelfCreditService.Instance.GetOrderHistory();
			spinner.HideSpinner();

			// On errors or zero orders an alert is shown and an empty collection is returned,
			// never null.
			if(orderHistoryResponse.HasErrors)
			{
				FdAlertHelper.ShowResponseAlert(orderHistoryResponse);
			}
			else if (orderHistoryResponse.Orders.Count == 0)
			{
				AlertHelper.ShowAlert("No Orders", "No eligible orders were found.");
			}
			else
			{
				foreach (SelfCreditOrder Order in orderHistoryResponse.Orders)
				{
					Orders.Add(new CreditRequestOrderSelectionModel()
					{
						SelfCreditOrder = Order
					});
				}
			}
			return Orders;
		}

		void setSelectionImage()
		{
			foreach (CreditRequestOrderSelectionModel model in CreditOrders)
			{
				// Before any order is chosen, OrderCR is null and the comparison is against null,
				// so rows get the off image.
				if(model.SelfCreditOrder.SaleId == CreditRequestSingletonService.Instance.OrderCR?.SaleId)
				{
					model.SelectionImage = "IconCheck.png";
				}
				else
					model.SelectionImage = "RadioButtonOff_New.png";
			}
		}

		async void OrderSelected(CreditRequestOrderSelectionModel selectedGrid)
		{
			// Both values are stored before the icons are recomputed, because setSelectionImage
			// reads OrderCR.
			CreditRequestSingletonService.Instance.OrderValue = selectedGrid.SelfCreditOrder.TimeslotString;
			CreditRequestSingletonService.Instance.OrderCR = selectedGrid.SelfCreditOrder;
			setSelectionImage();
			AnalyticsService.TrackSelectedCreditOrder(selectedGrid.SelfCreditOrder);

			// The selected model is the sender, so subscribers registered for that type and
			// "Update" receive it before the popup closes.
			MessagingCenter.Send(selectedGrid, "Update");
			await PopupNavigation.Instance.PopAsync(true);
		}

		async void closeButtonClicked()
		{
			await PopupNavigation.Instance.PopAsync(true);
		}

		protected override void OnDisappearing()
		{
			FormsHelper.MarkRgPopupOpen(false);
			base.OnDisappearing();
		}
	}
}
