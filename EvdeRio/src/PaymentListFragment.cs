/*
 * Lists the saved payment methods (cards, plus bank accounts once the user has orders) and lets
 * the user pick one or add a new one. A footer section offers linking and unlinking through the
 * PayPal helper. The constructor sets the container and the mode. The mode decides what a tapped
 * row does, where sub-screens open and how the result is reported. OnCreateView builds the footer
 * and calls LoadPayments. LoadPayments reads the DCS flag, the payments and the order history
 * before it builds the adapter and the footer state. A chosen row goes through SetPayment, which
 * finishes the host activity. In FailedPayment mode the response is kept and OnDestroy completes
 * PaymentTask with it, or with an error message. PayPal actions report back through the helper's
 * OnPayPalAction event, which ConfirmPayPalSetup handles.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Net.Http;
using BELLERIA.Data;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.Content;
using System.Collections.Generic;
using Talvador.Droid.Shared;
using static SharedForms.Interfaces.FormsHelperMethods;
using System.Threading.Tasks;
using Fragment = AndroidX.Fragment.App.Fragment;
using AndroidX.AppCompat.Widget;
using Talvador.Core;

namespace EvdeRio
{
	public class PaymentListFragment : BaseFragment
	{
		/// <summary>
		/// Holds the id of the container in which sub-screens replace this fragment. It stays zero
		/// when the parameterless constructor is used.
		/// </summary>
		int containerId;
		ListView paymentList;
		PaymentListAdapter paymentAdapter;
		public CheckoutPaymentMethodGetAllResponse paymentResponse;
		public bool PaymentSelected { get; set; }
		public List<Payment> creditCards = new List<Payment>();
		/// <summary>
		/// Filled only when the user has at least one order; otherwise it keeps its earlier list,
		/// which starts empty.
		/// </summary>
		public List<Payment> bankAccounts = new List<Payment>();

		/// <summary>
		/// Holds the order count from the last load. A count above zero makes a new payment a bank
		/// account ("EC"); zero makes it a card ("CC"). It is also passed to the adapter.
		/// </summary>
		public int OrderCount;
		ProgressBar payment_list_progress;
		PaymentViewType mode;
		/// <summary>
		/// Completed only in OnDestroy in FailedPayment mode and then replaced by a fresh source,
		/// so a caller must take the Task before the fragment is destroyed.
		/// </summary>
		public TaskCompletionSource<FdResponse> PaymentTask = new TaskCompletionSource<FdResponse>();

		AndroidX.AppCompat.Widget.Toolbar toolbar;
		LinearLayout payPalMasterPassLayout;
		ImageButton payPalButton, masterPassButton;
		Button payPalUnlinkButton, masterPassEditButton;
		RadioButton payPalRadioButton, masterPassRadioButton;
		TextView payPalUsername, masterPassUserName, payPalEmailAddress, masterPassFormattedActnum, payPalBuyWith;
		/// <summary>
		/// Static, so the last checkout response is shared by all instances of this fragment.
		/// </summary>
		static MasterPassCheckoutResponse _checkoutResponse;
		LinearLayout paywithPayPalSection, paywithMasterPassSection, linkedPayPalContainer, linkedMasterPassContainer;
		ImageView paywithPayPal, paywithMasterPass;
		/// <summary>
		/// SetDCSFlag sets this from the session configuration. It is false until LoadPayments has
		/// awaited that call.
		/// </summary>
		bool isDCSEnabled;

		public PaymentListFragment()
		{

		}

		/// <summary>
		/// Records a page view for the payment methods screen at construction, tagged with the mode
		/// name.
		/// </summary>
		public PaymentListFragment(int containerId, PaymentViewType mode = PaymentViewType.Standard)
		{
			this.containerId = containerId;
			this.mode = mode;
			BELLERIA.Data.AnalyticsService.PageView("PaymentMethods", mode.ToString());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Keeps this instance, with its fields and PaymentTask, across configuration changes,
			// so a waiting caller still gets its result.
			this.RetainInstance = true;
		}

		FdResponse newPaymentResponse;

		public override void OnResume()
		{
			base.OnResume();
			// Drops any earlier choice on each resume. In FailedPayment mode, OnDestroy then
			// reports the error unless SetPayment stores a response after this point.
			newPaymentResponse = null;
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.payment_list, container, false);
			paymentList = view.FindViewById<ListView>(Resource.Id.paymentList);
			payment_list_progress = view.FindViewById<ProgressBar>(Resource.Id.payment_list_progress);
			// The footer is inflated without a parent. The wallet section is nested inside it, so
			// it appears below the list rows.
			LinearLayout footer = (LinearLayout)inflater.Inflate(Resource.Layout.list_footer_save_button, null);
			View payMasterPassHeaderSection = inflater.Inflate(Resource.Layout.paymasterpass_section_header, null);

			TextView footerText = footer.FindViewById<TextView>(Resource.Id.footerTextView);
			footerText.Typeface = FontHelper.PrimaryTypeface;
			footerText.Text = GetString(Resource.String.payment_add_new_payment);
			footerText.Click += AddNewPayment;
			#region Paypal-MasterpassSection for PaymentScreen
			payPalMasterPassLayout = payMasterPassHeaderSection.FindViewById<LinearLayout>(Resource.Id.paypalMasterPassSection);
			// Stays hidden until SetupPayPalMasterPassOption shows it once the payments have
			// loaded.
			payPalMasterPassLayout.Visibility = ViewStates.Gone;

			paywithPayPalSection = payMasterPassHeaderSection.FindViewById<LinearLayout>(Resource.Id.paywithPaypalSection);
			linkedPayPalContainer = payMasterPassHeaderSection.FindViewById<LinearLayout>(Resource.Id.linkContainerPayPal);
			paywithPayPal = payMasterPassHeaderSection.FindViewById<ImageView>(Resource.Id.paywithPayPal);
			paywithPayPal.Click += SetPayPalPaymentOption;
			payPalButton = payMasterPassHeaderSection.FindViewById<ImageButton>(Resource.Id.payPalButton);
			payPalUnlinkButton = payMasterPassHeaderSection.FindViewById<Button>(Resource.Id.payPalUnlinkButton);
			payPalUnlinkButton.Click += UnlinkPayPal;
			payPalRadioButton = payMasterPassHeaderSection.FindViewById<RadioButton>(Resource.Id.paypalSelectedInfo);
			payPalRadioButton.Click += UpdatedPayPalSelection;
			payPalBuyWith = payMasterPassHeaderSection.FindViewById<TextView>(Resource.Id.buywithPaypalTextView);
			payPalBuyWith.Typeface = FontHelper.PrimaryTypeface;
			payPalUsername = payMasterPassHeaderSection.FindViewById<TextView>(Resource.Id.paypalUserNameTV);
			payPalEmailAddress = payMasterPassHeaderSection.FindViewById<TextView>(Resource.Id.paypalEmailId);
			payPalEmailAddress.Typeface = FontHelper.SecondaryTypeface;
			#endregion

			paymentList.ItemClick += PaymentList_ItemClick;

			footer.AddView(payMasterPassHeaderSection);
			paymentList.AddFooterView(footer);
			// The toolbar belongs to the host activity, so that activity must have a view with the
			// toolbar id.
			this.toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
			toolbar.SetTitle(Resource.String.payment_payment_methods_text);
			LoadPayments();
			return view;
		}

		/// <summary>
		/// Handle PayPal/MasterPass button state.
		/// </summary>
		private async void SetupPayPalMasterPassOption()
		{
			// When the account is linked, or a current payment exists, the linked container shows
			// only if the linked method object is present. If that object is null, both sections
			// keep their current visibility.
			Payment currentPayment = PaymentService.Instance.CurrentPayment;
			if (PaymentService.IsPaypalLinked || currentPayment != null)
			{
				if (PaymentService.LinkedPaymentMethodPaypal != null)
				{
					payPalButton.SetImageResource(Resource.Drawable.paypal_button_connected);
					payPalUsername.Text = PaymentService.LinkedPaymentMethodPaypal.FormattedFullPayment;
					payPalEmailAddress.Text = PaymentService.LinkedPaymentMethodPaypal.EmailId;
					linkedPayPalContainer.Visibility = ViewStates.Visible;
					paywithPayPalSection.Visibility = ViewStates.Gone;
				}
			}
			else
			{
				linkedPayPalContainer.Visibility = ViewStates.Gone;
				paywithPayPalSection.Visibility = ViewStates.Visible;
			}

			// Per e-mail, do not show radio button unless linked and DCS is enabled
			if (!PaymentService.IsPaypalLinked)
				payPalRadioButton.Visibility = ViewStates.Gone;
			else if (isDCSEnabled || mode == PaymentViewType.FromCheckout)
			{
				// The radio button shows when the account is linked and either DCS is on or the
				// screen was opened from checkout. Otherwise it keeps its earlier visibility.
				payPalRadioButton.Visibility = ViewStates.Visible;
				if (currentPayment != null && currentPayment.IsMasterPass)
				{
					payPalRadioButton.Visibility = ViewStates.Visible;
				}
			}
			payPalMasterPassLayout.Visibility = ViewStates.Visible;
		}

		private void UpdatedPayPalSelection(object sender, EventArgs e)
		{
			// If PayPal is already the current payment, only the radio check is synced. Otherwise
			// the helper flow starts, and ConfirmPayPalSetup later hides the spinner.
			if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsPayPal)
			{
				SetupSelectedStateForPaypalIfNeeded();
				return;
			}
			payment_list_progress.Visibility = ViewStates.Visible;
			// Any earlier handler is removed first, so ConfirmPayPalSetup runs once per PayPal
			// action.
			PayPalHelperAndroid.Instance.OnPayPalAction -= ConfirmPayPalSetup;
			PayPalHelperAndroid.Instance.OnPayPalAction += ConfirmPayPalSetup;
			PayPalHelperAndroid.Instance.SetPayPalPaymentOption((AppCompatActivity)Activity);
		}

		private void SetupSelectedStateForPaypalIfNeeded()
		{
			// The button ends up checked only when the current payment is PayPal, whatever its
			// state was before.
			if (payPalRadioButton.Visibility == ViewStates.Visible){
				payPalRadioButton.Checked = false;
			}

			if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsPayPal)
			{
				payPalRadioButton.Checked = true;
			}
			else{
				payPalRadioButton.Checked = false;
			}
		}


		/// <summary>
		/// Handle PayPal button press.
		/// </summary>
		void SetPayPalPaymentOption(object sender, EventArgs e)
		{
			if (payment_list_progress != null)
			{
				payment_list_progress.Visibility = ViewStates.Visible;
			}
			PayPalHelperAndroid.Instance.OnPayPalAction -= ConfirmPayPalSetup;
			PayPalHelperAndroid.Instance.OnPayPalAction += ConfirmPayPalSetup;
			PayPalHelperAndroid.Instance.SetPayPalPaymentOption((AppCompatActivity)Activity);
		}

	
		
		void SetMasterpassPaymentOption(object sender, EventArgs e)
		{
			if (payment_list_progress != null)
			{
				payment_list_progress.Visibility = ViewStates.Visible;
			}

			// The payment handed back by the checkout screen goes through ConfirmMasterPassSetup,
			// which updates the linked container and then rebuilds the wallet section.
			InitializeMasterpass((p) =>
			{
				ConfirmMasterPassSetup(p);
			});
		}
		private void ConfirmMasterPassSetup(Payment payment)
		{
			payment_list_progress.Visibility = ViewStates.Gone;
			if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsMasterPass)
			{
				masterPassButton.SetImageResource(Resource.Drawable.mp_account_edit);
				linkedMasterPassContainer.Visibility = ViewStates.Visible;
			}
			else
			{
				masterPassButton.SetImageResource(Resource.Drawable.mp_account_edit);
				linkedMasterPassContainer.Visibility = ViewStates.Gone;
			}
			SetupPayPalMasterPassOption();
		}

		/// <summary>
		/// Start Masterpass login sequence.
		/// </summary>
		private async void InitializeMasterpass(Action<Payment> updateCallback)
		{
			try
			{
				_checkoutResponse = await PaymentService.Instance.MasterPassCheckout();
			}
			catch (Exception ex)
			{
				Talvador.Core.Log.Exception(ex, "");
			}
			if ((payment_list_progress != null) && (payment_list_progress.Visibility == ViewStates.Visible))
				payment_list_progress.Visibility = ViewStates.Gone;
			// Nothing is shown when no checkout response is available. An error response shows its
			// message instead of opening the checkout screen.
			if (_checkoutResponse != null)
			{

				if (_checkoutResponse.HasErrors)
				{
					AlertHelper.ShowAlert(_checkoutResponse.ErrorString);
				}
				else
				{
					var fdrMasterPassFragment = new FDRMasterPassFragment(_checkoutResponse, updateCallback);
					// From checkout, the screen replaces this fragment's own container; otherwise
					// it uses the pass-lock frame. Adding to the back stack lets Back return here.
					if (mode == PaymentViewType.FromCheckout)
					{
						this.Activity.SupportFragmentManager.BeginTransaction().Replace(this.containerId, fdrMasterPassFragment).AddToBackStack(null).Commit();
					}
					else
					{
						this.Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frame_layout_for_passLock, fdrMasterPassFragment).AddToBackStack(null).Commit();
					}
				}
			}
		}

		/// <summary>
		/// PayPal login returns.
		/// </summary>
		private void ConfirmPayPalSetup()
		{
			// The helper calls this after a link or unlink finishes. It syncs the buttons,
			// rebuilds the section, then asks the checkout page to refresh with false.
			payment_list_progress.Visibility = ViewStates.Gone;
			if (PaymentService.IsPaypalLinked)
			{
				SetupSelectedStateForPaypalIfNeeded();

				payPalButton.SetImageResource(Resource.Drawable.paypal_button_connected);
				paywithPayPalSection.Visibility = ViewStates.Gone;
				linkedPayPalContainer.Visibility = ViewStates.Visible;
			}
			else
			{
				payPalButton.SetImageResource(Resource.Drawable.paypal_button);
				paywithPayPalSection.Visibility = ViewStates.Visible;
				linkedPayPalContainer.Visibility = ViewStates.Gone;
			}
			SetupPayPalMasterPassOption();
			SharedForms.Views.CheckoutPage.RefreshCheckout?.Invoke(false);
		}


		/// <summary>
		/// Handle PayPal disconnect button.
		/// </summary>
		void UnlinkPayPal(object sender, EventArgs e)
		{
			payment_list_progress.Visibility = ViewStates.Visible;
			PayPalHelperAndroid.Instance.OnPayPalAction -= ConfirmPayPalSetup;
			PayPalHelperAndroid.Instance.OnPayPalAction += ConfirmPayPalSetup;

			PayPalHelperAndroid.Instance.UnlinkPayPal();
		}

		private async Task SetDCSFlag()
		{
			var response = await SessionService.Instance.GetSessionCheck();
			// Any null along the path counts as DCS disabled.
			isDCSEnabled = response != null && response.Configuration != null && response.Configuration.dcsenabled;
		}

		async void PaymentList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				var item = this.paymentAdapter[e.Position];

				string isAccountLevel = "N";
				// Acts only when the tapped row differs from the selected id, or on every tap in
				// FromDPSettings mode. A null paymentResponse gives a null SelectedId, so every
				// row counts as different.
				if (item.Id != this.paymentResponse?.SelectedId || this.mode == PaymentViewType.FromDPSettings)
				{
					if (isDCSEnabled)
					{
						if (this.mode == PaymentViewType.FromCheckout)
						{
							// In checkout with DCS on, the default prompt appears only for debit
							// cards and bank accounts. Answering "Yes" sets account level "Y"; a
							// plain credit card stays "N".
							if (this.creditCards.Any(item1 => item1.Id == item.Id && item1.DebitCard) || this.bankAccounts.Any(item1 => item1.Id == item.Id))
							{
								if ((await AlertHelper.ShowAlert("", "Set this as your default payment method?", "Yes", "No").ClickedButtonTask) == "Yes")
								{
									isAccountLevel = "Y";
								}
							}
						}
						else if (this.mode == PaymentViewType.Standard || this.mode == PaymentViewType.FromDPSettings)
						{
							isAccountLevel = "Y";
						}
					}
					// In Standard mode with DCS off, a tap sets nothing. For example, Standard
					// mode with isDCSEnabled false leaves isAccountLevel at "N" and skips
					// SetPayment.
					if (this.mode == PaymentViewType.FromCheckout || isDCSEnabled || this.mode == PaymentViewType.FromDPSettings)
					{
						await SetPayment(item, isAccountLevel);
					}
					if (this.mode == PaymentViewType.FromDPSettings)
					{
						//refresh delivery pass info
						var dlvPassResponse = await AccountService.Instance.GetDeliveryPassInfo();
						// Stores fresh delivery pass info and tells the settings view model to
						// show the new payment method.
						AccountService.Instance.DeliveryPassInfo = dlvPassResponse;
						SharedForms.ViewModels.DeliveryPassSettingsViewModel.RefreshPaymentMethod?.Invoke();
					}
				}
			}
			catch (Exception ex)
			{ }
		}

		private async Task SetPayment(Payment payment, string isAccountLevel = "N")
		{
			try
			{
				payment_list_progress.Visibility = ViewStates.Visible;

				CheckoutPaymentMethodSetResponse response = await PaymentService.Instance.SetPayment(payment, isAccountLevel);
				// In FailedPayment mode the response is stored before any error check and the
				// activity finishes. OnDestroy then passes this response through PaymentTask.
				if (this.mode == PaymentViewType.FailedPayment)
				{
					newPaymentResponse = response;
					payment_list_progress.Visibility = ViewStates.Gone;
					if (this.IsAdded)
					{
						this.Activity.SetResult(Result.Ok);
						this.Activity.Finish();
					}
					return;
				}
				if (response.HasErrors)
				{
					payment_list_progress.Visibility = ViewStates.Gone;
					AlertHelper.ShowAlert("Whoops", response.ErrorString);
				}
				else
				{
					payment_list_progress.Visibility = ViewStates.Gone;

					paymentList?.AnnounceForAccessibility("Payment Selected");
					// IsAdded guards against a detached fragment, whose Activity is null when the
					// await returns.
					if (this.IsAdded)
					{
						this.Activity.SetResult(Result.Ok);
						this.Activity.Finish();
					}
				}
			}

			catch (Exception e)
			{
				Talvador.Core.InsightsHelper.Warn(e);
			}
		}

		private async void LoadPayments()
		{
			payment_list_progress.Visibility = ViewStates.Visible;
			// The DCS flag is awaited first so that the adapter and the row taps see its real
			// value.
			await SetDCSFlag();
			paymentResponse = await PaymentService.Instance.GetPayments();

			if (paymentResponse != null && !paymentResponse.HasErrors)
			{
				creditCards = paymentResponse.CreditCards;
				var response = await OrderService.Instance.GetOrderHistory(false);

				if (response != null && response.Orders != null)
				{
					OrderCount = response.Orders.Count;

					// Bank accounts are offered only to users with at least one order and a
					// response without errors.
					if (!response.HasErrors && response.Orders.Count > 0)
						bankAccounts = paymentResponse.ElectronicChecks;
				}

				// The adapter is built only when PaymentLists has entries. Otherwise the list
				// keeps whatever adapter it had.
				if (paymentResponse != null && paymentResponse.PaymentLists.Count > 0)
				{
					paymentAdapter = new PaymentListAdapter((AppCompatActivity)Activity, containerId, creditCards, bankAccounts, OrderCount, mode, isDCSEnabled);
					// Add-payment actions inside the adapter go through the same InitHPF path as
					// the footer, with the type the adapter supplies.
					paymentAdapter.AddNewPayment = async (type) =>
					{
						await InitHPF(type);
					};
					paymentList.Adapter = paymentAdapter;
					paymentAdapter.NotifyDataSetChanged();
				}
			}
			payment_list_progress.Visibility = ViewStates.Gone;
			// The wallet section and the radio state are set up even when loading the payments
			// failed.
			SetupPayPalMasterPassOption();
			SetupSelectedStateForPaypalIfNeeded();
		}

		private async void AddNewPayment(object sender, EventArgs e)
		{
			var sessionCheck = await SessionService.Instance.GetSessionCheckCached();
			if (sessionCheck?.Configuration != null && sessionCheck.Configuration.HpfEnabled)
			{
				// With HPF enabled the type follows the order count. For example, OrderCount 3
				// gives "EC" and OrderCount 0 gives "CC". Without HPF, EditPaymentFragment opens
				// with true for a bank account or false for a card.
				await InitHPF(OrderCount > 0 ? "EC" : "CC");
			}
			else
			{
				if (this.IsAdded)
				{
					if (OrderCount > 0)
					{
						this.Activity.SupportFragmentManager.BeginTransaction()
							.SetCustomAnimations(Resource.Animation.abc_slide_in_bottom,
								Resource.Animation.abc_slide_out_top,
								Resource.Animation.abc_slide_in_top,
								Resource.Animation.abc_slide_out_bottom)
							.Replace(this.containerId, new EditPaymentFragment(true, this.containerId))
							.AddToBackStack(GetString(Resource.String.payment_bank_account))
							.Commit();
					}
					else
					{
						this.Activity.SupportFragmentManager.BeginTransaction()
							.SetCustomAnimations(Resource.Animation.abc_slide_in_bottom,
								Resource.Animation.abc_slide_out_top,
								Resource.Animation.abc_slide_in_top,
								Resource.Animation.abc_slide_out_bottom)
							.Replace(this.containerId, new EditPaymentFragment(false, this.containerId))
							.AddToBackStack(GetString(Resource.String.payment_credit_or_debit_title))
							.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Opens HPFActivity with the URL and type from the service. OnActivityResult reloads the
		/// payments when it returns Ok under HPF_ACTIVITY.
		/// </summary>
		private async Task InitHPF(string type)
		{
			InitHPFResponse response = null;
			try
			{
				response = await PaymentService.Instance.InitHPF(type);
			}
			catch (Exception ex)
			{
				Talvador.Core.Log.Exception(ex, "");
			}
			if (response != null)
			{
				if (response.HasErrors)
				{
					AlertHelper.ShowAlert(response.ErrorString);
				}
				else
				{
					// The activity starts from this fragment, but the transition animation is set
					// on RegisterActivity.CurrentActivity.
					var context = RegisterActivity.CurrentActivity;
					var intent = new Intent(context, typeof(HPFActivity));
					intent.PutExtra("url", response.Url);
					intent.PutExtra("type", response.Type);
					this.StartActivityForResult(intent, FDConstants.HPF_ACTIVITY);
					context.OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom);
				}
			}
		}

		private void PaymentClicked(object sender, DialogClickEventArgs e)
		{
			bool isDebit = false;
			string title = "";

			// The item at index 1 opens the bank account form; every other index opens the card
			// form.
			if (e.Which == 1)
			{
				isDebit = true;
				title = GetString(Resource.String.payment_bank_account);
			}
			else
			{
				title = GetString(Resource.String.payment_credit_or_debit_title);
			}
			if (this.IsAdded)
			{
				this.Activity.SupportFragmentManager.BeginTransaction()
				  .SetCustomAnimations(Resource.Animation.abc_slide_in_bottom,
					Resource.Animation.abc_slide_out_top,
					Resource.Animation.abc_slide_in_top,
					Resource.Animation.abc_slide_out_bottom)
				  .Replace(this.containerId, new EditPaymentFragment(isDebit, this.containerId))
				  .AddToBackStack(title)
				  .Commit();
			}
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			if (requestCode == FDConstants.HPF_ACTIVITY && resultCode == (int)Result.Ok)
			{
				LoadPayments();
			}
		}

		public override string Title
		{
			get
			{
				return GetString(Resource.String.payment_methods);
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// Removes the handler so the helper no longer calls into this destroyed fragment.
			PayPalHelperAndroid.Instance.OnPayPalAction -= ConfirmPayPalSetup;
			if (this.mode == PaymentViewType.FailedPayment)
			{
				if (newPaymentResponse == null)
				{
					// Without a chosen payment, the caller gets an error response that tells the
					// user a new method is needed.
					this.PaymentTask.SetResult(new FdResponse() { ErrorString = "You need to select a new payment method to place this order." });
				}
				else
				{
					this.PaymentTask.SetResult(newPaymentResponse);
				}
				// A fresh source is needed because a completed one throws on a second SetResult. A
				// retained instance can be destroyed again, and that would happen then.
				this.PaymentTask = new TaskCompletionSource<FdResponse>();
			}
			newPaymentResponse = null;
		}
	}
}
