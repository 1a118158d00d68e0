/*
 * Shows the user's saved cards, bank accounts and linked PayPal and Venmo wallets, and lets them
 * pick, add, edit or unlink one; the page is its own binding context. InitializePayments loads
 * from PaymentService into grouped sections and wallet flags, and runs on every appearance and
 * whenever the static PaymentReload or HPFPage's refresh event fires. A tap goes through
 * ItemTapped, which decides whether the choice is account-level, then SetPayment, whose follow-up
 * depends on Mode. In FailedPayment mode the result is held until the page disappears and is then
 * handed to whoever awaits the static PaymentTask.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using EvdeRio;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Essentials;
using Xamarin.Forms;
using SharedForms.ViewModels;

namespace SharedForms.Views
{
	public partial class PaymentsPage : ContentPage
	{
		/// <summary>
		/// Decides whether ItemTapped may mark a choice account-level. InitializePayments only ever
		/// sets it to true, and SetDCSFlag sets it from the session after a failed load.
		/// </summary>
		bool IsDCSEnabled = false;

		/// <summary>
		/// Each setter below returns early on an equal value, so PropertyChanged fires only on a
		/// real change. The XAML binds to these because BindingContext is this page.
		/// </summary>
		public bool IsAllowedToAddBankAccount { get => _isAllowedToAddBankAccount; set { if (_isAllowedToAddBankAccount == value) return; _isAllowedToAddBankAccount = value; OnPropertyChanged(); } }
		public bool IsRadioButtonVisible { get => _isRadioButtonVisible; set { if (_isRadioButtonVisible == value) return; _isRadioButtonVisible = value; OnPropertyChanged(); } }


		public bool IsPayPalAdded { get => isPayPalAdded; set { if (isPayPalAdded == value) return; isPayPalAdded = value; OnPropertyChanged(); } }
		public bool IsVenmoAdded { get => isVenmoAdded; set { if (isVenmoAdded == value) return; isVenmoAdded = value; OnPropertyChanged(); } }
		public bool IsCurrentPaymentPayPal { get => isCurrentPaymentPayPal; set { if (isCurrentPaymentPayPal == value) return; isCurrentPaymentPayPal = value; OnPropertyChanged(); } }
		public bool IsCurrentPaymentVenmo { get => isCurrentPaymentVenmo; set { if (isCurrentPaymentVenmo == value) return; isCurrentPaymentVenmo = value; OnPropertyChanged(); } }

		/// <summary>
		/// The id the server reports as selected. ItemTapped skips tapping this id again, except in
		/// FromDPSettings mode.
		/// </summary>
		long? SelectedId { get => _selectedId; set { if (_selectedId == value) return; _selectedId = value; OnPropertyChanged(); } }

		/// <summary>
		/// Equals compares list references here. Assigning a new list notifies bindings, but adding
		/// to the existing list in place does not.
		/// </summary>
		public List<Payment> CreditCards { get => _creditCards; set { if (Equals(_creditCards, value)) return; _creditCards = value; OnPropertyChanged(); } }
		public List<Payment> BankAccounts { get => _bankAccounts; set { if (Equals(_bankAccounts, value)) return; _bankAccounts = value; OnPropertyChanged(); } }
		public System.Collections.ObjectModel.ObservableCollection<PaymentSection<Payment>> PaymentSections { get => _paymentSections; set { if (Equals(_paymentSections, value)) return; _paymentSections = value; OnPropertyChanged(); } }
		public PayPalPaymentMethod PayPalDetails { get => _payPalDetails; set { if (Equals(_payPalDetails, value)) return; _payPalDetails = value; OnPropertyChanged(); } }
		public PayPalPaymentMethod VenmoDetails { get => _venmoDetails; set { if (Equals(_venmoDetails, value)) return; _venmoDetails = value; OnPropertyChanged(); } }
		public ICommand EditPaymentCommand { get => _editPaymentCommand; private set { if (Equals(_editPaymentCommand, value)) return; _editPaymentCommand = value; OnPropertyChanged(); } }
		public ICommand ItemTappedCommand { get => _itemTappedCommand; private set { if (Equals(_itemTappedCommand, value)) return; _itemTappedCommand = value; OnPropertyChanged(); } }
		public ICommand AddNewPaymentCommand { get => _addNewPaymentCommand; private set { if (Equals(_addNewPaymentCommand, value)) return; _addNewPaymentCommand = value; OnPropertyChanged(); } }
		public ICommand SetUpPayPalPaymentCommand { get => _setUpPayPalPaymentCommand; private set { if (Equals(_setUpPayPalPaymentCommand, value)) return; _setUpPayPalPaymentCommand = value; OnPropertyChanged(); } }
		public ICommand SetPayPalSelectedCommand { get => _setPayPalSelectedCommand; private set { if (Equals(_setPayPalSelectedCommand, value)) return; _setPayPalSelectedCommand = value; OnPropertyChanged(); } }
		public ICommand UnlinkPayPalCommand { get => _unlinkPayPalCommand; private set { if (Equals(_unlinkPayPalCommand, value)) return; _unlinkPayPalCommand = value; OnPropertyChanged(); } }
		public ICommand SetUpVenmoPaymentCommand { get => _setUpVenmoPaymentCommand; private set { if (Equals(_setUpVenmoPaymentCommand, value)) return; _setUpVenmoPaymentCommand = value; OnPropertyChanged(); } }
		public ICommand SetVenmoSelectedCommand { get => _setVenmoSelectedCommand; private set { if (Equals(_setVenmoSelectedCommand, value)) return; _setVenmoSelectedCommand = value; OnPropertyChanged(); } }
		public ICommand UnlinkVenmoCommand { get => _unlinkVenmoCommand; private set { if (Equals(_unlinkVenmoCommand, value)) return; _unlinkVenmoCommand = value; OnPropertyChanged(); } }

		/// <summary>
		/// Static, so any code can reload every page that has subscribed. Each page subscribes in
		/// its constructor and OnAppearing, and unsubscribes in OnDisappearing.
		/// </summary>
		public static Action PaymentReload;

		public ImageSource ActiveState { get => _activeState; set { if (Equals(_activeState, value)) return; _activeState = value; OnPropertyChanged(); } }
		public bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				if (_isBusy == value)
					return;
				_isBusy = value;
				OnPropertyChanged("IsBusy");
			}
		}

		Command _hideClickCommand;
		public Command HideClickCommand
		{
			get
			{
				return _hideClickCommand;
			}
			set
			{
				if (Equals(_hideClickCommand, value))
					return;
				_hideClickCommand = value;
				OnPropertyChanged();
			}
		}

		bool _isModal = false;
		public bool IsModal
		{
			get
			{
				return _isModal;
			}
			set
			{
				if (_isModal == value)
					return;
				_isModal = value;
				OnPropertyChanged();
			}
		}

		PaymentViewType _mode;
		public PaymentViewType Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				if (_mode == value)
					return;
				_mode = value;
				OnPropertyChanged();
			}
		}

		public Payment MasterPassDetails
		{
			get
			{
				return _materPassDetails;
			}
			set
			{
				if (Equals(_materPassDetails, value))
					return;
				_materPassDetails = value;
				OnPropertyChanged();
			}
		}
	
		/// <summary>
		/// Only InitializePayments sets this, from whether MasterPassDetails was found.
		/// </summary>
		public bool IsMasterPassAdded
		{
			get
			{
				return _isMasterPassAdded;
			}
			private set
			{
				if (_isMasterPassAdded == value)
					return;
				_isMasterPassAdded = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Copied from PaymentService.Instance.CurrentPayment in the constructor and again after
		/// each successful tap in ItemTapped.
		/// </summary>
		Payment CurrentPaymentMethod
		{
			get
			{
				return currentpaymentMethod;
			}
			set
			{
				if (Equals(currentpaymentMethod, value))
					return;
				currentpaymentMethod = value;
				OnPropertyChanged();
			}
		}

		Payment CurrentlySelectedPaymentMethod
		{
			get
			{
				return _currentlySelectedPaymentMethod;
			}
			set
			{
				if (Equals(_currentlySelectedPaymentMethod, value))
					return;
				_currentlySelectedPaymentMethod = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Holds the SetPayment response in FailedPayment mode until OnDisappearing passes it to
		/// PaymentTask.
		/// </summary>
		FdResponse newPaymentResponse = null;

		public PaymentsPage(PaymentViewType mode)
		{
			InitializeComponent();

			// The page hides the system back button. HideClickCommand pops the page instead.
			NavigationPage.SetBackButtonTitle(this, "");
			NavigationPage.SetHasBackButton(this, false);

			HideClickCommand = new Command(async () =>
			{
				await Navigation.PopAsync();
			});

			Mode = mode;

			CurrentPaymentMethod = PaymentService.Instance.CurrentPayment;

			// The PayPal and Venmo "current" flags are worked out only here. Later changes to
			// CurrentPaymentMethod do not update them.
			IsCurrentPaymentPayPal = CurrentPaymentMethod != null && CurrentPaymentMethod.IsPayPal;
			IsCurrentPaymentVenmo = CurrentPaymentMethod != null && CurrentPaymentMethod.IsVenmo;

			// Radio buttons are shown only where a selection leads somewhere: checkout and
			// delivery pass settings.
			IsRadioButtonVisible = Mode == PaymentViewType.FromCheckout || Mode == PaymentViewType.FromDPSettings;

			EditPaymentCommand = new Command<Payment>(EditPayment);
			ItemTappedCommand = new Command<Payment>(ItemTapped);
			AddNewPaymentCommand = new Command<PaymentSection<Payment>>(AddNewPayment);
			SetUpPayPalPaymentCommand = new Command(SetUpPayPalPayment);
			// The selection handlers take event-handler arguments so they can also serve
			// CheckedChanged. The commands pass nulls, which the handlers ignore.
			SetPayPalSelectedCommand = new Command(() => SetPayPalSelected(null, null));
			UnlinkPayPalCommand = new Command(UnlinkPayPal);
			SetUpVenmoPaymentCommand = new Command(SetUpVenmoPayment);
			SetVenmoSelectedCommand = new Command(() => SetVenmoSelected(null, null));
			UnlinkVenmoCommand = new Command(UnlinkVenmo);

			// Set analytics
			AnalyticsService.PageView("PaymentMethods", mode.ToString());

			// Static event: each constructed page adds its own InitializePayments here; it is
			// removed while the page is hidden and added again when it appears.
			PaymentReload += InitializePayments;


			BindingContext = this;

		}

		/// <summary>
		/// Saves a tapped payment as the selection. It runs from the list, from the PayPal and
		/// Venmo selectors, and from radio-button events, and a null payment is ignored.
		/// </summary>
		async void ItemTapped(Payment payment)
		{
			if (payment == null) return;

			try
			{

				// "N" keeps the choice at order level; "Y" makes it the account default. Without
				// DCS the value always stays "N".
				string isAccountLevel = "N";

				if (payment.Id != SelectedId || Mode == PaymentViewType.FromDPSettings)
				{
					if (IsDCSEnabled)
					{
						if (Mode == PaymentViewType.FromCheckout)
						{
							// Only debit cards and bank accounts prompt. For example, tapping a
							// card whose DebitCard is false at checkout skips the alert and sends
							// "N".
							bool displayAlert = CreditCards.Any(item => (item.Id == payment.Id && item.DebitCard == true)) || BankAccounts.Any(item => item.Id == payment.Id);
							if (displayAlert)
							{
								var handle = AlertHelper.ShowAlert("", "Set this as your default payment method?", "Yes", "No");

								var answer = await handle.ClickedButtonTask;
								if (answer == "Yes")
								{
									isAccountLevel = "Y";
								}
							}
						}
						else if (Mode == PaymentViewType.Standard || Mode == PaymentViewType.FromDPSettings)
						{
							isAccountLevel = "Y";
						}
					}
					
					// SetPayment shows its own spinner and errors and may navigate away. The
					// current payment is reread from the service afterwards.
					await SetPayment(payment, isAccountLevel);

					CurrentPaymentMethod = PaymentService.Instance.CurrentPayment;

					if (Mode == PaymentViewType.FromDPSettings)
					{
						// Delivery pass settings show the payment too, so its info is fetched
						// again and the settings view model is told to refresh.
						var deliveryPassInfo = await AccountService.Instance.GetDeliveryPassInfo();

						AccountService.Instance.DeliveryPassInfo = deliveryPassInfo;

						DeliveryPassSettingsViewModel.RefreshPaymentMethod?.Invoke();
					}
				}
			}
			catch (Exception)
			{
			}

		}

		void EditPayment(Payment payment)
		{
			// A non-null BankAccountType opens the editor in bank-account mode.
			FormsHelper.LoadFormsPageAsFragment(new EditPaymentPage(payment.BankAccountType != null, payment, IsLastPayment));
		}

		/// <summary>
		/// When the session enables the hosted payment form, adding goes through InitHPF. Otherwise
		/// the in-app editor opens. The section's PaymentType text chooses bank or card.
		/// </summary>
		async void AddNewPayment(PaymentSection<Payment> paymentSection)
		{
			var session = await SessionService.Instance.GetSessionCheckCached();
			if(session?.Configuration != null && session.Configuration.HpfEnabled)
			{
				// "EC" is sent for the bank account section and "CC" for the card section.
				await InitHPF(paymentSection.PaymentType == "Bank Accounts" ? "EC" : "CC");
			}
			else
			{
				FormsHelper.LoadFormsPageAsFragment(new EditPaymentPage(paymentSection.PaymentType == "Bank Accounts", null, IsLastPayment));
			}
		}

		/// <summary>
		/// Asks the service for a hosted-form session. A thrown exception is logged and leaves
		/// response null, so nothing further happens.
		/// </summary>
		async Task InitHPF(string type)
		{
			InitHPFResponse response = null;
			try
			{
				response = await PaymentService.Instance.InitHPF(type);
			}
			catch(Exception e)
			{
				Log.Exception(e, "");
			}
			if (response != null)
			{
				if (response.HasErrors)
				{
					AlertHelper.ShowAlert(response.ErrorString);
				}
				else
				{
					// Subscribes the reload so the list refreshes when HPFPage raises its event
					// after the form finishes.
					HPFPage.PaymentRefreshHPF += InitializePayments;
					FormsHelper.StartHPFActivity(response.Url, response.Type);
				}
			}
		}

		void SetUpPayPalPayment()
		{
			FormsHelper.SetPayPalPaymentOption();
		}

		void SetPayPalSelected(object sender, CheckedChangedEventArgs e)
		{
			ItemTapped(PaymentService.LinkedPaymentMethodPaypal);
		}

		async void UnlinkPayPal()
		{
			// Unlinking happens only after the user confirms. The callback clears the flag and
			// reloads so the wallet row disappears.
			bool clicked = await DisplayAlert(null, "Are you sure you want to unlink your PayPal account from EvdeRio?", "Unlink", "Cancel");
			
			if (clicked)
			{
				await PaymentService.DisconnectPaypal((PayPalResponse response) =>
				{
					IsPayPalAdded = false;
					InitializePayments();
				});
			}
		}

		void SetUpVenmoPayment()
		{
			FormsHelper.SetVenmoPaymentOption();
		}

		void SetVenmoSelected(object sender, CheckedChangedEventArgs e)
		{
			// Works the same way as SetPayPalSelected, using the service's linked Venmo method.
			ItemTapped(PaymentService.LinkedPaymentMethodVenmo);
		}

		async void UnlinkVenmo()
		{
			bool clicked = await DisplayAlert(null, "Are you sure you want to unlink your Venmo account from EvdeRio?", "Unlink", "Cancel");
			
			if (clicked)
			{
				await PaymentService.DisconnectVenmo((PayPalResponse response) =>
				{
					IsVenmoAdded = false;
					InitializePayments();
				});
			}
		}

		/// <summary>
		/// Raises the appearing event.
		/// </summary>
		protected async override void OnAppearing()
		{
			base.OnAppearing();

			FormsHelper.SetToolbarVisibility(true);

			// Removing before adding leaves exactly one subscription for this page, including the
			// one made in the constructor.
			PaymentReload -= InitializePayments;
			PaymentReload += InitializePayments;

			var session = await SessionService.Instance.GetSessionCheckCached();
			// Venmo is shown only when the cached session configuration turns it on.
			if (session?.Configuration != null && session.Configuration.VenmoEnabled)
			{
				IsVenmoEnabled = true;
			}
			else
			{
				IsVenmoEnabled = false;
			}

			// InitializePayments is async void. It runs up to its first await and then returns, so
			// the reset below happens while the load is still pending.
			InitializePayments();

			newPaymentResponse = null;
		}

		protected override void OnDisappearing()
		{
			try
			{
				base.OnDisappearing();

				// Unsubscribes so a hidden page doesn't reload when PaymentReload is raised.
				PaymentReload -= InitializePayments;

				if (Mode == PaymentViewType.FailedPayment)
				{
					// Leaving without choosing completes the task with an error string, so the
					// awaiting order flow knows no new payment was set.
					if (newPaymentResponse == null)
					{
						PaymentTask.SetResult(new FdResponse { ErrorString = "You need to select a new payment method to place this order." });
					}
					else
					{
						PaymentTask.SetResult(newPaymentResponse);
					}
					// A fresh source is created so the next failed-payment flow awaits a task that
					// is not yet completed.
					PaymentTask = new TaskCompletionSource<FdResponse>();
				}
				newPaymentResponse = null;
			}
			catch(Exception ex)
			{
				// Exceptions here, such as SetResult on a task that was already completed, are
				// logged rather than allowed to escape the lifecycle callback.
				InsightsHelper.Warn(ex);
			}
		}

		/// <summary>
		/// Completed by OnDisappearing in FailedPayment mode with the chosen payment's response or
		/// an error, and then replaced.
		/// </summary>
		public static TaskCompletionSource<FdResponse> PaymentTask;



		async Task SetDCSFlag()
		{
			// Uses GetSessionCheck, not the cached variant used elsewhere on this page.
			var sessionInfo = await SessionService.Instance.GetSessionCheck();
			IsDCSEnabled = sessionInfo != null && sessionInfo.Configuration != null && sessionInfo.Configuration.dcsenabled;
		}

		/// <summary>
		/// Rebuilds every list, section and wallet flag from PaymentService. IsBusy stays true for
		/// the duration, and exceptions are logged so the page is left usable.
		/// </summary>
		async public void InitializePayments()
		{
			IsBusy = true;

			try
			{

				var sessionInfo = await SessionService.Instance.GetSessionCheckCached();

				if (sessionInfo != null && sessionInfo.Configuration != null)
				{
					// Each flag is set only when the configuration turns it on. A false value
					// leaves the earlier state.
					if (sessionInfo.Configuration.dcsenabled)
					{
						IsDCSEnabled = sessionInfo.Configuration.dcsenabled;
					}

					if (sessionInfo.Configuration.HpfEnabled)
					{
						IsAllowedToAddBankAccount = sessionInfo.Configuration.HpfEnabled;
					}
				}

				// GetPayments gives the saved cards and, where the account may use them, the bank
				// accounts; each list becomes one section. The linked wallets are kept by the
				// service.
				var paymentData = await PaymentService.Instance.GetPayments();

				// On a missing or failed response the lists keep their previous contents. Only the
				// DCS flag is refreshed.
				if (paymentData == null || paymentData.HasErrors)
				{
					await SetDCSFlag();
					IsBusy = false;
					return;
				}

				SelectedId = paymentData.SelectedId;
				// Bank accounts appear only when the account is check-eligible and not e-check
				// restricted. For example, CheckEligible true with EcheckRestricted true gives
				// false, so BankAccounts is empty and only the card section is built.
				bool bankAccountsAllowed = paymentData.CheckEligible && !paymentData.EcheckRestricted;
				CreditCards = paymentData.CreditCards ?? new List<Payment>();
				BankAccounts = bankAccountsAllowed ? paymentData.ElectronicChecks ?? new List<Payment>() : new List<Payment>();
				IsAddNewButtonVisible = bankAccountsAllowed;

				var paymentSections = new System.Collections.ObjectModel.ObservableCollection<PaymentSection<Payment>>();
				var creditCardSection = new PaymentSection<Payment> { PaymentType = "Credit Cards" };
				creditCardSection.AddRange(CreditCards);
				paymentSections.Add(creditCardSection);
				if (bankAccountsAllowed)
				{
					var bankAccountSection = new PaymentSection<Payment> { PaymentType = "Bank Accounts" };
					bankAccountSection.AddRange(BankAccounts);
					paymentSections.Add(bankAccountSection);
				}
				// A new collection is assigned rather than changing the old one, so the
				// reference-equality setter notifies the grouped list.
				PaymentSections = paymentSections;

				var savedPayments = CreditCards.Concat(BankAccounts).ToList();
				CurrentlySelectedPaymentMethod = (SelectedId == null) ? null : savedPayments.FirstOrDefault(item => item.Id == SelectedId);

				// Found only when a selected id exists. It is the first saved payment flagged as
				// MasterPass, not necessarily the selected one.
				MasterPassDetails = (SelectedId == null) ? null : savedPayments.FirstOrDefault(item => item.IsMasterPass);

				IsMasterPassAdded = MasterPassDetails != null;

				// The wallets come from static service fields, not from the GetPayments response.
				PayPalDetails = PaymentService.LinkedPaymentMethodPaypal;

				IsPayPalAdded = PayPalDetails != null;

				VenmoDetails = PaymentService.LinkedPaymentMethodVenmo;

				IsVenmoAdded = VenmoDetails != null;

				// With no saved cards or accounts in Standard or checkout mode, the card editor
				// opens directly.
				if ((Mode == PaymentViewType.Standard || Mode == PaymentViewType.FromCheckout) && CreditCards.Count == 0 && BankAccounts.Count == 0)
				{
					FormsHelper.LoadFormsPageAsFragment(new EditPaymentPage(false));
				}
			}
			catch (System.Exception ex)
			{
				InsightsHelper.Warn(ex);
			}

			IsBusy = false;
		}


		/// <summary>
		/// Sends the choice to the service and then acts by Mode. FailedPayment stores the response
		/// and goes back even when it has errors. Other modes show errors. On success they leave
		/// the page, except Standard, and checkout is told to refresh.
		/// </summary>
		async Task SetPayment(Payment payment, string isAccountLevel = "Y")
		{
			var fdSpinner = ProgressHelper.ShowGlobalProgressSpinner();
			try
			{

				var setPaymentMethod = await PaymentService.Instance.SetPayment(payment, isAccountLevel);

				// The spinner is hidden when SetPayment returns; if it throws, the catch
				// below hides it and logs.
				fdSpinner?.HideSpinner();
				// Nulling the spinner stops the catch from hiding it a second time if a later step
				// throws.
				fdSpinner = null;

				if (Mode == PaymentViewType.FailedPayment)
				{
					newPaymentResponse = setPaymentMethod;
					FormsHelper.NavigateBack();
				}
				else if (setPaymentMethod.HasErrors)
				{
					AlertHelper.ShowAlert("Whoops", setPaymentMethod.ErrorString);
				}
				else
				{
					if (Mode != PaymentViewType.Standard) FormsHelper.NavigateBack();
					// CheckoutPage is refreshed after navigating back, so the checkout screen
					// shows the new payment.
					if (Mode == PaymentViewType.FromCheckout) CheckoutPage.RefreshCheckout?.Invoke(false);
				}
			}
			catch (Exception exp)
			{
				fdSpinner?.HideSpinner();
				InsightsHelper.Warn(exp);
			}
		}

		bool IsLastPayment = false;
		public bool IsAddNewButtonVisible = false;

		public bool IsVenmoEnabled
		{
			get
			{
				return _isVenmoEnabled;
			}
			set
			{
				if (_isVenmoEnabled == value)
					return;
				_isVenmoEnabled = value;
				OnPropertyChanged();
			}
		}

		#region Fields


		bool _isAllowedToAddBankAccount, _isRadioButtonVisible, isPayPalAdded, isVenmoAdded, isCurrentPaymentPayPal, isCurrentPaymentVenmo;

		List<Payment> _bankAccounts;
		List<Payment> _creditCards;
		System.Collections.ObjectModel.ObservableCollection<PaymentSection<Payment>> _paymentSections;

		long? _selectedId;

		PayPalPaymentMethod _payPalDetails, _venmoDetails;

		ICommand _editPaymentCommand, _itemTappedCommand, _addNewPaymentCommand, _setUpPayPalPaymentCommand, _setPayPalSelectedCommand, _unlinkPayPalCommand, _setUpVenmoPaymentCommand, _setVenmoSelectedCommand, _unlinkVenmoCommand;
		ImageSource _activeState;
		bool _isBusy;

		Payment _materPassDetails, currentpaymentMethod;
		bool _isMasterPassAdded;

		Payment _currentlySelectedPaymentMethod;
		bool _isVenmoEnabled;
		#endregion
	}
}
