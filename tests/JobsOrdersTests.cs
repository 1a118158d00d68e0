/*
 * Runs order scenarios end to end against the host's server and the app together. A Shopper
 * registers over HTTP, sets up an address, card and mobile preferences, and places orders through
 * the server's own cart, timeslot and submit requests. It then runs app commands on a new device,
 * and Screens finds each printed screen by the command that led to it. Tests check both the screen
 * text and the server's live account state through State.Current. Tests that shift
 * State.Current.ClockOffset, so an order is on its way, delivered or past cutoff, put the old
 * offset back in finally. OrdersRulesTests calls the server directly and checks refusal messages
 * by their error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ApiServer;
using BELLERIA.Data;
using Talvador.Core;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// A shopper of the shop's API stand-in, set up as another device of theirs would: an account with an
	/// address and a card, and orders placed by the server's own checkout (these jobs read orders, they
	/// don't place them).
	/// </summary>
	sealed class Shopper : IDisposable
	{
		public const string Password = "secret1";
		/// <summary>
		/// Eight hex characters of a new GUID make each shopper's address distinct, so every
		/// Register creates a new account, and Account looks that account up by this address.
		/// </summary>
		public readonly string Email = "orders" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.example";
		/// <summary>
		/// The cookie container keeps the session cookie set at registration, so every later
		/// request from this client acts as the registered account.
		/// </summary>
		readonly HttpClient _http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
		readonly string _baseUrl;

		/// <summary>
		/// Reads the server's state on each use rather than holding a copy, so changes made by the
		/// app during a run show up in the assertions.
		/// </summary>
		public Account Account => State.Current.Accounts[Email];

		/// <summary>
		/// Private: Register is the only way to get a shopper, so no test can use one whose setup
		/// is unfinished.
		/// </summary>
		Shopper(string baseUrl)
		{
			_baseUrl = baseUrl;
		}

		public static async Task<Shopper> Register(string baseUrl)
		{
			var shopper = new Shopper(baseUrl);
			// Registration comes first because it opens the session the later requests depend on.
			await shopper.Send<RegistrationResponse>(new RegistrationRequest { Email = shopper.Email, Password = Password, FirstName = "Olga", LastName = "Ordway" });
			// The saved address's id, returned in AddedAddress, is needed by the next request,
			// which makes that address the delivery address.
			var address = await shopper.Send<AddressSaveResponse>(new AddressSaveRequest { Dlvfirstname = "Olga", Dlvlastname = "Ordway", Dlvhomephone = "2125550101", Address1 = "23 Main St", City = "New York", State = "NY", Zipcode = "10001" });
			await shopper.Send<AddressSetResponse>(new AddressSetRequest { Id = address.AddedAddress.Id.Value });
			// The expiry year is three years after the current UTC year, so the card stays valid
			// whenever the tests run.
			await shopper.Send<CheckoutPaymentMethodAddAndSetResponse>(new CheckoutPaymentMethodAddRequest { PaymentMethodType = "CC", AccountNumber = "4111111111111111", CardExpMonth = "12", CardExpYear = (DateTime.UtcNow.Year + 3).ToString(), AccountHolder = "Olga Ordway", BillZipCode = "10001" });
			// The mobile number given here is the one the SMS tracking test later expects to find
			// already filled in.
			await shopper.Send<SetMobilePreferencesResponse>(new SetMobilePreferencesRequest { MobileNumber = "2125550102", OrderNotices = "Y", OrderExceptions = "Y", Offers = "N" });
			return shopper;
		}

		/// <summary>Puts the products in the cart, reserves the first open standard window and places the order.</summary>
		public async Task<long> PlaceOrder(params (string ProductId, decimal Quantity)[] lines)
		{
			// Each line is a separate cart request; Send fails the test as soon as any add is
			// refused.
			foreach (var (id, quantity) in lines)
				await Send<CartAddResponse>(new CartAddRequest { ProductConfiguration = new ProductConfiguration { Product = new ProductConfiguration.ProductId { Id = id }, Quantity = quantity } });
			var slots = await Send<AccountTimeslotsResponse>(new AccountTimeslotsRequest { Endpoint = "/u/account/timeslots/timezone/" });
			// Early-morning windows are skipped as well as full or unavailable ones; First throws
			// if no window qualifies, which ends the test before checkout.
			var slot = slots.DeliveryTimeslots.TimeSlots.First(s => !s.Full && !s.Unavailable && !s.IsEarlyAM);
			await Send<AccountTimeslotsReserveResponse>(new AccountTimeslotsReserveRequest { DeliveryTimeslotId = slot.Id });
			// OrderNumber is nullable, so .Value throws if a successful submit returns no number.
			return (await Send<SubmitOrderResponse>(new SubmitOrderRequest())).OrderNumber.Value;
		}

		async Task<T> Send<T>(BaseRequest request) where T : FdResponse
		{
			// Any error fails the test with the request's type name and the joined messages, for
			// example "CartAddRequest: first; second".
			var response = await Try<T>(request);
			Assert.False(response.Errors.Count > 0, request.GetType().Name + ": " + string.Join("; ", response.Errors.Values));
			return response;
		}

		/// <summary>The server's answer to this shopper's request, errors and all.</summary>
		public async Task<T> Try<T>(BaseRequest request) where T : FdResponse
		{
			// Endpoints that carry a {username} placeholder get this shopper's email in its place.
			var endpoint = _baseUrl + request.Endpoint.Replace("{username}", Email);
			// The whole request travels as JSON in a single form field named "data".
			var form = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("data", JsonHelper.Serialize(request)) });
			// The HTTP status is not checked: the body is always read as T, and refusals arrive in
			// T's Errors.
			return JsonHelper.Deserialize<T>(await (await _http.PostAsync(endpoint, form)).Content.ReadAsStringAsync());
		}

		public void Dispose() => _http.Dispose();

		/// <summary>The host's commands that log this shopper in from the main screen (the Me tab asks first).</summary>
		public string[] LogIn() => new[] { "tap Me", "type EmailEntry " + Email, "type PasswordEntry " + Password, "tap SignInButton" };

		/// <summary>
		/// Starts the app on a new device, logs this shopper in from the Me tab (which asks first), then runs the
		/// commands, closing the express callout whenever the home page has shown it; the screens printed, by command.
		/// </summary>
		public Screens Run(AppHostFixture host, params string[] commands)
		{
			// The callback stores the latest printed screen here, and PastCallout reads it through
			// the closure to decide whether the express callout must be closed before the next
			// command.
			string screen = null;
			// The login commands run before the test's own commands. Each run uses a new device,
			// so only server state carries over from one run to the next.
			return new Screens(AppHostFixture.Run(host.NewDevice(), s => screen = s, JobsCartTests.PastCallout(() => screen, LogIn().Concat(commands))));
		}
	}

	/// <summary>The screens of a run, found by the command that led to each.</summary>
	sealed class Screens
	{
		/// <summary>
		/// Holds the screens in the order they were printed, each starting with "&gt; command" and
		/// a newline. After takes the last match, so a repeated command yields its latest screen,
		/// and it throws when no screen matches.
		/// </summary>
		readonly IList<string> _screens;

		public Screens(IList<string> screens)
		{
			_screens = screens;
		}

		/// <summary>The screen after the last run of this command.</summary>
		public string After(string command) => _screens.Last(s => s.StartsWith("> " + command + "\n"));
	}

	/// <summary>
	/// The order jobs: the shopper's orders, lists, tracking, reservations, DeliveryPass and credits,
	/// reached from the Me tab or the home page, on orders the server's checkout placed.
	/// </summary>
	public class JobsOrdersTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public JobsOrdersTests(AppHostFixture host)
		{
			_host = host;
		}

		/// <summary>
		/// Three lines of product id and quantity. For these quantities the history and receipt
		/// tests expect a $43.79 total, with the strawberries line at $15.96, which is 4 × $3.99.
		/// </summary>
		static readonly (string, decimal)[] Groceries = { ("fru_ber_straw", 4), ("dai_mlk_whole", 3), ("veg_grn_spin", 3) };

		/// <summary>
		/// Cuts the screen at the marker so that labels printed above the page are not checked. If
		/// the marker is missing, IndexOf gives -1 and Substring throws, which fails the test.
		/// </summary>
		static string Below(string screen, string marker) => screen.Substring(screen.IndexOf(marker, StringComparison.Ordinal));

		[Fact]
		public async Task TopItemsAndPastPurchasesByDepartmentComeFromTheOrdersPlaced()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			await shopper.PlaceOrder(Groceries);

			var screens = shopper.Run(_host, "tap Your Top Items", "tap Fruit");

			var top = screens.After("tap Your Top Items");
			Assert.Contains("MyItemsPage (forms)", top);
			foreach (var shown in new[] { "Button \"Dairy & Eggs\"", "Button \"Fruit\"", "Button \"Vegetables\"", "Label \"Strawberries\"", "Label \"Whole Milk\"", "Label \"Baby Spinach\"" })
				Assert.Contains(shown, top);
			// Apples were never ordered, so they must not appear among the top items.
			Assert.DoesNotContain("Label \"Gala Apples\"", top);
			// Only the department page's part of the screen is checked, so the milk label printed
			// higher up for the top-items page does not count.
			var fruit = Below(screens.After("tap Fruit"), "MyItemsForDepartmentPage (forms)");
			Assert.Contains("Label \"Strawberries\"", fruit);
			Assert.DoesNotContain("Label \"Whole Milk\"", fruit);
		}

		[Fact]
		public async Task AShoppingListShowsItsProductsAndAddsOneToTheCart()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);

			var screens = shopper.Run(_host, "tap Shopping Lists", "tap Weekly Basics", "tap Button#2");

			var lists = screens.After("tap Shopping Lists");
			Assert.Contains("MyListPage (forms)", lists);
			Assert.Contains("Label \"Sunday Dinner\"", lists);
			var products = screens.After("tap Weekly Basics");
			Assert.Contains("MyListProductsPage (forms)", products);
			Assert.Contains("TextView \"Weekly Basics\"", products);
			// The list as the server holds it: the page must show one product card for each of its
			// items.
			var list = shopper.Account.Lists(State.Current, null).First(l => l.Name == "Weekly Basics");
			Assert.Equal(list.Items.Count, System.Text.RegularExpressions.Regex.Matches(products, "ProductCell ProductCardColumnControl").Count);
			Assert.Contains("Label \"Large Brown Eggs\"", products);
			// A list's product goes to the cart from its card.
			Assert.Contains("toast \"Added to cart\"", screens.After("tap Button#2"));
			// The cart holds only the eggs, so the tap added exactly one product and nothing else.
			Assert.Equal(new[] { "dai_egg_lrg" }, shopper.Account.Cart.Lines.Select(l => l.ProductId));
		}

		[Fact]
		public async Task OrderHistoryOpensTheOrdersReceipt()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var id = await shopper.PlaceOrder(Groceries);

			var screens = shopper.Run(_host, "tap Order History", "tap Submitted");

			var history = screens.After("tap Order History");
			Assert.Contains("OrderHistoryPage (forms)", history);
			// The Groceries order's total, shown on the history list before the receipt opens.
			Assert.Contains("Label \"$43.79\"", history);
			var receipt = screens.After("tap Submitted");
			Assert.Contains("== ReceiptActivity", receipt);
			// The receipt shows the order number, the address in upper case, the card by its last
			// four digits and the strawberries line total.
			foreach (var shown in new[] { "Label \"" + id + "\"", "Label \"Submitted\"", "Label \"23 MAIN ST\"", "Label \"Ending: 1111", "Label \"Berry Farm Strawberries\"", "Label \"$15.96\"", "Label \"$43.79\"" })
				Assert.Contains(shown, receipt);
		}

		[Fact]
		public async Task AnOrderIsModifiedThenSavedOrLeftAndCanceled()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var id = await shopper.PlaceOrder(Groceries);
			// The new account has exactly one order; order is the live object, so its ModifyCount
			// and Canceled flags reflect the later runs.
			var order = shopper.Account.Orders.Single();

			// Modify, then leave the change: the modify bar's cancel.
			var left = shopper.Run(_host, "tap Order History", "tap Modify", "tap Ok", "tap Ok", "tap cancelView", "alert Exit modify");

			// The modify bar shows only while an order is modified.
			Assert.DoesNotContain("cancelView", left.After("tap SignInButton"));
			// The modify bar shows the order's day as a short weekday name followed by a comma and
			// space, then the window text, both taken from the order's slot.
			var modifying = left.After("tap Modify");
			Assert.Contains("orderDateView TextView \"" + TimeslotRoutes.Wall(order.Slot.Start).ToString("ddd, ") + TimeslotRoutes.Range(order.Slot) + "\"", modifying);
			Assert.Contains("CartPage (forms)", modifying);
			Assert.Contains("Label \"Berry Farm Strawberries\"", modifying);
			Assert.Contains("dialog AlertDialog \"Are you sure?\"", left.After("tap cancelView"));
			Assert.Contains("OrderHistoryPage (forms)", left.After("alert Exit modify"));
			// Leaving the modification clears the order being modified and empties the cart of the
			// order's items.
			Assert.Null(shopper.Account.ModifyingOrderId);
			Assert.Empty(shopper.Account.Cart.Lines);

			// Modify, then save through checkout.
			var saved = shopper.Run(_host, "tap Order History", "tap Modify", "tap Ok", "tap Ok", "tap saveView", "tap SaveChangesButton", "back");

			// Save opens checkout, where the place-order button reads "Save changes".
			Assert.Contains("Button \"Save changes\"", saved.After("tap saveView"));
			Assert.Contains("Label \"Changes Saved\"", saved.After("tap SaveChangesButton"));
			// After going back from the saved order, the modify bar's date view is gone.
			Assert.DoesNotContain("orderDateView", saved.After("back"));
			// The count is 1 because only the saved modification counts; the one left earlier does
			// not.
			Assert.Equal(1, order.ModifyCount);
			Assert.Null(shopper.Account.ModifyingOrderId);

			// Cancel the order.
			var canceled = shopper.Run(_host, "tap Order History", "tap CancelButton", "alert Cancel Order");

			Assert.Contains("dialog AlertDialog \"You're canceling?\"", canceled.After("tap CancelButton"));
			Assert.Contains("dialog AlertDialog \"Your order has been canceled. Sad face.\"", canceled.After("alert Cancel Order"));
			Assert.Contains("Label \"Canceled\"", canceled.After("alert Cancel Order"));
			// The live order object is now marked canceled on the server.
			Assert.True(order.Canceled);
		}

		[Fact]
		public async Task AnOrderOnItsWayIsTrackedAndAnUnknownOneIsNotFound()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var id = await shopper.PlaceOrder(Groceries);
			var order = shopper.Account.Orders.Single();
			// While it is only confirmed, its tracking offers SMS updates: the number given is saved.
			var sms = shopper.Run(_host, "tap Home", "tap TrackHeaderButton", "tap SMS Updates", "type edit_mobile_number 2125550177", "tap Continue");
			// The field is filled in with the number saved at registration before the new one is
			// typed.
			Assert.Contains("edit_mobile_number EditText \"2125550102\"", sms.After("tap SMS Updates"));
			// The number typed in the SMS form replaces the account's mobile number on the server.
			Assert.Equal("2125550177", shopper.Account.MobileNumber);
			// The offset is kept so the finally block can restore it.
			var clock = State.Current.ClockOffset;
			// Moves the server's now to five minutes after the window opens, which puts the order
			// on its way. For example, with the window starting 2 hours from now, the offset is 2
			// hours 5 minutes.
			State.Current.ClockOffset = order.Slot.Start.ToUniversalTime() - DateTime.UtcNow + TimeSpan.FromMinutes(5);
			try
			{
				// After the tracked order, the commands go back twice and ask to track order 999,
				// which this account does not have.
				var screens = shopper.Run(_host, "tap Order History", "tap TrackButton", "back", "back", "tap Track Order Steps", "type OrderNumber 999", "tap Track Order");

				var tracking = screens.After("tap TrackButton");
				Assert.Contains("== WismoActivity", tracking);
				Assert.Contains("CustomLabel \"#" + id + "\"", tracking);
				Assert.Contains("CustomLabel \"On its way\"", tracking);
				Assert.Contains("Label \"Your order is on its way\"", tracking);
				var notFound = screens.After("tap Track Order");
				Assert.Contains("NavigationPage (forms)", notFound);
				Assert.Contains("Button \"My Orders\"", notFound);
				// For an unknown order number no tracking page opens; a page offering the
				// shopper's orders appears instead.
				Assert.DoesNotContain("WismoPage", notFound);
			}
			finally
			{
				State.Current.ClockOffset = clock;
			}
		}

		[Fact]
		public async Task APastOrdersItemsGoBackIntoTheCart()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			await shopper.PlaceOrder(Groceries);

			// The order is canceled and the notice dismissed before shopping from it.
			var screens = shopper.Run(_host, "tap Order History", "tap CancelButton", "alert Cancel Order", "alert OK", "tap ShopButton", "tap ADD ALL TO CART");

			var page = screens.After("tap ShopButton");
			Assert.Contains("ShopFromOrderPage (forms)", page);
			Assert.Contains("Label \"Green Acre Baby Spinach\"", page);
			Assert.Contains("dialog AlertDialog \"Items have been added to cart successfully!\"", screens.After("tap ADD ALL TO CART"));
			// Each at its least quantity, as the page says, not the past order's.
			Assert.Equal(new[] { "dai_mlk_whole", "fru_ber_straw", "veg_grn_spin" }, shopper.Account.Cart.Lines.Select(l => l.ProductId).OrderBy(p => p));
			// The past order had quantities 3 and 4, but each product comes back at quantity 1.
			Assert.All(shopper.Account.Cart.Lines, l => Assert.Equal(1, l.Quantity));
		}

		[Fact]
		public async Task ATimeslotIsReservedAndShownWithTheUpcomingDeliveries()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var id = await shopper.PlaceOrder(Groceries);
			// The first window open, as the delivery time page shows it on a device in the shop's time zone ("1pm - 3pm").
			var slot = (await shopper.Try<AccountTimeslotsResponse>(new AccountTimeslotsRequest { Endpoint = "/u/account/timeslots/timezone/" })).DeliveryTimeslots.TimeSlots.First(t => !t.Full && !t.Unavailable);
			// The window text serves both as the tap target on the delivery time page and as the
			// label expected on the upcoming deliveries page.
			var window = TimeslotRoutes.Range(slot);

			var screens = shopper.Run(_host, "tap Home", "tap Ok", "tap toolbar_address_locator", "tap view_timeslots_button", "tap " + window, "tap OK", "tap Ok", "tap SingleHeaderButton");

			Assert.Contains("DeliveryTimePage (forms)", screens.After("tap view_timeslots_button"));
			var confirmed = screens.After("tap " + window);
			Assert.Contains("ReservationConfirmationPage (forms)", confirmed);
			Assert.Contains("Label \"Reservation Confirmed\"", confirmed);
			// The tapped window is now the account's reservation.
			Assert.Equal(slot.Id, shopper.Account.ReservedTimeslotId);
			var upcoming = screens.After("tap SingleHeaderButton");
			Assert.Contains("== PendingOrdersActivity", upcoming);
			Assert.Contains("Label \"Order#: " + id + "\"", upcoming);
			Assert.Contains("orderStatusLabel Label \"YOUR WEEKLY RESERVATION\"", upcoming);
			// The upcoming deliveries page shows the same window text in upper case.
			Assert.Contains("orderTimeslot Label \"" + TimeslotRoutes.Range(slot).ToUpperInvariant() + "\"", upcoming);
		}

		[Fact]
		public async Task APlanIsBoughtAndAFreeTrialStartedWithAutoRenewOff()
		{
			// A shopper who had the free trial before sees the plans (the cart's "Get free delivery" opens them too),
			// buys one and turns its auto-renew off.
			using var buyer = await Shopper.Register(_host.BaseUrl);
			// Marking the trial as used on the server makes the plans page open instead of the
			// free-trial page that a new shopper gets below.
			buyer.Account.Pass.FreeTrialUsed = true;
			// The cart needs an item so that the cart page shows the free-delivery link.
			await buyer.Try<CartAddResponse>(new CartAddRequest { ProductConfiguration = new ProductConfiguration { Product = new ProductConfiguration.ProductId { Id = "dai_mlk_whole" }, Quantity = 2 } });

			var bought = buyer.Run(_host, "tap Cart", "tap GetFreeDeliveryLink", "back", "tap Me", "tap Delivery Pass", "tap Sign Up", "tap PurchasePlanButton",
				"tap DeliveryPass Settings", "tap AutoRenewalSwitch", "back", "tap DeliveryPass Settings");

			Assert.Contains("DeliveryPassPlansPage (forms)", bought.After("tap GetFreeDeliveryLink"));
			var plans = bought.After("tap Delivery Pass");
			Assert.Contains("DeliveryPassPlansPage (forms)", plans);
			Assert.Contains("Label \"6-Month Midweek DeliveryPass\"", plans);
			Assert.Contains("Label \"$12.99\"", bought.After("tap Sign Up"));
			Assert.Contains("Label \"Success!\"", bought.After("tap PurchasePlanButton"));
			var settings = bought.After("tap DeliveryPass Settings");
			Assert.Contains("DeliveryPassSettingsPage (forms)", settings);
			Assert.Contains("Label \"Monthly DeliveryPass Membership\"", settings);
			// Right after the tap, the switch reads off.
			Assert.Contains("AutoRenewalSwitch ExpressToggle off", bought.After("tap AutoRenewalSwitch"));
			// settings is the screen from the second opening, after the toggle, so the switch
			// stays off when the page is reopened.
			Assert.Contains("AutoRenewalSwitch ExpressToggle off", settings);
			Assert.False(buyer.Account.Pass.AutoRenew);
			Assert.Equal("MKT0074001", buyer.Account.Pass.PlanId);
			// Buying the plan created exactly one pass order for the account.
			Assert.Single(buyer.Account.PassOrders);
			// Opening the settings sets no auto-renew: only the shopper's tap does (the started app's tracker).
			var renewals = ((EvdeRioApplication)Android.App.Application.Context).DefaultGATracker.Hits
				.Where(h => h.TryGetValue("&ec", out var c) && c == "DeliveryPass Settings").Select(h => h["&ea"]);
			// Across two openings of the settings and one tap, only one auto-renewal action was
			// recorded.
			Assert.Equal(new[] { "Disable Auto-Renewal" }, renewals.Where(a => a.EndsWith("Auto-Renewal")));

			// A new shopper starts the free trial and turns auto-renew off.
			using var trial = await Shopper.Register(_host.BaseUrl);

			var started = trial.Run(_host, "tap Delivery Pass", "tap Start free trial", "tap DeliveryPass® Settings", "tap AutoRenewalSwitch");

			Assert.Contains("DeliveryPassFreeTrial (forms)", started.After("tap Delivery Pass"));
			Assert.Contains("DeliveryPassFreeTrialSuccess (forms)", started.After("tap Start free trial"));
			// A free trial starts with auto-renew on; the tap below turns it off.
			Assert.Contains("AutoRenewalSwitch ExpressToggle on", started.After("tap DeliveryPass® Settings"));
			Assert.Contains("AutoRenewalSwitch ExpressToggle off", started.After("tap AutoRenewalSwitch"));
			Assert.True(trial.Account.Pass.OnFreeTrial);
			Assert.False(trial.Account.Pass.AutoRenew);

			// From the cart (the free trial had): the plan joins the order, begins when it is placed and frees its delivery.
			using var member = await Shopper.Register(_host.BaseUrl);
			member.Account.Pass.FreeTrialUsed = true;
			// Ten bottles of milk at $3.79 each make the $37.90 cart total checked below.
			await member.Try<CartAddResponse>(new CartAddRequest { ProductConfiguration = new ProductConfiguration { Product = new ProductConfiguration.ProductId { Id = "dai_mlk_whole" }, Quantity = 10 } });

			// This run goes through the checkout helper rather than Shopper.Run, so the express
			// callout is not closed for it; the final wait lets the order-complete screen print.
			var placed = JobsCheckoutTests.Run(_host.NewDevice(), member.LogIn().Concat(new[] { "tap Cart", "tap GetFreeDeliveryLink", "tap Sign Up", "tap Okay", "tap CHECKOUT",
				"tap DeliveryTimeLabel", "tap \"Place order\"", "wait 1000" }).ToArray());

			Assert.Contains("DeliveryPassPlansPage (forms)", JobsCheckoutTests.After(placed, "tap GetFreeDeliveryLink"));
			Assert.Contains("Label \"Place your order to begin your membership!\"", JobsCheckoutTests.After(placed, "tap Sign Up"));
			Assert.Contains("CartPage (forms)", JobsCheckoutTests.After(placed, "tap Okay"));
			Assert.Contains("== OrderCompleteActivity", placed.Last());
			var order = member.Account.Orders.Single();
			Assert.Equal(new[] { "dai_mlk_whole" }, order.Lines.Select(l => l.ProductId));
			// The plan's price joins the order: $37.90 + $12.99 = $50.89 estimated.
			Assert.Equal(37.90m + 12.99m, order.Detail.EstimatedTotal);
			Assert.Equal("MKT0074001", member.Account.Pass.PlanId);
			// The pass is tied to the order that was placed.
			Assert.Equal(order.Id, member.Account.Pass.OrderId);
			// The pass runs past the host's current time.
			Assert.True(member.Account.Pass.ExpDate > _host.State.Now);
			var pass = await member.Try<DeliveryPassInfoResponse>(new DeliveryPassInfoRequest());
			// The server counts one order under the pass and $5.99 saved on its delivery.
			Assert.Equal((1, 5.99), (pass.NumberOfOrders, pass.DPSavings));
		}

		[Fact]
		public async Task AnIssueWithADeliveredOrderIsReportedForAStoreCredit()
		{
			// Two loaves under the group sale: $4.99 each paid, not the catalog's $5.99.
			using var shopper = await Shopper.Register(_host.BaseUrl);
			// Two sourdough loaves are put in front of the Groceries lines, so the order has four
			// products.
			var id = await shopper.PlaceOrder(Groceries.Prepend(("bak_brd_sour", 2m)).ToArray());
			var order = shopper.Account.Orders.Single();
			var clock = State.Current.ClockOffset;
			// Moves the server's now to one hour after the window ends, so the order counts as
			// delivered and can be reported.
			State.Current.ClockOffset = order.Slot.End.ToUniversalTime() - DateTime.UtcNow + TimeSpan.FromHours(1);
			try
			{
				// The order as the order picker shows it: its window in the device's time.
				var reportable = (await shopper.Try<SelfCreditGetOrderHistoryResponse>(new SelfCreditGetOrderHistoryRequest())).Orders.Single();
				// The order is chosen in the picker by its window text exactly as the server
				// returns it. The plus button is tapped once, so one loaf is reported.
				var screens = shopper.Run(_host, "tap Order History", "tap TrackButton", "tap Request a Product Credit", "tap Choose", "tap " + reportable.TimeslotString, "tap ContinueButton",
					"tap Choose", "tap Damaged", "tap ic_plus_cr", "tap Review Request", "tap Submit Request");

				Assert.Contains("CreditRequestIssueReportPage (forms)", screens.After("tap ContinueButton"));
				var review = Below(screens.After("tap Review Request"), "CreditRequestReviewPage (forms)");
				Assert.Contains("Label \"Issue: Damaged\"", review);
				// The total label must be followed directly by $4.99: one damaged loaf at the sale
				// price actually paid.
				Assert.Contains("Label \"TOTAL STORE CREDIT:\"\n      Label \"$4.99\"", review);
				Assert.Contains("Label \"Credit Request Submitted\"", screens.After("tap Submit Request"));
				// Exactly one credit exists on the server, tied to this order and worth $4.99.
				var credit = Assert.Single(shopper.Account.Credits);
				Assert.Equal(id, credit.OrderId);
				Assert.Equal(4.99m, credit.Amount);

				// A new run on a new device shows the credit from the server's state.
				var credits = shopper.Run(_host, "tap Store Credits").After("tap Store Credits");

				Assert.Contains("CreditRequestAccountPage (forms)", credits);
				Assert.Contains("Label \"$4.99\"", credits);
			}
			finally
			{
				State.Current.ClockOffset = clock;
			}
		}

		[Fact]
		public async Task AMessageFromADeliveredOrdersTrackingIsSentWithThePhonesExtension()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			await shopper.PlaceOrder(Groceries);
			var order = shopper.Account.Orders.Single();
			var clock = State.Current.ClockOffset;
			// One hour after the window ends the order counts as delivered, which is when its
			// tracking shows Contact Us.
			State.Current.ClockOffset = order.Slot.End.ToUniversalTime() - DateTime.UtcNow + TimeSpan.FromHours(1);
			try
			{
				// The spinner takes the item at index 1, the second subject.
				var screens = shopper.Run(_host, "tap Order History", "tap TrackButton", "tap Contact Us", "tap constraint_contact_us",
					"type phoneEditText 2125550101", "type extEditText 42", "item subjectSpinner 1", "type helpMessageEditText Where are my berries?", "tap sendMessageButton");

				Assert.Contains("TextView \"Message sent\"", screens.After("tap sendMessageButton"));
				var sent = Assert.Single(shopper.Account.Messages);
				// The phone number is sent formatted, with the extension appended after a space.
				Assert.Equal(("Where are my berries?", "(212) 555-0101 42"), (sent.Message, sent.Phone));
			}
			finally
			{
				State.Current.ClockOffset = clock;
			}
		}
	}

	/// <summary>The server's refusals these jobs show, with its messages.</summary>
	public class OrdersRulesTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public OrdersRulesTests(AppHostFixture host)
		{
			_host = host;
		}

		[Fact]
		public async Task ASecondFreeTrialIsRefusedWithTheCodeThePageShowsAsAlreadySignedUp()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			// The first trial request must succeed so that the second one is the only refusal
			// checked.
			Assert.False((await shopper.Try<SetDeliveryPassFreeTrialResponse>(new SetDeliveryPassFreeTrialRequest())).HasErrors);

			var again = await shopper.Try<SetDeliveryPassFreeTrialResponse>(new SetDeliveryPassFreeTrialRequest());

			// The message is looked up under its error code, which the page uses to show the
			// shopper as already signed up.
			Assert.Equal("You have already used your DeliveryPass free trial.", again.Errors["DPFREETRIAL_OPTIN_FAILED"]);
		}

		[Fact]
		public async Task AnOrderPastItsCutoffCanNeitherBeCanceledNorModified()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var id = await shopper.PlaceOrder(("fru_ber_straw", 10));
			var order = shopper.Account.Orders.Single();
			var clock = State.Current.ClockOffset;
			// Moves the server's now one minute past the window's cutoff.
			State.Current.ClockOffset = order.Slot.CutoffDate.ToUniversalTime() - DateTime.UtcNow + TimeSpan.FromMinutes(1);
			try
			{
				var cancel = await shopper.Try<OrderCancelResponse>(new OrderCancelRequest { OrderId = id });
				var modify = await shopper.Try<OrderModifyResponse>(new OrderModifyRequest { OrderId = id });

				Assert.Equal("It's too late to cancel this order: it is processing.", cancel.Errors["ERR_ORDER_NOT_CANCELABLE"]);
				Assert.Equal("It's too late to change this order: it is processing.", modify.Errors["ERR_ORDER_NOT_MODIFIABLE"]);
				// The refused cancel leaves the order standing.
				Assert.False(order.Canceled);
			}
			finally
			{
				State.Current.ClockOffset = clock;
			}
		}

		[Fact]
		public async Task AnOrderNotYetDeliveredCannotBeReportedForACredit()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var id = await shopper.PlaceOrder(("fru_ber_straw", 10));
			// The order's only line, whose id goes into the credit request.
			var line = shopper.Account.Orders.Single().Lines.Single();

			// The clock is not moved, so the order's window has not passed and the order is not
			// delivered.
			var refused = await shopper.Try<SelfCreditIssueCreditResponse>(new SelfCreditIssueCreditRequest(id, new List<SelfCreditOrderLineParam> { new SelfCreditOrderLineParam { OrderLineId = line.Id, ComplaintId = 2, Quantity = 1 } }, null));

			// The refusal comes under ERR_ORDER_NOT_FOUND even though the order exists.
			Assert.Equal("This order can't be reported: only orders delivered in the last 7 days can.", refused.Errors["ERR_ORDER_NOT_FOUND"]);
			Assert.Empty(shopper.Account.Credits);
		}
	}
}
