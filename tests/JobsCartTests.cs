using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ApiServer;
using BELLERIA.Data;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The cart jobs: add to cart, the cart, checkout and placing an order (tablet, express, alcohol, short of stock).
	/// The shopper's account is kept by the server stand-in (the account jobs are tried apart): a returning user
	/// whose credentials the device's account store holds, so the app signs in at its start.
	/// </summary>
	public class JobsCartTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public JobsCartTests(AppHostFixture host)
		{
			_host = host;
		}

		[Fact]
		public async System.Threading.Tasks.Task AddsFromTheHomeListAndAProductPageAndToAPendingOrder()
		{
			var account = Shopper(("dai_mlk_whole", 1));
			account.Cart.AddressId = account.Addresses[0].Id;
			// A one-unit card adds at once; a product of two sales units opens its page to pick one.
			string screen = null;
			var screens = AndroidHost.Program.Run(DeviceOf(account), false, PastCallout(() => screen, "tap Button#6", "tap Button#1", "item SalesUnitsPicker 1", "tap \"Add to cart\""), s => screen = s);
			Assert.Contains(screens, s => s.StartsWith("> tap Button#6") && s.Contains("toast \"Added to cart\""));
			Assert.Contains(screens, s => s.StartsWith("> tap Button#1") && s.Contains("== ProductDetailActivity"));
			Assert.Equal(new[] { "dai_mlk_whole", "bak_brd_bag", "fru_apl_gala" }, account.Cart.Lines.Select(l => l.ProductId));

			// With an empty cart and an order pending, the add asks: a new order or the pending one.
			using var shopper = await global::EvdeRio.Tests.Shopper.Register(_host.BaseUrl);
			var older = await shopper.PlaceOrder(("dai_mlk_whole", 10));
			// A new order: the product goes to a new cart, the pending order left as it is.
			screens = AndroidHost.Program.Run(_host.NewDevice(), false, PastCallout(() => screen, shopper.LogIn().Concat(new[] { "tap Home", "tap Button#6", "tap \"Create a New Order\"" })), s => screen = s);
			Assert.Contains("toast \"Added to cart\"", screens[screens.Count - 1]);
			Assert.DoesNotContain("Review Changes", screens[screens.Count - 1]);
			Assert.Null(shopper.Account.ModifyingOrderId);
			Assert.Equal(new[] { "bak_brd_bag" }, shopper.Account.Cart.Lines.Select(l => l.ProductId));
			// The other choice, from an empty cart again, with a second order pending: the older one chosen in the
			// order picker's dialog and taken up for change.
			shopper.Account.Cart.Lines.Clear();
			await shopper.PlaceOrder(("dai_egg_lrg", 10));
			screens = AndroidHost.Program.Run(_host.NewDevice(), false, PastCallout(() => screen, shopper.LogIn().Concat(new[] { "tap Home", "tap Button#6", "tap \"Add to a Pending Order\"",
				"tap OrderPickerLabel", "item NumberPicker 1", "alert OK", "tap \"Add Items to Order\"" })), s => screen = s);
			Assert.Contains("Button \"Create a New Order\"", screens[screens.Count - 6]);
			Assert.Matches("NumberPicker\n +value \"[^\n]+\" selected\n +value \"[^\n]+\"\n +button \"Cancel\"\n +button \"OK\"", screens[screens.Count - 4]);
			Assert.Contains("Button \"Review Changes\"", screens[screens.Count - 1]);
			Assert.Contains("Label \"Corner Bakery Baguette\"", screens[screens.Count - 1]);
			Assert.Equal(older, shopper.Account.ModifyingOrderId);
			Assert.Equal(new[] { "dai_mlk_whole", "bak_brd_bag" }, shopper.Account.Cart.Lines.Select(l => l.ProductId));
		}

		[Fact]
		public void ExpressToggleShowsItsCutoffInfoAndExpressSlotsAndOrdersTheExpressItems()
		{
			// Milk comes express, the free-range eggs don't: the order takes the milk, the eggs stay in the cart.
			var account = Shopper(("dai_mlk_whole", 8), ("dai_egg_free", 1));
			account.Cart.AddressId = account.Addresses[0].Id;
			account.Cart.PaymentId = account.Payments[0].Id;
			account.MobileNumber = "2125550142";
			string screen = null, slot = null;
			IEnumerable<string> Commands()
			{
				foreach (var c in new[] { "tap ExpressSwitch", "tap \"View Cart\"", "tap infoButton", "tap ic_close", "tap CHECKOUT", "tap DeliveryTimeLabel" })
					yield return c;
				yield return "tap \"" + (slot = FirstOpenSlot(screen)) + "\"";
				yield return "tap \"Place order\"";
				yield return "wait 1000";
			}
			var screens = AndroidHost.Program.Run(DeviceOf(account), false, PastCallout(() => screen, Commands()), s => screen = s);
			Assert.Contains(screens, s => s.StartsWith("> tap ExpressSwitch") && s.Contains("Label \"By "));
			Assert.Contains(screens, s => s.StartsWith("> tap infoButton") && s.Contains("popup ExpressInfoOverlayPage") && s.Contains("Label \"Select items, and the fastest delivery options.\""));
			Assert.Contains("Label \"Estimated Total: $30.32\"", JobsCheckoutTests.After(screens, "tap \"View Cart\""));
			var slots = JobsCheckoutTests.After(screens, "tap DeliveryTimeLabel");
			Assert.Contains("ExpressDeliveryTimePage (forms)", slots);
			Assert.Contains("Label \"Express, ", slots);
			// The milk and the express fee.
			Assert.Contains("Label \"$40.31\"", JobsCheckoutTests.After(screens, "tap \"" + slot + "\""));
			var order = Assert.Single(account.Orders);
			Assert.True(order.Express);
			Assert.Equal(new[] { "dai_mlk_whole" }, order.Lines.Select(l => l.ProductId));
			Assert.Equal(40.31m, order.Detail.EstimatedTotal);
			Assert.Equal(new[] { "dai_egg_free" }, account.Cart.Lines.Select(l => l.ProductId));
			Assert.Contains("== OrderCompleteActivity", screens[screens.Count - 1]);
			// The toggle's "By" time is the end of the first express window open, in the shop's (the device's) time.
			var open = System.Text.RegularExpressions.Regex.Match(slots, "Label \"\\d+[ap]m - (\\d+)([ap]m)\"\n(?! +Label \"Full\")");
			Assert.Contains(screens, s => s.StartsWith("> tap ExpressSwitch") && System.Text.RegularExpressions.Regex.IsMatch(s, "Label \"By (Today|Tomorrow) " + open.Groups[1].Value + ":00 " + open.Groups[2].Value.ToUpperInvariant() + "\""));
		}

		/// <summary>Starts the app for the account and runs the commands past the express callout; the screens printed, by index (the callout's closing left out).</summary>
		IList<string> RunPastCallout(Account account, params string[] commands)
		{
			string screen = null;
			var screens = AndroidHost.Program.Run(DeviceOf(account), false, PastCallout(() => screen, commands), s => screen = s);
			return screens.Where((s, i) => !(i > 0 && s.StartsWith("> tap Ok\n") && screens[i - 1].Contains("popup ExpressCalloutNotificationOverlay"))).ToList();
		}

		/// <summary>The commands, closing the express callout first whenever the home page has shown it.</summary>
		internal static IEnumerable<string> PastCallout(Func<string> screen, params IEnumerable<string> commands)
		{
			foreach (var c in commands)
			{
				if (screen()?.Contains("popup ExpressCalloutNotificationOverlay") == true)
					yield return "tap Ok";
				yield return c;
			}
		}

		[Fact]
		public void TheCartChangesAQuantityClipsACouponTakesADonationReplacesAnItemAndEmpties()
		{
			var account = Shopper(("dai_mlk_whole", 3), ("dai_egg_free", 1));
			account.Cart.AddressId = account.Addresses[0].Id;
			// The server's cart after each command: lines, donation, clipped coupons.
			var cart = new Dictionary<string, string>();
			var screen = new Dictionary<string, string>();
			string last = null;
			AndroidHost.Program.Run(DeviceOf(account), false, PastCallout(() => last,
				"tap Cart", "tap snackbar_text", "tap IconClose", "tap TapToSaveButton", "tap CountButton", "tap PlusButton",
				"item DonationPicker 2", "tap DonationAddButton", "tap Ok", "tap ExpressSwitch", "tap \"View Cart\"", "tap ReplaceButton", "tap Button", "tap Done",
				"tap Image", "alert Confirm"), s =>
				{
					var command = s.Split('\n')[0];
					screen[command] = last = s;
					cart[command] = string.Join(" ", account.Cart.Lines.Select(l => l.ProductId + "x" + l.Quantity)) + string.Format(" ${0:0.00} ", account.Cart.Donation) + string.Join(" ", account.Cart.ClippedCoupons);
				});

			Assert.Contains("Label \"Subtotal: $17.86\"", screen["> tap Cart"]);
			// The unapplied-coupon bar opens the coupon info; the coupon clipped in the cart.
			Assert.Contains("Label \"How to Redeem BELLERIA Coupon Savings\"", screen["> tap snackbar_text"]);
			Assert.Equal("dai_mlk_wholex3 dai_egg_freex1 $0.00 cpn_10001", cart["> tap TapToSaveButton"]);
			Assert.DoesNotContain("Tap to save", screen["> tap TapToSaveButton"]);
			// One more milk; a $15 donation.
			Assert.Equal("dai_mlk_wholex4 dai_egg_freex1 $0.00 cpn_10001", cart["> tap PlusButton"]);
			Assert.Contains("CountButton Button \"4\"", screen["> tap PlusButton"]);
			Assert.Equal("dai_mlk_wholex4 dai_egg_freex1 $15.00 cpn_10001", cart["> tap DonationAddButton"]);
			Assert.Contains("Label \"Your $15 donation has been added to your order (see subtotal).\"", screen["> tap DonationAddButton"]);
			// With express on, the eggs that can't come express are replaced by others of their category.
			Assert.Contains("Label \"Large Brown Eggs\"", screen["> tap ReplaceButton"]);
			Assert.Equal("dai_mlk_wholex4 dai_egg_lrgx1 $15.00 cpn_10001", cart["> tap Done"]);
			// Remove all, confirmed.
			Assert.StartsWith(" $15.00", cart["> alert Confirm"]);
			Assert.Contains("Label \"Your shopping bag is empty.\"", screen["> alert Confirm"]);

			// Signed in with no address but the one the address locator gave: express goes by it, and only the eggs can't come.
			var located = Shopper(("dai_mlk_whole", 3), ("dai_egg_free", 1));
			located.Addresses.Clear();
			var express = AndroidHost.Program.Run(DeviceOf(located), false, PastCallout(() => last,
				"tap toolbar_address_locator", "type autocompleteAddress 23 Main St, New York, NY 10001\\n", "tap Cart", "tap ExpressSwitch"), s => last = s);
			Assert.Contains("Label \"1 item is unavailable for Express Delivery\"", express[express.Count - 1]);
		}

		[Fact]
		public void TheCartRefusesAQuantityPastTheLimitAndEmptiesOnlyOnConfirm()
		{
			var account = Shopper(("dai_mlk_whole", 99));
			var screens = RunPastCallout(account, "tap Cart", "tap CountButton", "tap PlusButton", "alert OK", "tap Image", "alert Cancel");
			Assert.Contains("dialog AlertDialog \"Sorry, you can't stock up on this! The max limit is 99 per order.\"", screens[3]);
			Assert.Contains("Label \"Valley Dairy Whole Milk\"", screens[6]);
			Assert.Equal(99, Assert.Single(account.Cart.Lines).Quantity);
		}

		[Fact]
		public void TheCartShowsTheServersTotalsRemovesALineAndTakesAPromoCode()
		{
			// With a clipped coupon, a taxed bottle of wine and a store credit.
			var account = Shopper(("dai_mlk_whole", 3), ("dai_egg_lrg", 2), ("bak_brd_sour", 2), ("bev_win_red", 1));
			account.Cart.ClippedCoupons.Add("cpn_10001");
			account.Credits.Add(new IssuedCredit { Amount = 2m, Remaining = 2m });
			var screens = RunPastCallout(account,
				"tap Cart", "tap Delete#2", "tap CHECKOUT", "tap PromoCodeLabel",
				"type promoCodeEntry BOGUS", "tap Apply", "type promoCodeEntry FRESH5", "tap Apply");

			// Lines with the prices and totals the server computed (the bread at its group-sale price).
			Assert.Contains("Label \"Hen House Large Brown Eggs\"", screens[1]);
			Assert.Contains("Label \"$11.37\"", screens[1]);
			Assert.Contains("Label \"$51.14\"", screens[1]);
			// Swiped away: the eggs leave the server's cart and the totals.
			Assert.DoesNotContain("Hen House Large Brown Eggs", screens[2]);
			Assert.DoesNotContain(account.Cart.Lines, l => l.ProductId == "dai_egg_lrg");
			Assert.Contains("Label \"$41.16\"", screens[2]);
			// A wrong code is refused with the server's message; a good one comes off the total.
			Assert.Contains("Label \"Sorry, the promo code BOGUS is not valid.\"", screens[6]);
			Assert.Equal("FRESH5", account.Cart.PromoCode);
			Assert.Contains("Label \"$39.34\"", screens[8]);
			// Each charge and saving has its row, and the rows add up to the estimated total.
			var summary = Summary(screens[8]);
			Assert.Equal(new[] { "Subtotal", "Promo code & coupons", "Delivery", "Tax", "Tip", "Donation", "Store credit", "Estimated total" }, summary.Select(r => r.Label));
			Assert.Equal(summary.Last().Amount, summary.SkipLast(1).Sum(r => r.Amount));
		}

		/// <summary>The cart summary's rows as the screen shows them (label, amount), the estimated total last.</summary>
		static List<(string Label, decimal Amount)> Summary(string screen)
		{
			var labels = screen.Substring(screen.IndexOf("Footer CartSummaryFooter")).Split('\n')
				.Select(l => System.Text.RegularExpressions.Regex.Match(l.Trim(), "^Label \"(.*)\"$")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
			var rows = new List<(string, decimal)>();
			for (var i = 0; i + 1 < labels.Count && (rows.Count == 0 || rows[rows.Count - 1].Item1 != "Estimated total"); i++)
				if (decimal.TryParse(labels[i + 1].Replace("$", ""), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var amount))
					rows.Add((labels[i++], amount));
			return rows;
		}

		[Fact]
		public void CheckoutPicksAddressTimePaymentTipAndPlacesTheOrder()
		{
			var account = Shopper(("dai_mlk_whole", 3), ("dai_egg_lrg", 2), ("bak_brd_sour", 2));
			string screen = null, slot = null;
			IEnumerable<string> Commands()
			{
				foreach (var c in new[] { "tap Cart", "tap CHECKOUT", "tap \"Place order\"", "alert OK", "tap AddressDeliveryLabel", "tap \"SAM SHOPPER\"", "tap DeliveryTimeLabel" })
					yield return c;
				slot = FirstOpenSlot(screen);
				foreach (var c in new[] { "tap \"" + slot + "\"", "tap Payment", "tap \"" + Card + "\"", "back",
					"tap \"Delivery instructions\"", "type MessageEditor Leave with the doorman", "tap SaveButton",
					"tap \"Mobile number\"", "type MobileNumberEntry 2125550199", "tap SaveButton",
					"tap Tip", "type TipEntry 5", "tap Save", "tap \"Place order\"", "wait 1000" })
					yield return c;
			}
			var screens = AndroidHost.Program.Run(DeviceOf(account), false, PastCallout(() => screen, Commands()), s => screen = s);

			// A required row left empty is refused before anything is sent.
			Assert.Contains("dialog AlertDialog \"Looks like something's missing...\" \" Payment Method Delivery Address Delivery Time Mobile Number\"", JobsCheckoutTests.After(screens, "tap \"Place order\""));
			// The card chosen is on the checkout on going back.
			Assert.Contains("Label \"" + Card + "\"", JobsCheckoutTests.After(screens, "back"));
			var review = JobsCheckoutTests.After(screens, "tap Save");
			Assert.Contains("Label \"11 MADISON AVE 4B\"", review);
			Assert.Contains("Label \"Visa Ending: 1111", review);
			Assert.Contains("Label \"Leave with the doorman\"", review);
			Assert.Contains("Label \"$42.32\"", review);
			// The order the server placed (the cart emptied), shown on the order-complete page.
			var order = Assert.Single(account.Orders);
			Assert.Equal(5m, order.Tip);
			Assert.Equal(account.Payments[0].Id, order.PaymentId);
			Assert.Equal("2125550199", account.MobileNumber);
			Assert.Empty(account.Cart.Lines);
			var done = screens[screens.Count - 1];
			Assert.Contains("== OrderCompleteActivity", done);
			Assert.Contains("Label \"Est. Order Total* $42.32\"", done);
			Assert.Contains(slot, done);
			// Changes close two hours before the window, in the shop's (the device's) time.
			var cutoff = DateTime.ParseExact(slot.Split(' ')[0], "htt", System.Globalization.CultureInfo.InvariantCulture).AddHours(-2);
			Assert.Matches("Label \"Modify Order Before:\"\n +Label \"\\w+, " + cutoff.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture) + "\"", done);
			Assert.Contains("Label \"Valley Dairy Whole Milk\"", done);
			Assert.Contains("Label \"Leave with the doorman\"", done);

			// With no card saved, the payment step opens the card form; its billing address chosen from the address book fills it.
			var cardless = Shopper(("dai_mlk_whole", 3));
			cardless.Payments.Clear();
			var form = AndroidHost.Program.Run(DeviceOf(cardless), false, PastCallout(() => screen,
				"tap Cart", "tap CHECKOUT", "tap Payment", "tap \"SELECT FROM EXISTING ADDRESSES\"", "tap \"SAM SHOPPER\""), s => screen = s).Last();
			Assert.Contains("Label \"New Card\"", form);
			Assert.Contains("CurrentEntry BorderlessEntry \"11 MADISON AVE\" hint \"Street Address\"", form);
		}

		/// <summary>The first delivery window the time page offers that is open (not full or closed), at the standard fee.</summary>
		internal static string FirstOpenSlot(string screen)
		{
			var rows = screen.Split('\n').Select(l => l.Trim()).SkipWhile(l => !l.StartsWith("ItemsListView")).ToList();
			for (var i = 0; i < rows.Count; i++)
			{
				var m = System.Text.RegularExpressions.Regex.Match(rows[i], "^Label \"(\\d+(am|pm) - \\d+(am|pm))\"$");
				if (!m.Success)
					continue;
				var notes = rows.Skip(i + 1).TakeWhile(l => !System.Text.RegularExpressions.Regex.IsMatch(l, "^Label \"\\d+(am|pm) - ")).ToList();
				if (!notes.Any(n => n.Contains("\"Full\"") || n.Contains("\"Unavailable\"") || n.Contains("+ $")) && !m.Groups[1].Value.StartsWith("7am"))
					return m.Groups[1].Value;
			}
			throw new InvalidOperationException("no open delivery window on screen:\n" + screen);
		}

		/// <summary>
		/// An account on the server with a Manhattan address and a card, and these lines (product id, quantity) in its cart.
		/// </summary>
		internal static Account Shopper(params (string id, decimal quantity)[] lines)
		{
			var state = State.Current;
			var account = state.AddAccount("shopper-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com", "secret12", "Sam", "Shopper");
			account.Addresses.Add(new Address
			{
				Id = state.NextId(), FirstName = "Sam", LastName = "Shopper", Street1 = "11 MADISON AVE", Apartment = "4B", City = "NEW YORK", State = "NY", PostalCode = "10010",
				Country = "US", Type = "RESIDENTIAL", ContactPhoneNumber = new PhoneNumber { Phone = "2125550142" },
				AvailableServiceTypes = Shop.ServiceTypes("10010", "RESIDENTIAL"), ExpressEligible = true,
			});
			var card = new Payment { Id = state.NextId(), PaymentMethodType = "CC", AccountHolder = "Sam Shopper", ExpirationMonth = 12, ExpirationYear = DateTime.UtcNow.Year + 3 };
			card.FormatCardNumber("4111111111111111", out var brand);
			card.CCType = brand;
			card.MaskedAccountNumber = "xxxxxxxxxxxx1111";
			account.Payments.Add(card);
			var catalog = Catalog();
			foreach (var (id, quantity) in lines)
			{
				var product = catalog.Product(id);
				account.Cart.Lines.Add(new CartLine { Id = state.NextId(), ProductId = id, SalesUnit = product.SalesUnits.FirstOrDefault()?.Id ?? product.ScaleUnit.ToUpperInvariant(), Quantity = quantity });
			}
			return account;
		}

		/// <summary>The shopper's card as the payment pages show it.</summary>
		internal static string Card => string.Format("Visa Ending: 1111 Exp. 12/{0:00}", (DateTime.UtcNow.Year + 3) % 100);

		internal static Catalog Catalog() => ApiServer.Catalog.Load(Path.Combine(AppContext.BaseDirectory, "catalog.json"));

		/// <summary>A device whose account store holds the shopper's sign-in, as after an earlier login.</summary>
		internal string DeviceOf(Account account)
		{
			var device = _host.NewDevice();
			File.WriteAllText(Path.Combine(device, "files", "Xamarin.Auth.Accounts.json"),
				"[{\"Service\":\"fdxkeychain\",\"Username\":null,\"Properties\":{\"fdxkeychainpub\":\"" + account.Email + "\",\"fdxkeychainpriv\":\"" + account.Password + "\"}}]");
			return device;
		}
	}
}
