using System;
using System.Collections.Generic;
using System.Linq;
using ApiServer;
using Talvador.Core;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The account, address and payment-method jobs run through the host from the start, each as a
	/// new user who signs up in the app first.
	/// </summary>
	public class JobsAccountTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public JobsAccountTests(AppHostFixture host)
		{
			_host = host;
		}

		static string NewEmail() => "a" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";

		static string[] SignUp(string email) =>
			new[] { "tap Me", "tap CreateAccountTabButton", "type EmailEntry " + email, "type PasswordEntry secret1", "tap CreateAccountButton" };

		static string[] Commands(params object[] parts) =>
			parts.SelectMany(p => p is string[] many ? many : new[] { (string)p }).ToArray();

		/// <summary>The screen printed after the n-th run of the command.</summary>
		static string After(IList<string> screens, string command, int nth = 1) =>
			screens.Where(s => s.StartsWith("> " + command + "\n")).ElementAt(nth - 1);

		Account User(string email) => _host.State.Accounts[email];

		/// <summary>The order, its window a day past: delivered (its window alone, not the server's clock, moves).</summary>
		internal static PlacedOrder Delivered(PlacedOrder order)
		{
			order.Slot = JsonHelper.Deserialize<BELLERIA.Data.Timeslot>(JsonHelper.Serialize(order.Slot));
			order.Slot.CutoffDate = order.Slot.Start = order.Slot.End = DateTime.Now.AddDays(-1);
			return order;
		}

		[Fact]
		public void SignUpLogOutRefusedPasswordForgotPasswordAndLogIn()
		{
			var email = NewEmail();
			var screens = AppHostFixture.Run(_host.NewDevice(), Commands(SignUp(email),
				"tap Logout", "alert Yes", "tap Me", "type EmailEntry " + email, "type PasswordEntry wrong11", "tap SignInButton", "alert OK",
				"tap ForgetPasswordButton", "type EmailEntry#2 " + email, "tap SubmitButton", "back", "type PasswordEntry secret1", "tap SignInButton"));

			Assert.Contains("MePage (forms)", After(screens, "tap CreateAccountButton"));
			Assert.Contains("dialog AlertDialog \"Are you sure you want to logout?\"", After(screens, "tap Logout"));
			Assert.Contains("HomePage (forms)", After(screens, "alert Yes"));
			Assert.Contains("dialog AlertDialog \"Error\" \"Your email and password do not match. Please try again.\"", After(screens, "tap SignInButton"));
			Assert.Contains("Label \"CHECK YOUR EMAIL\"", After(screens, "tap SubmitButton"));
			Assert.Contains("MePage (forms)", screens.Last());
			Assert.Contains(_host.State.Sessions.Values, s => s.User == User(email));

			// An address whose top-level domain has more than three letters is a valid one.
			var longDomain = "a" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.online";
			_host.State.AddAccount(longDomain, "secret1", "Ann", "Lee");
			var reset = AppHostFixture.Run(_host.NewDevice(), "tap Me", "tap ForgetPasswordButton", "type EmailEntry#2 " + longDomain, "tap SubmitButton");
			Assert.Contains("Label \"CHECK YOUR EMAIL\"", reset.Last());
		}

		[Fact]
		public void GoogleSignInFailsToConnectAndFacebookIsCancelled()
		{
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap Me", "tap LoginWithGooglePlusImage", "alert OK", "tap LoginWithFacebookImage");

			Assert.Contains("dialog AlertDialog \"Unable to sign in at this time.\"", After(screens, "tap LoginWithGooglePlusImage"));
			// A cancelled Facebook login leaves the user on the form, signed out.
			Assert.Contains("LoginPage (forms)", screens.Last());
			Assert.Contains("== LoginActivity", screens.Last());
			Assert.DoesNotContain("dialog", screens.Last());
		}

		[Fact]
		public void TermsAskedAfterLoginTermsOfUseAtSignUpAndTheSmsTerms()
		{
			// A customer whose acceptance of the terms the server has no record of.
			var user = JobsCartTests.Shopper();
			user.TermsAcknowledged = false;
			var logIn = new[] { "type EmailEntry " + user.Email, "type PasswordEntry " + user.Password, "tap SignInButton" };
			var screens = AppHostFixture.Run(_host.NewDevice(), Commands("tap Me", logIn, "tap textview_tc_viewcustagreement", "alert OK", "tap I Agree", "tap Notification & SMS Alerts", "tap TermsNConditionLabel", "tap IconClose",
				"back", "tap Logout", "alert Yes", "tap Me", "tap CreateAccountTabButton", "tap TermsNConditionLabel", "tap IconClose", "tap SignInTabButton", logIn));

			Assert.Contains("textview_tc_header TextView \"Hello Sam, Please accept the terms and conditions.\"", After(screens, "tap SignInButton"));
			// The Customer Agreement, the server's text on a web view in a dialog over the terms.
			Assert.Contains("webViewSms WebView \"By creating an account you agree to the EvdeRio Customer Agreement and Privacy Policy.\"", After(screens, "tap textview_tc_viewcustagreement"));
			Assert.DoesNotContain("textview_tc_header", After(screens, "tap I Agree"));
			Assert.True(user.TermsAcknowledged);
			Assert.Contains("TiteLabel Label \"SMS TERMS OF USE\"", After(screens, "tap TermsNConditionLabel"));
			Assert.Contains("popup TermsPopupPage", After(screens, "tap TermsNConditionLabel", 2));
			Assert.DoesNotContain("popup TermsPopupPage", After(screens, "tap IconClose", 2));
			// Accepted once: the next login goes straight to the account.
			Assert.Contains("MePage (forms)", screens.Last());
			Assert.DoesNotContain("textview_tc_header", screens.Last());
		}

		[Fact]
		public void ChangePasswordThenEmail()
		{
			var email = NewEmail();
			var newEmail = "new-" + email;
			string[] LogIn(string address) => new[] { "tap Me", "type EmailEntry " + address, "type PasswordEntry secret2", "tap SignInButton" };
			var screens = AppHostFixture.Run(_host.NewDevice(), Commands(SignUp(email), "tap Password",
				"type CurrentPasswordEntry secret1", "type NewPasswordEntry secret2", "type ConfirmPasswordEntry secret3", "tap SaveButton", "alert OK",
				"type ConfirmPasswordEntry secret2", "tap SaveButton", "tap IconCloseWhite", "tap Logout", "alert Yes", LogIn(email), "tap Email",
				"type NewEmailEntry " + newEmail, "type ConfirmEmailEntry " + newEmail, "type PasswordEntry secret2", "tap SaveButton", "tap IconCloseWhite",
				"tap Logout", "alert Yes", LogIn(newEmail)));

			Assert.Contains("dialog AlertDialog \"Passwords must match\"", After(screens, "tap SaveButton"));
			Assert.Contains("Label \"Your password has been successfully updated.\"", After(screens, "tap SaveButton", 2));
			// Closed, the popup goes with its screen: the account under it takes the taps.
			Assert.Contains("MePage (forms)", After(screens, "tap IconCloseWhite"));
			Assert.DoesNotContain("popup", After(screens, "tap IconCloseWhite"));
			Assert.Contains("MePage (forms)", After(screens, "tap SignInButton"));
			Assert.Contains("ChangeEmailSetting (forms)", After(screens, "tap Email"));
			Assert.Contains("Label \"Your email has been successfully updated.\"", After(screens, "tap SaveButton", 3));
			Assert.Equal(("secret2", newEmail), (User(newEmail).Password, User(newEmail).Email));
			Assert.False(_host.State.Accounts.ContainsKey(email));
			Assert.Contains("MePage (forms)", screens.Last());
		}

		[Fact]
		public void MobileNumberSmsAlertsAndTheirTerms()
		{
			var email = NewEmail();
			var screens = AppHostFixture.Run(_host.NewDevice(), Commands(SignUp(email), "tap Notification & SMS Alerts",
				"type MobileNumberEntry 2125551234", "tap Switch#3", "tap SaveButton", "tap Notification & SMS Alerts"));

			Assert.Contains("Switch off", After(screens, "type MobileNumberEntry 2125551234"));
			Assert.Contains("MePage (forms)", After(screens, "tap SaveButton"));
			var user = User(email);
			Assert.Equal("2125551234", user.MobileNumber);
			Assert.True(user.OrderNotices && user.OrderExceptions && user.Offers);
			// Opened again: what the server keeps.
			Assert.Contains("CurrentEntry BorderlessEntry \"(212) 555-1234\"", screens.Last());
			Assert.DoesNotContain("Switch off", screens.Last());
		}

		[Fact]
		public void AddressBookAnAreaNotServedTheLocatorAndADeliveryAreaChange()
		{
			var email = NewEmail();
			var apartments = new List<string>();
			var screens = AppHostFixture.Run(_host.NewDevice(), screen =>
			{
				if (screen.StartsWith("> tap SaveButton\n") && _host.State.Accounts.TryGetValue(email, out var user))
					apartments.AddRange(user.Addresses.Select(a => a.Apartment ?? ""));
			}, Commands(SignUp(email), "tap Delivery Addresses", "tap ADD NEW",
				"type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 1 Main St", "type ZipCodeEntry 11375", "type PhoneEntry 2125551234", "tap SaveButton",
				"tap Edit", "type FirstNameEntry Jo", "type AptEntry 4B", "tap SaveButton",
				"tap Edit", "tap RemoveButton", "alert Confirm",
				"tap ADD NEW", "type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 1 Beacon St", "type ZipCodeEntry 02108", "type PhoneEntry 2125551234", "tap SaveButton",
				"type EmailEntry " + email, "tap NOTIFY ME"));

			// The zip lookup filled in the town and state.
			Assert.Contains("CurrentEntry BorderlessEntry \"FLUSHING\"", After(screens, "type ZipCodeEntry 11375"));
			Assert.Contains("StateEntry BorderlessPicker \"New York\"", After(screens, "type ZipCodeEntry 11375"));
			// The book shows each step at once: the address added, edited, then removed.
			Assert.Contains("Label \"ANN LEE\"", After(screens, "tap SaveButton"));
			Assert.Contains("Label \"JO LEE\"", After(screens, "tap SaveButton", 2));
			Assert.DoesNotContain("LEE\"", After(screens, "alert Confirm"));
			Assert.Equal(new[] { "", "4B" }, apartments.Take(2));
			Assert.Contains("AddressInEligiblePage (forms)", After(screens, "tap SaveButton", 3));
			Assert.Contains("Label \"Thanks!\"", screens.Last());
			Assert.Empty(User(email).Addresses);
			Assert.Contains(new KeyValuePair<string, string>(email, "02108"), _host.State.EmailCaptures);
			// An e-mail under a longer top-level domain is taken as well.
			var info = NewEmail().Replace(".com", ".info");
			var notified = AppHostFixture.Run(_host.NewDevice(), Commands(SignUp(info), "tap Delivery Addresses", "tap ADD NEW",
				"type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 1 Beacon St", "type ZipCodeEntry 02108", "type PhoneEntry 2125551234", "tap SaveButton",
				"type EmailEntry " + info, "tap NOTIFY ME"));
			Assert.Contains("Label \"Thanks!\"", notified.Last());
			Assert.Contains(new KeyValuePair<string, string>(info, "02108"), _host.State.EmailCaptures);

			// The locator, signed out: a served address becomes the session's; one outside the area asks for an e-mail.
			var visitor = NewEmail();
			var locator = AppHostFixture.Run(_host.NewDevice(), "tap toolbar_address_locator", "type autocompleteAddress 23 Main St, New York, NY 10001\\n",
				"tap toolbar_address_locator", "type autocompleteAddress 1 Beacon St, Boston, MA 02108\\n", "type add_ineligable_email_id_id " + visitor, "tap Notify Me");
			Assert.Contains("address_locator_current_address TextView \"23 MAIN ST, NEW YORK, NY, 10001\"", After(locator, "tap toolbar_address_locator", 2));
			Assert.Contains("addressIneligible_title TextView \"SORRY, WE DON'T DELIVER THERE YET\"", After(locator, "type autocompleteAddress 1 Beacon St, Boston, MA 02108\\n"));
			Assert.Contains("addressIneligible_title TextView \"Thanks!\"", locator.Last());
			Assert.Contains(new KeyValuePair<string, string>(visitor, "02108"), _host.State.EmailCaptures);

			// Signed in, the locator chooses another saved address: New York's, another delivery area than New Jersey's.
			var shopper = JobsCartTests.Shopper();
			shopper.Addresses.Insert(0, new BELLERIA.Data.Address { Id = _host.State.NextId(), FirstName = "Sam", LastName = "Shopper", Street1 = "30 MONTGOMERY ST", City = "JERSEY CITY", State = "NJ", PostalCode = "07302",
				Country = "US", Type = "RESIDENTIAL", ContactPhoneNumber = new BELLERIA.Data.PhoneNumber { Phone = "2125550142" }, AvailableServiceTypes = Shop.ServiceTypes("07302", "RESIDENTIAL") });
			shopper.Cart.AddressId = shopper.Addresses[0].Id;
			string shown = null;
			var choose = AndroidHost.Program.Run(new JobsCartTests(_host).DeviceOf(shopper), false,
				JobsCartTests.PastCallout(() => shown, "tap toolbar_address_locator", "tap autocompleteAddress", "item autocompleteAddress 1", "tap Got It"), s => shown = s);
			Assert.Contains("TextView \"Changing delivery address may have affected product availability.\"", After(choose, "item autocompleteAddress 1"));
			Assert.DoesNotContain("btnGotIt", choose.Last());
			Assert.Equal(shopper.Addresses[1].Id, shopper.Cart.AddressId);

			// The checkout's address step lists an address added there at once.
			var buyer = JobsCartTests.Shopper(("dai_mlk_whole", 3));
			string checkout = null;
			var added = AndroidHost.Program.Run(new JobsCartTests(_host).DeviceOf(buyer), false, JobsCartTests.PastCallout(() => checkout, "tap Cart", "tap CHECKOUT", "tap AddressDeliveryLabel", "tap ADD NEW",
				"type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 23 Main St", "type ZipCodeEntry 10001", "type PhoneEntry 2125551234", "tap SaveButton"), s => checkout = s);
			Assert.Contains("Label \"23 MAIN ST (212) 555-1234\"", added.Last());
			// A phone number short of ten digits is refused, and no address is saved.
			var partial = JobsCartTests.Shopper(("dai_mlk_whole", 3));
			var refused = AndroidHost.Program.Run(new JobsCartTests(_host).DeviceOf(partial), false, JobsCartTests.PastCallout(() => checkout, "tap Cart", "tap CHECKOUT", "tap AddressDeliveryLabel", "tap ADD NEW",
				"type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 23 Main St", "type ZipCodeEntry 10001", "type PhoneEntry 21255512", "tap SaveButton"), s => checkout = s);
			Assert.Contains("Incomplete phone number (U.S. Only)", refused.Last());
			Assert.Single(partial.Addresses);
		}

		[Fact]
		public async System.Threading.Tasks.Task ACardAndABankAccountThroughTheHostedFormAPaymentChosenAndTheWallets()
		{
			var email = NewEmail();
			var cards = new List<int>();
			var screens = AppHostFixture.Run(_host.NewDevice(), screen =>
			{
				if (screen.StartsWith("> tap Save\n"))
					cards.Add(User(email).Payments.Count);
			}, Commands(SignUp(email), "tap Payment Methods", "tap CANCEL", "tap Add New",
				"type number 4111111111111111", "type month 12", "type year 2030", "type name Ann Lee", "type address 1 Main St", "type city New York", "type state NY", "type zip 10001",
				"tap Save", "tap Edit", "tap lblMonth", "item NumberPicker 4", "alert OK", "tap DONE", "tap Edit", "tap RemoveButton", "alert Confirm"));

			// A new card's form opens with no error: the expiry picker reads the one-digit year it writes for year 1.
			Assert.DoesNotContain("error ", After(screens, "tap Payment Methods"));
			Assert.DoesNotContain("EditPaymentPage (forms)", After(screens, "tap CANCEL"));
			Assert.Contains("HPFPage (forms)", After(screens, "tap Add New"));
			Assert.Contains("button \"Save\"", After(screens, "tap Add New"));
			Assert.Contains("Label \"Visa Ending: 1111 Exp. 12/30\"", After(screens, "tap Save"));
			Assert.Equal(new[] { 1 }, cards);
			Assert.Contains("CurrentEntry BorderlessEntry \"Exp. 12/30\"", After(screens, "tap Edit"));
			// The list shows each step at once: the expiry edited to May, then the card removed.
			Assert.Contains("Label \"Visa Ending: 1111 Exp. 5/30\"", After(screens, "tap DONE"));
			Assert.Contains("dialog AlertDialog \"Remove Payment\" \"Are you sure you want to remove?\"", After(screens, "tap RemoveButton"));
			Assert.DoesNotContain("Label \"Visa Ending", After(screens, "alert Confirm"));
			Assert.Empty(User(email).Payments);

			// A bank account may be added once an order was delivered; at checkout the card is chosen again. The wallets start
			// and are left: PayPal and Venmo through Braintree, Masterpass (its own button calls the app for the cart to pay, then
			// returns with no transaction); the checkout stays as it was and nothing is saved.
			using var shopper = await Shopper.Register(_host.BaseUrl);
			await shopper.PlaceOrder(("dai_mlk_whole", 10));
			var order = Delivered(shopper.Account.Orders[0]);
			shopper.Account.Cart.Lines.Add(new CartLine { Id = _host.State.NextId(), ProductId = "dai_mlk_whole", SalesUnit = order.Lines[0].SalesUnit, Quantity = 10 });
			var bank = shopper.Run(_host, "tap Payment Methods", "tap Add New#2", "type routing 021000021", "type number 123456789", "type bank Chase", "type name Olga Ordway",
				"type address 23 Main St", "type city New York", "type state NY", "type zip 10001", "tap Save", "back",
				"tap Cart", "tap CHECKOUT", "tap Payment", "tap StackLayout#1", "back", "tap LinkPayPalButton", "tap LinkVenmoButton",
				"sdk getCheckoutRequest", "link caltaro://evderio", "menu home", "tap Me", "tap Delivery Addresses");

			Assert.Contains("TextView \"Add Banking Details\"", bank.After("tap Add New#2"));
			Assert.Contains("Label \"Checking Ending: 6789\"", bank.After("tap Save"));
			Assert.Contains("Label \"Checking Ending: 6789\"", bank.After("tap CHECKOUT"));
			// The card chosen at checkout is shown there on going back.
			Assert.Contains("CheckoutPage (forms)", bank.After("back"));
			Assert.Contains("Label \"Visa Ending: 1111 Exp. 12/", bank.After("back"));
			Assert.Equal(shopper.Account.Payments.Single(p => p.PaymentMethodType == "CC").Id, shopper.Account.Cart.PaymentId);
			foreach (var wallet in new[] { "tap LinkPayPalButton", "tap LinkVenmoButton", "sdk getCheckoutRequest", "link caltaro://evderio" })
			{
				Assert.Contains("Label \"Visa Ending: 1111 Exp. 12/", bank.After(wallet));
				Assert.DoesNotContain("dialog ", bank.After(wallet));
			}
			Assert.Contains(AndroidDevice.Device.JavaCalls, c => c.Name == "checkout");
			// The Masterpass return's screen finished at once: the account's pages open as before.
			Assert.Contains("Label \"OLGA ORDWAY\"", bank.After("tap Delivery Addresses"));
			Assert.Equal(new[] { "CC", "EC" }, shopper.Account.Payments.Select(p => p.PaymentMethodType));

			// With the shop's hosted form off, the app's own fields add the card (its scan is offered, and cancelled). The form's
			// expiry is the device's month: the shop's clock is the device's for it.
			var own = NewEmail();
			var clock = _host.State.ClockOffset;
			Catalog.Current.Store.HostedPaymentForm = false;
			_host.State.ClockOffset = TimeSpan.Zero;
			try
			{
				screens = AppHostFixture.Run(_host.NewDevice(), Commands(SignUp(own), "tap Payment Methods", "tap CANCEL", "tap Add New", "tap SCAN YOUR CARD", "type AccountHolderNameEntry1 Ann Lee",
					"type CardNumberEntry 4111111", "type CardNumberEntry 30569309025904", "type CardNumberEntry 4111111111111111", "type CVVEntry 123", "type StreetAddressEntry 1 Main St", "type CityEntry New York", "type ZipCodeEntry 10001", "tap SAVE"));
			}
			finally
			{
				Catalog.Current.Store.HostedPaymentForm = true;
				_host.State.ClockOffset = clock;
			}
			Assert.Contains("EditPaymentPage (forms)", After(screens, "tap SCAN YOUR CARD"));
			// A number of none of the four card types, typed over a Visa's, is no error: the type picker is only cleared.
			Assert.DoesNotContain("! ", After(screens, "type CardNumberEntry 30569309025904"));
			Assert.DoesNotContain("error ", After(screens, "type CardNumberEntry 30569309025904"));
			Assert.Equal("Ann Lee", User(own).Payments.Single().AccountHolder);
			Assert.Contains("Label \"Visa Ending: 1111 Exp. " + DateTime.Now.Month + "/" + DateTime.Now.ToString("yy") + "\"", screens.Last());
		}
	}

	/// <summary>Rules the account jobs rest on.</summary>
	public class AccountRulesTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public AccountRulesTests(AppHostFixture host)
		{
			_host = host;
		}

		[Fact]
		public async System.Threading.Tasks.Task BankAccountsAreOfferedOnceAnOrderWasDelivered()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			await shopper.PlaceOrder(("dai_mlk_whole", 10));
			Assert.False((await shopper.Try<BELLERIA.Data.CheckoutPaymentMethodGetAllResponse>(new BELLERIA.Data.CheckoutPaymentMethodGetAllRequest())).CheckEligible);

			JobsAccountTests.Delivered(shopper.Account.Orders[0]);
			Assert.True((await shopper.Try<BELLERIA.Data.CheckoutPaymentMethodGetAllResponse>(new BELLERIA.Data.CheckoutPaymentMethodGetAllRequest())).CheckEligible);
		}

		[Fact]
		public void TheExpiryPickerReadsTwoDigitYearsInThisCentury()
		{
			// A card's expiry (the picker's MM/yy) up to thirty years ahead: 2056, not 1956.
			Assert.Equal(new DateTime(2056, 12, 1), SharedForms.Helpers.DateHelper.StringToDate("01/12/56"));
			Assert.Equal(new DateTime(2030, 7, 1), SharedForms.Helpers.DateHelper.StringToDate("01/7/30"));
			Assert.Null(SharedForms.Helpers.DateHelper.StringToDate("12/30"));
		}
	}
}
