using System;
using System.Collections.Generic;
using System.Linq;
using ApiServer;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// Jobs A1-A7 (account, addresses, payment methods) run through the host from the start, each as a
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

		[Fact]
		public void A1_SignUpLogOutRefusedPasswordForgotPasswordAndLogIn()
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
		}

		[Fact]
		public void A2_GoogleSignInFailsToConnectAndFacebookIsCancelled()
		{
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap Me", "tap LoginWithGooglePlusImage", "alert OK", "tap LoginWithFacebookImage");

			Assert.Contains("dialog AlertDialog \"Unable to sign in at this time.\"", After(screens, "tap LoginWithGooglePlusImage"));
			// A cancelled Facebook login leaves the user on the form, signed out.
			Assert.Contains("LoginPage (forms)", screens.Last());
			Assert.Contains("== LoginActivity", screens.Last());
			Assert.DoesNotContain("dialog", screens.Last());
		}

		[Fact]
		public void A3_TermsOfUseAtSignUpAndTheSmsTerms()
		{
			var email = NewEmail();
			var screens = AppHostFixture.Run(_host.NewDevice(), Commands("tap Me", "tap CreateAccountTabButton", "tap TermsNConditionLabel", "tap IconClose",
				SignUp(email).Skip(2).ToArray(), "tap Notification & SMS Alerts", "tap TermsNConditionLabel"));

			Assert.Contains("popup TermsPopupPage", After(screens, "tap TermsNConditionLabel"));
			Assert.DoesNotContain("popup TermsPopupPage", After(screens, "tap IconClose"));
			Assert.Contains("TiteLabel Label \"SMS TERMS OF USE\"", After(screens, "tap TermsNConditionLabel", 2));
		}

		[Fact]
		public void A4_ChangePasswordThenEmail()
		{
			var email = NewEmail();
			var newEmail = "new-" + email;
			var password = AppHostFixture.Run(_host.NewDevice(), Commands(SignUp(email), "tap Password",
				"type CurrentPasswordEntry secret1", "type NewPasswordEntry secret2", "type ConfirmPasswordEntry secret3", "tap SaveButton", "alert OK",
				"type ConfirmPasswordEntry secret2", "tap SaveButton"));

			Assert.Contains("dialog AlertDialog \"Passwords must match\"", After(password, "tap SaveButton"));
			Assert.Contains("Label \"Your password has been successfully updated.\"", password.Last());
			Assert.Equal("secret2", User(email).Password);

			var change = AppHostFixture.Run(_host.NewDevice(), "tap Me", "type EmailEntry " + email, "type PasswordEntry secret2", "tap SignInButton", "tap Email",
				"type NewEmailEntry " + newEmail, "type ConfirmEmailEntry " + newEmail, "type PasswordEntry secret2", "tap SaveButton");

			Assert.Contains("ChangeEmailSetting (forms)", After(change, "tap Email"));
			Assert.Contains("Label \"Your email has been successfully updated.\"", change.Last());
			Assert.Equal(newEmail, User(newEmail).Email);
			Assert.False(_host.State.Accounts.ContainsKey(email));
		}

		[Fact]
		public void A5_MobileNumberSmsAlertsAndTheirTerms()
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
		public void A6_AddressBookAddEditRemoveAndAnAreaNotServed()
		{
			var email = NewEmail();
			var apartments = new List<string>();
			var screens = AppHostFixture.Run(_host.NewDevice(), screen =>
			{
				if (screen.StartsWith("> tap SaveButton\n") && _host.State.Accounts.TryGetValue(email, out var user))
					apartments.AddRange(user.Addresses.Select(a => a.Apartment ?? ""));
			}, Commands(SignUp(email), "tap Delivery Addresses", "tap ADD NEW",
				"type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 1 Main St", "type ZipCodeEntry 11375", "type PhoneEntry 2125551234", "tap SaveButton",
				"back", "tap Delivery Addresses", "tap Edit", "type AptEntry 4B", "tap SaveButton",
				"tap Edit", "tap RemoveButton", "alert Confirm",
				"tap ADD NEW", "type FirstNameEntry Ann", "type LastNameEntry Lee", "type StreetAddressEntry 1 Beacon St", "type ZipCodeEntry 02108", "type PhoneEntry 2125551234", "tap SaveButton",
				"type EmailEntry " + email, "tap NOTIFY ME"));

			// The zip lookup filled in the town and state.
			Assert.Contains("CurrentEntry BorderlessEntry \"FLUSHING\"", After(screens, "type ZipCodeEntry 11375"));
			Assert.Contains("StateEntry BorderlessPicker \"New York\"", After(screens, "type ZipCodeEntry 11375"));
			Assert.Contains("Label \"ANN LEE\"", After(screens, "tap Delivery Addresses", 2));
			Assert.Equal(new[] { "", "4B" }, apartments.Take(2));
			Assert.Contains("AddressInEligiblePage (forms)", After(screens, "tap SaveButton", 3));
			Assert.Contains("Label \"Thanks!\"", screens.Last());
			Assert.Empty(User(email).Addresses);
			Assert.Contains(new KeyValuePair<string, string>(email, "02108"), _host.State.EmailCaptures);
		}

		[Fact]
		public void A7_AddACardThroughTheHostedFormOpenAndRemoveIt()
		{
			var email = NewEmail();
			var cards = new List<int>();
			var screens = AppHostFixture.Run(_host.NewDevice(), screen =>
			{
				if (screen.StartsWith("> tap Save\n"))
					cards.Add(User(email).Payments.Count);
			}, Commands(SignUp(email), "tap Payment Methods", "tap CANCEL", "tap Add New",
				"type number 4111111111111111", "type month 12", "type year 2030", "type name Ann Lee", "type address 1 Main St", "type city New York", "type state NY", "type zip 10001",
				"tap Save", "tap Edit", "tap RemoveButton", "alert Confirm"));

			Assert.Contains("HPFPage (forms)", After(screens, "tap Add New"));
			Assert.Contains("button \"Save\"", After(screens, "tap Add New"));
			Assert.Contains("Label \"Visa Ending: 1111 Exp. 12/30\"", After(screens, "tap Save"));
			Assert.Equal(new[] { 1 }, cards);
			Assert.Contains("CurrentEntry BorderlessEntry \"Exp. 12/30\"", After(screens, "tap Edit"));
			Assert.Contains("dialog AlertDialog \"Remove Payment\" \"Are you sure you want to remove?\"", After(screens, "tap RemoveButton"));
			Assert.Empty(User(email).Payments);
		}
	}

	/// <summary>Rules the account jobs rest on.</summary>
	public class AccountRulesTests
	{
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
