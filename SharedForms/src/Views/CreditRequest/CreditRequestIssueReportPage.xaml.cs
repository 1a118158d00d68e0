/*
 * Lets the user choose, for each non-bundle order line, how many units are affected and which
 * complaint reason applies, then moves on to a review page. The constructor passes the lines to
 * LoadOrder. LoadOrder shows the remaining lines in CartSections, records each line's starting
 * quantity as a cap, zeroes the shown quantity and builds one parameter object per line, keyed by
 * OrderLineId. The stepper commands, the picker handler and the complaint popup all work against
 * that shared dictionary, and ReviewRequestCommand validates it and hands its values to the review
 * page. LoadOrder must run before any command or handler fires, because they index the
 * dictionaries it creates and are assigned by it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BELLERIA.Data;
using Rg.Plugins.Popup.Pages;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Forms.Converters;
using Rg.Plugins.Popup.Services;
using Talvador.Core;

namespace SharedForms.Views.CreditRequest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditRequestIssueReportPage : ContentPage
    {
		private ICommand _increaseQuantityCommand;
		public ICommand IncreaseQuantityCommand
		{
			get { return _increaseQuantityCommand; }
			private set
			{
				if (Equals(_increaseQuantityCommand, value)) return;
				_increaseQuantityCommand = value;

				OnPropertyChanged("IncreaseQuantityCommand");
			}
		}

		private ICommand _decreaseQuantityCommand;
		public ICommand DecreaseQuantityCommand
		{
			get { return _decreaseQuantityCommand; }
			private set
			{
				if (Equals(_decreaseQuantityCommand, value)) return;
				_decreaseQuantityCommand = value;

				OnPropertyChanged("DecreaseQuantityCommand");
			}
		}

		/// <summary>
		/// One entry per displayed line, keyed by OrderLineId, holding the quantity, complaint and
		/// carton numbers that are validated and sent on review.
		/// </summary>
		private Dictionary<long, BELLERIA.Data.SelfCreditOrderLineParam> _ordeLineItemsParametersDict;
		/// <summary>
		/// Starting quantity of each displayed line, used as the upper bound for
		/// IncreaseQuantityCommand.
		/// </summary>
		private Dictionary<long, float> _ordeItemsOldQuantityDict;
		private ICommand _reviewRequestCommand;
		public Dictionary<long, BELLERIA.Data.SelfCreditOrderLineParam> OrderLineItemsParametersDict
		{
			get { return _ordeLineItemsParametersDict; }
			set
			{
				if (Equals(_ordeLineItemsParametersDict, value)) return;

				_ordeLineItemsParametersDict = value;

				// ChooseTapCommand is also announced so that bindings re-read it whenever the
				// dictionary is replaced.
				OnPropertyChanged("ChooseTapCommand");
				OnPropertyChanged(nameof(OrderLineItemsParametersDict));
			}
		}
		public Dictionary<long, float> OrderItemsOldQuantityDict
		{
			get { return _ordeItemsOldQuantityDict; }
			set
			{
				if (Equals(_ordeItemsOldQuantityDict, value)) return;
				_ordeItemsOldQuantityDict = value;

				OnPropertyChanged("OrderItemsOldQuantityDict");
			}
		}
		public ICommand ReviewRequestCommand
		{
			get { return _reviewRequestCommand; }
			set
			{
				if (Equals(_reviewRequestCommand, value)) return;
				_reviewRequestCommand = value;

				OnPropertyChanged("ReviewRequestCommand");
			}
		}
		private ICommand _hideClickCommand;
		public ICommand HideClickCommand
		{
			get { return _hideClickCommand; }
			set
			{
				if (Equals(_hideClickCommand, value)) return;
				_hideClickCommand = value;

				OnPropertyChanged("HideClickCommand");
			}
		}

		private ICommand _pickerCommand;
		public ICommand PickerCommand
		{
			get { return _pickerCommand; }
			set
			{
				if (Equals(_pickerCommand, value)) return;
				_pickerCommand = value;

				OnPropertyChanged("PickerCommand");
			}
		}

		object _selectedItemValue;
		public object SelectedItemValue
		{
			get { return _selectedItemValue; }
			set
			{
				if (Equals(_selectedItemValue, value)) return;

				_selectedItemValue = value;

				OnPropertyChanged("SelectedItemValue");
			}
		}

		public List<string> list = new List<string>()
		{
			"aaaa",
			"fadadad",
			"ddfdfs"
		};

		public List<SelfCreditOrderLine> _orderLines;
		public BELLERIA.Data.SelfCreditOrder _order;
		public CreditRequestIssueReportPage (BELLERIA.Data.SelfCreditOrder order, List<SelfCreditOrderLine> orderLines)
        {
            InitializeComponent();
			// Tapping a row clears the ListView selection, so rows show no lasting highlight and
			// the same row can be tapped again.
			ItemsListView.ItemTapped += (sender, e) =>
			{
				if (e.Item == null)
					return;
				var items = sender as ListView;
				if (items != null) items.SelectedItem = null;
			};
			_orderLines = orderLines;
			_order = order;
			// Loading before setting BindingContext means the first binding pass already sees the
			// lines, dictionaries and commands.
			LoadOrder(_orderLines);
			BindingContext = this;
        }
		private ObservableCollection<SelfCreditOrderLine> _cartSections;
		public ObservableCollection<SelfCreditOrderLine> CartSections
		{
			get { return _cartSections; }
			set
			{
				if (Equals(_cartSections, value)) return;
				_cartSections = value;
				OnPropertyChanged(nameof(CartSections));
			}
		}
		BELLERIA.Data.SelfCreditOrder _orderDetails;

		public BELLERIA.Data.SelfCreditOrder OrderDetails
		{
			get => _orderDetails;
			set
			{
				if (Equals(_orderDetails, value)) return;
				_orderDetails = value;
				OnPropertyChanged(nameof(OrderDetails));
			}
		}

		public void LoadOrder(List<SelfCreditOrderLine> orderLines)
		{
			List<SelfCreditOrderLine> _orders =  new List<SelfCreditOrderLine>();
			List<SelfCreditOrderLine> mealBundles = new List<SelfCreditOrderLine>();

			// Only lines whose MealBundle is false reach CartSections and get parameters, so meal
			// bundles cannot be part of the selection here.
			foreach (var orderLine in orderLines)
			{
				if (orderLine.MealBundle)
				{
					mealBundles.Add(orderLine);
				}
				else {
					_orders.Add(orderLine);
				}
			}

			CartSections = new ObservableCollection<SelfCreditOrderLine>(_orders);
			OrderDetails = _order;

			OrderLineItemsParametersDict = new Dictionary<long, SelfCreditOrderLineParam>();
			OrderItemsOldQuantityDict = new Dictionary<long, float>();
			foreach (var l in CartSections)
			{
				// Indexer assignment means a later line with the same OrderLineId replaces the
				// earlier entry instead of throwing.
				OrderLineItemsParametersDict[l.OrderLineId] = new SelfCreditOrderLineParam() { OrderLineId = l.OrderLineId, CartonNumbers = l.CartonNumbers };
				OrderItemsOldQuantityDict[l.OrderLineId] = l.Quantity;
				// The original quantity is saved in OrderItemsOldQuantityDict before being reset,
				// so the increase command can cap at it. Resetting first would make the cap zero
				// and lock the stepper.
				l.Quantity = 0;
			} 

			// Stops at zero and mirrors the new count into the line's parameters as an int, e.g.
			// Quantity 3 becomes 2 and the parameter Quantity becomes 2.
			DecreaseQuantityCommand = new Command<SelfCreditOrderLine>(item =>
			{
				if (item.Quantity > 0)
				{
					item.Quantity--;
					OrderLineItemsParametersDict[item.OrderLineId].Quantity = (int)item.Quantity;
				}
			});

			// With a saved starting quantity of 4, presses move the count 0, 1, 2, 3, 4, and
			// further presses change nothing.
			IncreaseQuantityCommand = new Command<SelfCreditOrderLine>(item =>
			{
				if (item.Quantity < OrderItemsOldQuantityDict[item.OrderLineId])
				{
					item.Quantity++;
					OrderLineItemsParametersDict[item.OrderLineId].Quantity = (int)item.Quantity;
				}
			});

			// On failure only an alert is shown and the page stays open. Otherwise every
			// parameter, including lines left at zero, goes to analytics and to the review page
			// along with the full original line list.
			ReviewRequestCommand = new Command(async () =>
			{
				if (!ValidateParams())
				{
					AlertHelper.ShowAlert("Incomplete Selection", "Select an issue and quantity of each affected item.");
				}
				else {

					List<BELLERIA.Data.SelfCreditOrderLineParam> orderList = OrderLineItemsParametersDict.Values.ToList();

					AnalyticsService.TrackCreditRequestSelectedIssue(orderList);

					var creditRequestReviewPage = new CreditRequestReviewPage(_order, _orderLines, orderList);
					FormsHelper.LoadFormsPageAsFragment(creditRequestReviewPage, "CreditRequestReviewPage", true);
				}

			});

			// Closes this page by popping it from the modal stack.
			HideClickCommand = new Command(async () => await BackAsync());
		}

		public bool ValidateParams()
		{
			// Any parameter flagged Invalid fails the whole request, even if other lines are
			// complete.
			foreach (var param in OrderLineItemsParametersDict.Values)
			{
				if(param.Invalid)
				{
					return false;	
				}
			}
			// At least one line must have both a positive quantity and a nonzero ComplaintId. For
			// example, lines (quantity 2, reason 5) and (quantity 0, reason 0) pass, while lines
			// (2, 0) and (0, 5) fail.
			if (OrderLineItemsParametersDict.Values.ToList().FindAll(param => param.Quantity > 0 && param.ComplaintId != 0).Count == 0)
			{
				return false;
			}
			return true;

		}



		/// <summary>
		/// Each picker's BindingContext is its row's order line, so the chosen reason's id is
		/// written to that row's parameters.
		/// </summary>
		void Handle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			var selectedItem = (sender as Picker).SelectedItem;
			SelectedItemValue = selectedItem;

			var orderLine = (sender as Picker).BindingContext as SelfCreditOrderLine;
			OrderLineItemsParametersDict[orderLine.OrderLineId].ComplaintId = (selectedItem as SelfCreditComplaintReason).id;

		}

		async Task BackAsync()
		{
			await Navigation.PopModalAsync();
		}

	


		private string requestedOrder;

		public string RequestedOrder
		{
			get { return requestedOrder; }
			set
			{
				if (string.Equals(requestedOrder, value, StringComparison.Ordinal))
					return;
				requestedOrder = value;
				OnPropertyChanged(nameof(RequestedOrder));
			}
		}




		/// <summary>
		/// A new Command is built on every read, and each one routes taps to ChooseTapped.
		/// </summary>
		public ICommand ChooseTapCommand
		{
			get { return new Command<SelfCreditOrderLine>(ChooseTapped); }
		}

		/// <summary>
		/// The popup receives the tapped line and the same dictionary instance that ValidateParams
		/// and the review step read.
		/// </summary>
		private void ChooseTapped(SelfCreditOrderLine creditOrderLine)
		{
			PopupNavigation.Instance.PushAsync(new CreditRequestComplaintSelectionPage(creditOrderLine, OrderLineItemsParametersDict));
		}
	}
}
