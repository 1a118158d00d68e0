/*
 * Builds the order confirmation screen from an OrderDetail. The constructor sets the status text
 * and commands. When an order is passed in, it flattens the cart into display rows and formats the
 * delivery address, the payment display fields and the modification cutoff. It then reports
 * analytics events. Rows is recomputed on every read from OrderDetails.CartDetail: each affiliate
 * becomes header, line item and subtotal rows held in OrderConfirmationRow. All commands except
 * the contact command read OrderDetails to pass the order number to FormsHelper or to look up the
 * cart's timeslot, so they need it set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;

namespace SharedForms.ViewModels
{
	public class OrderCompletionViewModel : INotifyPropertyChanged
	{
		#region Properties

		OrderDetail orderDetails;
		/// <summary>
		/// Raises Rows as well as OrderDetails, because Rows is computed from this value on each
		/// read; OrderConfirmationRows is not refreshed here and has to be reassigned separately,
		/// as the constructor and GetOrderDetails do.
		/// </summary>
		public OrderDetail OrderDetails
		{
			get => orderDetails;
			set
			{
				if (Equals(orderDetails, value))
					return;
				orderDetails = value;
				OnPropertyChanged(nameof(Rows));
				OnPropertyChanged(nameof(OrderDetails));
			}
		}

		string orderConfirmationStatus;
		public string OrderConfirmationStatus
		{
			get => orderConfirmationStatus;
			set
			{
				if (string.Equals(orderConfirmationStatus, value, StringComparison.Ordinal))
					return;
				orderConfirmationStatus = value;
				OnPropertyChanged(nameof(OrderConfirmationStatus));
			}
		}

		string title = "Order Confirmed";
		public string Title
		{
			get => title;
			set
			{
				if (string.Equals(title, value, StringComparison.Ordinal))
					return;
				title = value;
				OnPropertyChanged(nameof(Title));
			}
		}

		string deliveryAddress;
		public string DeliveryAddress
		{
			get => deliveryAddress;
			set
			{
				if (string.Equals(deliveryAddress, value, StringComparison.Ordinal))
					return;
				deliveryAddress = value;
				OnPropertyChanged(nameof(DeliveryAddress));
			}
		}

		string paymentMethod;
		public string PaymentMethod
		{
			get => paymentMethod;
			set
			{
				if (string.Equals(paymentMethod, value, StringComparison.Ordinal))
					return;
				paymentMethod = value;
				OnPropertyChanged(nameof(PaymentMethod));
			}
		}

		string modifyOrderCutoff;
		public string ModifyOrderCutoff
		{
			get => modifyOrderCutoff;
			set
			{
				if (string.Equals(modifyOrderCutoff, value, StringComparison.Ordinal))
					return;
				modifyOrderCutoff = value;
				OnPropertyChanged(nameof(ModifyOrderCutoff));
			}
		}

		ICommand modifyOrderCommand;
		public ICommand ModifyOrderCommand
		{
			get => modifyOrderCommand;
			set
			{
				if (Equals(modifyOrderCommand, value))
					return;
				modifyOrderCommand = value;
				OnPropertyChanged(nameof(ModifyOrderCommand));
			}
		}

		public ICommand EditDeliveryInfoCommand {
			get => editDeliveryInfoCommand;
			set
			{
				if (Equals(editDeliveryInfoCommand, value))
					return;
				editDeliveryInfoCommand = value;
				OnPropertyChanged(nameof(EditDeliveryInfoCommand));
			}
		}

		public ICommand EditCartDetailsCommand {
			get => editCartDetailsCommand;
			set
			{
				if (Equals(editCartDetailsCommand, value))
					return;
				editCartDetailsCommand = value;
				OnPropertyChanged(nameof(EditCartDetailsCommand));
			}
		}

		public ICommand TrackDeliveryCommand {
			get => trackDeliveryCommand;
			set
			{
				if (Equals(trackDeliveryCommand, value))
					return;
				trackDeliveryCommand = value;
				OnPropertyChanged(nameof(TrackDeliveryCommand));
			}
		}

		public ICommand AddToCalenderCommand
		{
			get => addToCalenderCommand;
			set
			{
				if (Equals(addToCalenderCommand, value))
					return;
				addToCalenderCommand = value;
				OnPropertyChanged(nameof(AddToCalenderCommand));
			}
		}

		public ICommand ContactUsCommand
		{
			get => contactUsCommand;
			set
			{
				if (Equals(contactUsCommand, value))
					return;
				contactUsCommand = value;
				OnPropertyChanged(nameof(ContactUsCommand));
			}
		}


		bool shouldShowVenmoText;
		/// <summary>
		/// Set true only by the Venmo branch of DisplayPaymentMethod; every other branch there sets
		/// it false.
		/// </summary>
		public bool ShouldShowVenmoText {
			get => shouldShowVenmoText;
			set
			{
				if (shouldShowVenmoText == value)
					return;

				shouldShowVenmoText = value;
				OnPropertyChanged(nameof(ShouldShowVenmoText));
			}
		}

		string paymentMethodDetails;
		public string PaymentMethodDetails { 
			get => paymentMethodDetails;
			set
			{
				if (string.Equals(paymentMethodDetails, value, StringComparison.Ordinal))
					return;
				paymentMethodDetails = value;
				OnPropertyChanged(nameof(PaymentMethodDetails));
			}
		}

		string paymentMethodImage;
		public string PaymentMethodImage { 
			get => paymentMethodImage;
			set
			{
				if (string.Equals(paymentMethodImage, value, StringComparison.Ordinal))
					return;
				paymentMethodImage = value;
				OnPropertyChanged(nameof(PaymentMethodImage));
			}
		}

		string paymentMethodName;
		public string PaymentMethodName { 
			get => paymentMethodName;
			private set
			{
				if (string.Equals(paymentMethodName, value, StringComparison.Ordinal))
					return;
				paymentMethodName = value;
				OnPropertyChanged(nameof(PaymentMethodName));
			}
		}

		double cartListHeight = 0;
		public double CartListHeight
		{
			get => cartListHeight;
			set
			{
				if (cartListHeight == value)
					return;
				cartListHeight = value;
				OnPropertyChanged(nameof(CartListHeight));
			}
		}


		ObservableCollection<CartItemGroup<string, LineItem>> cartItemsGroup = new ObservableCollection<CartItemGroup<string, LineItem>>();
		public ObservableCollection<CartItemGroup<string, LineItem>> CartItemsGroup
		{
			get => cartItemsGroup;
			set
			{
				if (Equals(cartItemsGroup, value))
					return;
				cartItemsGroup = value;
				OnPropertyChanged(nameof(CartItemsGroup));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		List<OrderConfirmationRow> orderConfirmationRows;
		public List<OrderConfirmationRow> OrderConfirmationRows
		{
			get => orderConfirmationRows;
			set
			{
				if (Equals(orderConfirmationRows, value))
					return;
				orderConfirmationRows = value;
				OnPropertyChanged(nameof(OrderConfirmationRows));
			}
		}

		/// <summary>
		/// Rebuilt on every get, so each read returns a new list; it walks
		/// OrderDetails.CartDetail.Affiliates and needs OrderDetails to be non-null.
		/// </summary>
		public List<OrderConfirmationRow> Rows
		{

			get
			{
				var sectionRows = new List<OrderConfirmationRow>();

				// Every affiliate, whatever its name, ends with a subtotal row; only the two names
				// checked below also add header and item rows.
				foreach (var affiliate in OrderDetails.CartDetail.Affiliates)
				{

					// For this affiliate, line items are grouped by product. Items marked NewItem
					// are collected across all products into one "Just Added" group, and the rest
					// go under their own product's header.
					if (affiliate.Name == "EVDERIO") {

						var addedItems = new List<OrderConfirmationRow>();
						foreach (var product in affiliate.LineItems)
						{
							var productSection = new OrderConfirmationRow
							{
								Title = product.Name,
							};
							var productItems = new List<OrderConfirmationRow>();
							foreach (var item in product.LineItems)
							{
								if(item.NewItem)
								{
									addedItems.Add(new OrderConfirmationRow
									{
										IsLineItem = true,
										ProductLineItem = item,
									});
								} else
								{

									productItems.Add(new OrderConfirmationRow
									{
										IsLineItem = true,
										ProductLineItem = item,
									});
								}
							}

							// A product header is added only when the product has at least one
							// item that is not new, so a product whose items are all new leaves no
							// empty header.
							if (productItems.Count > 0)
							{
								sectionRows.Add(productSection);
								sectionRows.AddRange(productItems);
							}
						}

						if (addedItems.Count > 0)
						{
							// The "Just Added" header goes first within addedItems, and the whole
							// block is inserted at index 0, so it precedes the rows of any
							// affiliate handled earlier in the loop. Example: product A (old a1,
							// new a2) and product B (new b1) give Just Added, a2, b1, A, a1, then
							// the subtotal.
							addedItems.Insert(0, new OrderConfirmationRow(){
								Title = "Just Added",
							});
							sectionRows.InsertRange(0, addedItems);
						}
					}

					// Here line items hang directly off the affiliate, with no product level. The
					// affiliate header always appears, even when there are no items. When there
					// are new items, the header is followed by "Just Added", the new items and the
					// affiliate header a second time, before the remaining items.
					if (affiliate.Name == "BELLERIA WINES")
					{
						var wineItems = new List<OrderConfirmationRow>();
						var modifyWineItems = new List<OrderConfirmationRow>();
						foreach (var item in affiliate.LineItems)
						{
							if (item.NewItem)
							{
								wineItems.Add(new OrderConfirmationRow
								{
									IsLineItem = true,
									ProductLineItem = item,
								});
							}
							else
							{

								modifyWineItems.Add(new OrderConfirmationRow
								{
									IsLineItem = true,
										ProductLineItem = item,
								});
							}
						}

						sectionRows.Add(new OrderConfirmationRow(){
							Title = "BELLERIA Wines & Spirits",
						});

						if (wineItems.Count > 0)
						{
							sectionRows.Add(new OrderConfirmationRow()
							{
								Title = "Just Added",
							});
							sectionRows.AddRange(wineItems);

							sectionRows.Add(new OrderConfirmationRow()
							{
								Title = "BELLERIA Wines & Spirits",
							});
						}

						if (modifyWineItems.Count > 0)
						{
							sectionRows.AddRange(modifyWineItems);
						}

					}

					// The "c" format renders the subtotal as currency using the current culture.
					sectionRows.Add(
						new OrderConfirmationRow()
						{
							Subtotal = affiliate.Subtotal.ToString("c"),
						}
					);

				}

				return sectionRows;
			}
		}

		#endregion

		#region Ctor 

		/// <summary>
		/// Both parameters are optional; with no order, the row, address, payment and cutoff fields
		/// stay unset and only the fetch call and analytics run.
		/// </summary>
		public OrderCompletionViewModel(OrderDetail orderDetails = null, bool wasModifyingOrder = false) 
		{
			OrderConfirmationStatus = wasModifyingOrder ? "Changes Saved" : "Order Confirmed";
			Title = wasModifyingOrder ? "Order Changed" : "Order Confirmed";
			ModifyOrderCommand = new Command(() => ModifyOrder());
			EditDeliveryInfoCommand = new Command(() => DeliveryInfoEditButtonClicked());
			EditCartDetailsCommand = new Command(() => ModifyOrder());
			TrackDeliveryCommand = new Command(() => ShowTrackDeliveryPage());
			AddToCalenderCommand = new Command(() => AddOrderToCalendar());
			ContactUsCommand = new Command(() => FormsHelper.ShowContactUs());

			if (orderDetails != null) 
			{
				OrderDetails = orderDetails;
				OrderConfirmationRows = Rows;
				Address address = OrderDetails.DeliveryAddress;
				// Produces three lines: the street with the apartment after a comma only when the
				// apartment is neither null nor empty, then city, state and postal code, then the
				// formatted phone.
				DeliveryAddress = address.Street1 + (address.Apartment == "" || address.Apartment == null ? "" : ", " + address.Apartment) + "\n"
				   + address.City + ", " + address.State + " " + address.PostalCode + "\n"
				   + address.PhoneFormatted;
				DisplayPaymentMethod(OrderDetails.PaymentMethod);
				// "dddd, hh:mm tt" gives the weekday name and a two-digit 12-hour time with a
				// designator, so a Tuesday cutoff at 5 pm shows as "Tuesday, 05:00 PM" in an
				// English culture.
				ModifyOrderCutoff = OrderDetails.ModificationCutoffTime.ToString("dddd, hh:mm tt");
			}
			else {
				// This is an async void call, so the constructor goes on to the analytics while
				// the fetch is still pending. The fetch needs OrderDetails.OrderNumber, so it
				// returns at once while OrderDetails is still null.
				GetOrderDetails();
			}

			AnalyticsEvents(wasModifyingOrder);
		}

		/// <summary>
		/// A modification reports an order-modified event, while a new order instead reports a
		/// conversion page view through a provider created for this call. Both paths then report
		/// the page view tagged "Modify" or "Checkout", along with the confirmation, the order
		/// details and the user identity.
		/// </summary>
		void AnalyticsEvents(bool _wasModificationOrder)
		{
			if(_wasModificationOrder) {
				AnalyticsService.OrderModified(OrderDetails);
			} else {
				var bloomReachProvider = new BloomReachProvider();
				bloomReachProvider.ConversionPageView(OrderDetails);
			}
			
			AnalyticsService.PageView("Order Confirmation", _wasModificationOrder ? "Modify" : "Checkout");
			AnalyticsService.OrderConfirm(OrderDetails);
			AnalyticsService.OrderDetails(OrderDetails);
			AnalyticsService.UserIdentified(AccountService.Instance.CurrentUserName, null, AccountService.Instance.ERPCustomerPK, null, null, OrderDetails);
		}

		/// <summary>
		/// Builds a one-line payment description by source. A user card gives its card type plus
		/// the masked number with each capital X removed, so XXXX1234 becomes 1234. PayPal and
		/// Venmo prefix their name to FormattedFullPayment, and any other source returns
		/// FormattedFullPayment alone. Any exception, such as a null OrderDetails or PaymentMethod,
		/// returns a fixed error string.
		/// </summary>
		string GetPaymentMethod()
		{

			try
			{
				switch (OrderDetails.PaymentMethod.Source)
				{
					case PaymentMethodSource.User:
						return OrderDetails.PaymentMethod.CardTypeFormatted + " ending in " + OrderDetails.PaymentMethod.MaskedAccountNumber.Replace("X", "");
					case PaymentMethodSource.PayPal:
						return "PayPal, " + OrderDetails.PaymentMethod.FormattedFullPayment;
					case PaymentMethodSource.Venmo:
						return "Venmo, " + OrderDetails.PaymentMethod.FormattedFullPayment;
					case PaymentMethodSource.GiftCard:
						return OrderDetails.PaymentMethod.FormattedFullPayment;
					default:
						return OrderDetails.PaymentMethod.FormattedFullPayment;
				}
			}
			catch
			{
				return "Error retrieving payment info";
			}
		}

		#endregion

		#region Methods 

		void ModifyOrder()
		{
			FormsHelper.ModifyOrder(OrderDetails.OrderNumber);
		}

		/// <summary>
		/// Differs from ModifyOrder only in the true flag it passes to FormsHelper.ModifyOrder.
		/// </summary>
		void DeliveryInfoEditButtonClicked()
		{
			FormsHelper.ModifyOrder(OrderDetails.OrderNumber, true);
		}

		async void GetOrderDetails()
		{
			if (OrderDetails == null)
				return;

			// Fetches a fresh copy by the current order number; the setter raises Rows, and the
			// block below repeats the constructor's formatting. A null result leaves the other
			// display fields unchanged.
			OrderDetails = await OrderService.Instance.GetOrderDetails(OrderDetails.OrderNumber, false);

			if (OrderDetails != null) 
			{
				OrderConfirmationRows = Rows;
				Address address = OrderDetails.DeliveryAddress;
				DeliveryAddress = address.Street1 + (address.Apartment == "" || address.Apartment == null ? "" : ", " + address.Apartment) + "\n"
					+ address.City + ", " + address.State + " " + address.PostalCode + "\n"
					+ address.PhoneFormatted;

				DisplayPaymentMethod(OrderDetails.PaymentMethod);
				ModifyOrderCutoff = OrderDetails.ModificationCutoffTime.ToString("dddd, hh:mm tt");
			}

		}

		void ShowTrackDeliveryPage()
		{
			FormsHelper.TrackOrder(OrderDetails.OrderNumber);
		}

		/// <summary>
		/// Being public async void, it cannot be awaited by callers. The calendar step runs only
		/// when the cart has a timeslot id and the lookup returns a timeslot; otherwise the method
		/// ends after the page-view event.
		/// </summary>
		public async void AddOrderToCalendar()
		{
			AnalyticsService.PageView("Schedule on Calender", "Schedule on Calender");
			if (OrderDetails.CartDetail.TimeslotId != null)
			{
				var currentTimeslots = await TimeSlotService.Instance.GetTimeslotForId(OrderDetails.CartDetail.TimeslotId);
				if (currentTimeslots != null)
				{
					FormsHelper.CheckCalenderPermissions(currentTimeslots);
				}
			}
		}

		/// <summary>
		/// A null payment leaves every payment field unchanged. Only the PayPal and Venmo branches
		/// set an image, and they take the name from EmailId. The MasterPass and card branches use
		/// the card type name; MasterPass takes the combined number-and-expiry string, while the
		/// others join number and expiry with a space.
		/// </summary>
		void DisplayPaymentMethod(Payment payment)
		{
			if (payment != null)
			{
				if (payment.IsPayPal)
				{
					PaymentMethodImage = "PayPalYellow";
					ShouldShowVenmoText = false;
					PaymentMethodName = payment.EmailId;
					PaymentMethodDetails = $"{payment.FormattedActnum} {payment.FormattedExp}";
				}
				else if (payment.IsVenmo)
				{
					PaymentMethodImage = "VenmoIcon";
					ShouldShowVenmoText = true;
					PaymentMethodName = payment.EmailId;
					PaymentMethodDetails = $"{payment.FormattedActnum} {payment.FormattedExp}";
				}
				else if (payment.IsMasterPass)
				{
					ShouldShowVenmoText = false;
					PaymentMethodName = payment.CardTypeFormatted;
					PaymentMethodDetails = payment.FormattedActnumExpDate;
				}
				else
				{
					ShouldShowVenmoText = false;
					PaymentMethodName = payment.CardTypeFormatted;
					PaymentMethodDetails = $"{payment.FormattedActnum} {payment.FormattedExp}";
				}

			}
		}
		#endregion

		#region INotifyPropertyChanged implementation 

		private ICommand editDeliveryInfoCommand;

		private ICommand editCartDetailsCommand;

		private ICommand trackDeliveryCommand;

		private ICommand addToCalenderCommand;

		private ICommand contactUsCommand;

		protected void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			PropertyChanged?.Invoke(this, eventArgs);
		}
		#endregion
	}

	/// <summary>
	/// A display row takes one of three forms: a header with only Title set, a line item with
	/// IsLineItem true and ProductLineItem set, or a subtotal row with only Subtotal set; Rows
	/// never fills fields from more than one form.
	/// </summary>
	public class OrderConfirmationRow
	{
		// section or product header
		public string Title { get; set; }

		// item
		public LineItem ProductLineItem { get; set; }

		public bool IsLineItem { get; set; }

		// total
		public string Subtotal { get; set; }
	}
}
