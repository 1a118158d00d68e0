// Stand-in for the shop's mobile API server, which can't be had here: payment methods (cards, bank accounts), the hosted card form, and the wallets (PayPal, Venmo, Masterpass): their sign-in and checkout start here, while what comes back from them (PayPal's, Venmo's, Mastercard's services are not rebuilt) answers unpaired.
using System.Net;
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
	public static class PaymentRoutes
	{
		public const string WalletsUnavailable = "PayPal, Venmo and Masterpass can't be linked here. Please add a card or bank account.";

		public static void Map(Api api, WebApplication app)
		{
			api.On<CheckoutPaymentMethodGetAllRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<CheckoutPaymentMethodGetAllResponse>();
				var payments = call.User.Payments;
				var selected = call.Session.CartFor(call.Session.PassCartInUse).PaymentId;
				return new CheckoutPaymentMethodGetAllResponse
				{
					SelectedId = payments.Any(p => p.Id == selected) ? selected : null,
					DefaultId = payments.FirstOrDefault()?.Id,
					DefaultType = payments.FirstOrDefault()?.PaymentMethodType,
					CheckEligible = call.User.Orders.Any(o => OrderRoutes.StatusOf(call, o) == OrderStatus.Delivered),
					EcheckRestricted = false,
					CreditCards = payments.Where(p => p.PaymentMethodType != "EC").ToList(),
					ElectronicChecks = payments.Where(p => p.PaymentMethodType == "EC").ToList(),
				};
			});

			// CheckoutPaymentMethodAddExRequest shares this route and these fields.
			api.On<CheckoutPaymentMethodAddRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<CheckoutPaymentMethodAddAndSetResponse>();
				var r = call.Request;
				var payment = new Payment { PaymentMethodType = r.PaymentMethodType };
				var errors = Fill(call, payment, r.PaymentMethodType, r.AccountNumber, r.AbaRouteNumber, r.BankName, r.BankAccountType, r.CardExpMonth, r.CardExpYear, r.AccountHolder,
					new Address { Street1 = r.BillAddress1, Street2 = r.BillAddress2, Apartment = r.BillApt, City = r.BillCity, State = r.BillState, PostalCode = r.BillZipCode, Country = r.BillingCtry ?? "US" });
				if (errors.Count > 0)
					return new CheckoutPaymentMethodAddAndSetResponse { Status = ResponseStatus.ERROR, Errors = errors };
				Add(call, payment);
				return new CheckoutPaymentMethodAddAndSetResponse();
			});

			api.On<CheckoutPaymentMethodEditRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<CheckoutPaymentMethodEditResponse>();
				var r = call.Request;
				var payment = call.User.Payments.FirstOrDefault(p => p.Id == r.PaymentMethodId);
				if (payment == null)
					return Api.Error<CheckoutPaymentMethodEditResponse>("ERR_PAYMENT_NOT_FOUND", "This payment method is no longer on your account.");
				// The number stays as it is unless a new one is typed (the app sends the masked one back).
				var number = r.AccountNumber != null && r.AccountNumber.Any(char.IsDigit) && !r.AccountNumber.Contains('x') && !r.AccountNumber.Contains('*') ? r.AccountNumber : null;
				var edited = payment.Clone();
				var errors = Fill(call, edited, payment.PaymentMethodType, number, r.AbaRouteNumber ?? payment.AbaRouteNumber, r.BankName ?? payment.BankName, r.BankAccountType ?? payment.BankAccountType,
					r.CardExpMonth, r.CardExpYear, r.AccountHolder ?? payment.AccountHolder,
					new Address { Street1 = r.BillAddress1, Street2 = r.BillAddress2, Apartment = r.BillApt, City = r.BillCity, State = r.BillState, PostalCode = r.BillZipCode, Country = r.BillingCtry ?? "US" },
					keepNumber: number == null);
				if (errors.Count > 0)
					return new CheckoutPaymentMethodEditResponse { Status = ResponseStatus.ERROR, Errors = errors };
				call.User.Payments[call.User.Payments.IndexOf(payment)] = edited;
				return new CheckoutPaymentMethodEditResponse();
			});

			api.On<CheckoutPaymentMethodDeleteRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<CheckoutPaymentMethodDeleteResponse>();
				var payment = call.User.Payments.FirstOrDefault(p => p.Id == call.Request.PaymentMethodId);
				if (payment == null)
					return Api.Error<CheckoutPaymentMethodDeleteResponse>("ERR_PAYMENT_NOT_FOUND", "This payment method is no longer on your account.");
				if (call.User.Orders.Any(o => o.PaymentId == payment.Id && OrderRoutes.Modifiable(call, o)))
					return Api.Error<CheckoutPaymentMethodDeleteResponse>("ERR_PAYMENT_IN_USE", "This payment method pays for an upcoming order. Change or cancel that order first.");
				call.User.Payments.Remove(payment);
				foreach (var cart in new[] { call.User.Cart, call.User.PassCart })
					if (cart.PaymentId == payment.Id)
						cart.PaymentId = null;
				return new CheckoutPaymentMethodDeleteResponse();
			});

			api.On<CheckoutPaymentMethodSetRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<CheckoutPaymentMethodSetResponse>();
				var payment = call.User.Payments.FirstOrDefault(p => p.Id == call.Request.PaymentMethodId);
				if (payment == null)
					return Api.Error<CheckoutPaymentMethodSetResponse>("ERR_PAYMENT_NOT_FOUND", "This payment method is no longer on your account.");
				if (Expired(call, payment))
					return Api.Error<CheckoutPaymentMethodSetResponse>(ApiErrors.CreditCardFailedUponCheckout, "This card has expired. Please update it or choose another payment method.");
				call.Session.CartFor(call.Request.DlvPassCart).PaymentId = payment.Id;
				return new CheckoutPaymentMethodSetResponse();
			});

			#region Hosted payment form
			api.On<InitHPFRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<InitHPFResponse>();
				var type = call.Request.Type == "EC" ? "EC" : "CC";
				var form = new HostedPaymentForm { Id = Guid.NewGuid().ToString("N"), Owner = call.User.Email, Type = type };
				call.State.PaymentForms[form.Id] = form;
				return new InitHPFResponse { Type = type, Url = call.HostUrl + FormPath + form.Id };
			});

			// The card entered on the form (uID and code from its last page), or the form's error.
			api.On<AddHPFRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<AddHPFResponse>();
				var r = call.Request;
				if (string.IsNullOrEmpty(r.uID))
				{
					var message = FormErrors.TryGetValue(r.Code ?? "", out var known) ? known : "Your payment method could not be saved. Please try again.";
					return new AddHPFResponse { Status = ResponseStatus.ERROR, Errors = new Dictionary<string, string> { { r.Code ?? "ERR_HPF", message } }, ErrString = message };
				}
				var form = call.State.PaymentForms.Values.FirstOrDefault(f => f.Uid == r.uID);
				if (form == null || form.Code != r.Code || form.Completed || !string.Equals(form.Owner, call.User.Email, StringComparison.OrdinalIgnoreCase))
					return Api.Error<AddHPFResponse>("ERR_HPF", "Your payment method could not be saved. Please enter it again.");
				form.Completed = true;
				Add(call, form.Payment);
				return new AddHPFResponse { PaymentMethod = form.Payment };
			});

			app.MapGet(FormPath + "{id}", (HttpContext http, string id) =>
			{
				lock (api.State)
				{
					if (!api.State.PaymentForms.TryGetValue(id, out var form) || form.Completed)
						return Results.Content(Page("Payment form", "<p>This form has expired. Please go back and try again.</p>"), "text/html");
					return Results.Content(FormPage(form, null), "text/html");
				}
			});

			app.MapPost(FormPath + "{id}", async (HttpContext http, string id) =>
			{
				var fields = await http.Request.ReadFormAsync();
				lock (api.State)
				{
					if (!api.State.PaymentForms.TryGetValue(id, out var form) || form.Completed)
						return Results.Redirect(DonePath + "?errorCode=FORM_EXPIRED");
					if (fields["cancel"].Count > 0)
						return Results.Redirect(DonePath + "?cancel=true");
					var payment = new Payment { PaymentMethodType = form.Type };
					var call = new Call<InitHPFRequest> { Api = api, Http = http, Session = new Session { User = api.State.Accounts.GetValueOrDefault(form.Owner) } };
					var errors = Fill(call, payment, form.Type, fields["number"], fields["routing"], fields["bank"], fields["accountType"], fields["month"], fields["year"], fields["name"],
						new Address { Street1 = fields["address"], City = fields["city"], State = fields["state"], PostalCode = fields["zip"], Country = "US" });
					if (errors.Count > 0)
					{
						var code = FormErrors.FirstOrDefault(e => errors.Values.Contains(e.Value)).Key ?? "INVALID";
						return Results.Redirect(DonePath + "?errorCode=" + code);
					}
					form.Payment = payment;
					form.Uid = Guid.NewGuid().ToString("N");
					form.Code = Guid.NewGuid().ToString("N").Substring(0, 8);
					return Results.Redirect(DonePath + "?uID=" + form.Uid + "&code=" + form.Code);
				}
			});

			app.MapGet(DonePath, (HttpContext http) => Results.Content(Page("Payment form",
				http.Request.Query.ContainsKey("uID") ? "<p>Thank you: your payment method is being saved.</p>" : "<p>Your payment method could not be saved.</p>"), "text/html"));
			#endregion

			#region Wallets (not rebuilt)
			// PayPalStatusRequest shares this route.
			api.On<isPayPalPairedRequest>(call => new PayPalResponse { EWalletStatus = "NOT_PAIRED" });
			api.On<UpdateWalletTokenRequest>(call => Wallet<PayPalResponse>());
			api.On<DisconnectWalletRequest>(call => new PayPalResponse { EWalletStatus = "NOT_PAIRED" });
			// GetClientTokenRequest shares this route. The token a signed-in customer's PayPal or Venmo sign-in starts with.
			api.On<GetClientTokenWithTypeRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<PayPalGetClientTokenResponse>();
				return new PayPalGetClientTokenResponse { EWalletStatus = "NOT_PAIRED", TokenType = call.Request.EWalletType, RequestToken = Guid.NewGuid().ToString("N") };
			});
			api.On<MasterPassStatusRequest>(call => new MasterPassStatusResponse { EWalletStatus = "OFF" });
			// MasterPassCheckoutRequest shares this route. The checkout asks on each visit whether to show the Masterpass button:
			// on for a signed-in customer's cart (its amount to pay), off (no button) otherwise, not an error.
			api.On<MasterPassCheckoutRequestV7>(call =>
			{
				if (call.User == null)
					return new MasterPassCheckoutResponseV7 { EWalletStatus = "OFF" };
				var cart = call.Session.CartFor(call.Session.PassCartInUse);
				return new MasterPassCheckoutResponseV7
				{
					EWalletStatus = "ON", SrcEnabled = true, Version = call.Request.MasterPassVersion, MerchantCheckoutId = MerchantCheckoutId, SuppressShippingEnable = true,
					CartId = call.State.NextId().ToString(), Amount = CartRoutes.Totals(call, cart).Total.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
				};
			});
			api.On<MasterPassCheckoutDataRequest>(call => Wallet<MasterPassCheckoutDataResponse>());
			#endregion
		}

		const string MerchantCheckoutId = "evderio-checkout";
		const string FormPath = "/hpf/form/";
		const string DonePath = "/hpf/done";

		static readonly Dictionary<string, string> FormErrors = new Dictionary<string, string>
		{
			{ "CARD_NUMBER", "Please enter a valid card number." },
			{ "CARD_EXPIRED", "Please enter an expiration date in the future." },
			{ "HOLDER", "Please enter the name on the account." },
			{ "BILLING_ZIP", "Please enter a 5-digit billing zip code." },
			{ "ROUTING", "Please enter a valid 9-digit routing number." },
			{ "ACCOUNT_NUMBER", "Please enter a valid account number." },
			{ "FORM_EXPIRED", "The payment form expired. Please try again." },
		};

		static T Wallet<T>() where T : FdResponse, new()
		{
			var response = Api.Error<T>("ERR_WALLET_UNAVAILABLE", WalletsUnavailable);
			switch (response)
			{
				case PayPalResponse paypal: paypal.EWalletStatus = "NOT_PAIRED"; break;
				case MasterPassBaseResponse masterpass: masterpass.EWalletStatus = "OFF"; break;
			}
			return response;
		}

		static void Add<T>(Call<T> call, Payment payment)
		{
			payment.Id = call.State.NextId();
			call.User.Payments.Add(payment);
			call.Session.CartFor(call.Session.PassCartInUse).PaymentId = payment.Id;
		}

		public static bool Expired<T>(Call<T> call, Payment payment)
		{
			if (payment.PaymentMethodType == "EC" || payment.ExpirationYear == null || payment.ExpirationMonth == null)
				return false;
			var now = call.State.Now;
			return payment.ExpirationYear < now.Year || payment.ExpirationYear == now.Year && payment.ExpirationMonth < now.Month;
		}

		/// <summary>
		/// Checks what was entered and fills the payment method (only the last digits of a number
		/// are kept); the errors by field otherwise.
		/// </summary>
		static Dictionary<string, string> Fill<T>(Call<T> call, Payment payment, string type, string number, string routing, string bank, string accountType, string month, string year, string holder, Address billing, bool keepNumber = false)
		{
			var errors = new Dictionary<string, string>();
			var digits = new string((number ?? "").Where(char.IsDigit).ToArray());
			if (string.IsNullOrWhiteSpace(holder))
				errors["accountHolder"] = FormErrors["HOLDER"];
			if (type == "EC")
			{
				var aba = new string((routing ?? "").Where(char.IsDigit).ToArray());
				if (!keepNumber && (aba.Length != 9 || !AbaValid(aba)))
					errors["abaRouteNumber"] = FormErrors["ROUTING"];
				if (!keepNumber && (digits.Length < 4 || digits.Length > 17))
					errors["accountNumber"] = FormErrors["ACCOUNT_NUMBER"];
				if (errors.Count > 0)
					return errors;
				payment.PaymentMethodType = "EC";
				payment.BankName = string.IsNullOrWhiteSpace(bank) ? "Bank" : bank.Trim();
				payment.BankAccountType = accountType == "S" || string.Equals(accountType, "Savings", StringComparison.OrdinalIgnoreCase) ? "S" : "C";
				if (!keepNumber)
				{
					payment.AbaRouteNumber = aba;
					payment.MaskedAccountNumber = new string('x', digits.Length - 4) + digits.Substring(digits.Length - 4);
				}
			}
			else
			{
				if (!keepNumber && (digits.Length < 13 || digits.Length > 19 || !LuhnValid(digits)))
					errors["accountNumber"] = FormErrors["CARD_NUMBER"];
				int.TryParse(month, out var m);
				int.TryParse(year, out var y);
				if (y > 0 && y < 100)
					y += 2000;
				var now = call.State.Now;
				if (m < 1 || m > 12 || y < now.Year || y == now.Year && m < now.Month || y > now.Year + 20)
					errors["cardExpMonth"] = FormErrors["CARD_EXPIRED"];
				var zip = billing.PostalCode?.Trim();
				if (zip == null || zip.Length != 5 || !zip.All(char.IsDigit))
					errors["billZipCode"] = FormErrors["BILLING_ZIP"];
				if (errors.Count > 0)
					return errors;
				payment.PaymentMethodType = "CC";
				payment.ExpirationMonth = m;
				payment.ExpirationYear = y;
				if (!keepNumber)
				{
					payment.FormatCardNumber(digits, out var brand);
					payment.CCType = brand;
					payment.MaskedAccountNumber = new string('x', digits.Length - 4) + digits.Substring(digits.Length - 4);
				}
			}
			payment.AccountHolder = holder.Trim();
			payment.AccountNumber = null;
			payment.Csv = null;
			if (!string.IsNullOrWhiteSpace(billing.Street1) || !string.IsNullOrWhiteSpace(billing.PostalCode))
				payment.BillingAddress = billing;
			return errors;
		}

		static bool LuhnValid(string digits)
		{
			var sum = 0;
			for (var i = 0; i < digits.Length; i++)
			{
				var d = digits[digits.Length - 1 - i] - '0';
				if (i % 2 == 1)
					d = d * 2 > 9 ? d * 2 - 9 : d * 2;
				sum += d;
			}
			return sum % 10 == 0;
		}

		static bool AbaValid(string aba)
		{
			var d = aba.Select(c => c - '0').ToArray();
			return (3 * (d[0] + d[3] + d[6]) + 7 * (d[1] + d[4] + d[7]) + (d[2] + d[5] + d[8])) % 10 == 0;
		}

		static string FormPage(HostedPaymentForm form, string error)
		{
			var card = form.Type != "EC";
			var fields = card
				? Field("Card number", "number", "cc-number") + Field("Expiration month (MM)", "month", "cc-exp-month") + Field("Expiration year (YYYY)", "year", "cc-exp-year") + Field("Name on card", "name", "cc-name")
				: Field("Routing number", "routing", "off") + Field("Account number", "number", "off") + Field("Bank name", "bank", "off") + "<label>Account type <select name=\"accountType\"><option value=\"C\">Checking</option><option value=\"S\">Savings</option></select></label>" + Field("Name on account", "name", "name");
			fields += Field("Billing street", "address", "street-address") + Field("City", "city", "address-level2") + Field("State", "state", "address-level1") + Field("Billing zip code", "zip", "postal-code");
			return Page(card ? "Add a card" : "Add a bank account",
				(error == null ? "" : "<p class=\"error\">" + WebUtility.HtmlEncode(error) + "</p>") +
				"<form method=\"post\" action=\"" + FormPath + form.Id + "\">" + fields +
				"<button type=\"submit\">Save</button> <button type=\"submit\" name=\"cancel\" value=\"1\">Cancel</button></form>");
		}

		static string Field(string label, string name, string autocomplete)
		{
			return "<label>" + label + " <input name=\"" + name + "\" autocomplete=\"" + autocomplete + "\"></label>";
		}

		static string Page(string title, string body)
		{
			return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\"><title>" + title + "</title>" +
				"<style>body{font-family:sans-serif;margin:16px}label{display:block;margin:8px 0}input,select{display:block;width:100%;padding:6px}.error{color:#b00}</style></head>" +
				"<body><h1>" + title + "</h1>" + body + "</body></html>";
		}
	}
}
