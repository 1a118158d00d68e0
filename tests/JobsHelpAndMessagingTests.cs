using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidDevice;
using ApiServer;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The jobs of help (help, contact us, live chat), messaging (analytics, push and in-app messages, referral), deep
	/// links and UI-test set-up, run through the host from the start. The outside SDKs (004 chat, 008
	/// messages, 003 referral) don't run here: what the app asks of them is read from the device's record of its
	/// Java calls, and what they hand the app is delivered by the host (sdk, broadcast, link).
	/// </summary>
	public class JobsHelpAndMessagingTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public JobsHelpAndMessagingTests(AppHostFixture host)
		{
			_host = host;
		}

		// A shopper (account, address, card) whose address express doesn't reach: no express callout over the screens.
		async Task<Shopper> NewShopper()
		{
			var shopper = await Shopper.Register(_host.BaseUrl);
			foreach (var a in shopper.Account.Addresses)
				a.PostalCode = "10451";
			return shopper;
		}

		static string[] With(string[] first, params string[] then) => first.Concat(then).ToArray();

		// The calls the app made into Java with this method name, as they were recorded.
		static List<Android.Runtime.JavaCall> Calls(string name) => Device.JavaCalls.Where(c => c.Name == name).ToList();

		// The constructor call that made this Java object (its arguments: what the app put in it).
		static Android.Runtime.JavaCall MadeWith(object peer) => Device.JavaCalls.Single(c => c.Name == "<init>" && ReferenceEquals(c.Target, peer));

		[Fact]
		public async Task HelpTopicsShowTheServersTextsAndAMemberSeesChefsTableBenefits()
		{
			using var shopper = await NewShopper();
			shopper.Account.ChefTable = true;
			var texts = Catalog.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "catalog.json")).Help.Texts;

			var screens = AppHostFixture.Run(_host.NewDevice(), With(shopper.LogIn(), "tap toolbar_help", "tap Frequently Asked Questions", "tap Delivery", "back", "back",
				"tap Freshness Guarantee", "back", "tap Legal", "tap Privacy Policy", "back", "back", "tap Food Safety", "tap Food Safety#2", "back", "back",
				"tap About App", "back", "tap Chef's Table Benefits"));

			var help = screens[5];
			Assert.Contains("== HelpActivity", help);
			Assert.Contains("Label \"Chef's Table Benefits\"", help);
			Assert.Contains("Label \"When can I get a delivery?\"", screens[7]);
			Assert.Contains("detailWebView WebViewFitContent \"" + texts["freshnessGuarantee"] + "\"", screens[10]);
			Assert.Contains("Label \"Security\"", screens[12]);
			Assert.Contains("detailWebView WebViewFitContent \"" + texts["privacyPolicy"] + "\"", screens[13]);
			Assert.DoesNotContain("detailWebView", screens[15]);
			Assert.Contains("detailWebView WebViewFitContent \"" + texts["foodSafety"] + "\"", screens[17]);
			Assert.Contains("TextCell \"App Version\" \"1.0(1)\"", screens[20]);
			Assert.Contains("TextCell \"Android Version\" \"13\"", screens[20]);
			Assert.Contains("ChefTableBenefitsPage (forms)", screens[22]);
			Assert.Contains("Product Guarantee", screens[22]);
		}

		[Fact]
		public async Task AMessageSentFromContactUsReachesTheShopWithItsSubjectAndOrder()
		{
			using var shopper = await NewShopper();
			var orderId = await shopper.PlaceOrder(("fru_apl_gala", 40));

			var screens = AppHostFixture.Run(_host.NewDevice(), With(shopper.LogIn(), "tap toolbar_help", "tap Contact Us", "tap Send a Message",
				"type Entry#2 2125550101", "item subjectPicker 2", "item orderPicker 1", "type Editor Where are my apples?", "tap Send"));

			var form = screens[7];
			Assert.Contains("== SendMessageActivity", form);
			Assert.Contains("Entry \"Olga Ordway\"", form);
			Assert.Contains("subjectPicker BorderlessPicker \"Select a Subject\" 7 items", form);
			Assert.Contains("orderPicker BorderlessPicker \"Select an Order (Optional)\" 2 items", form);
			Assert.Contains("orderPicker BorderlessPicker \"#" + orderId, screens[10]);
			Assert.Contains("SendUsMessageSuccessPage (forms)", screens[12]);
			Assert.Contains("Label \"Message Sent!\"", screens[12]);
			var sent = Assert.Single(shopper.Account.Messages);
			Assert.Equal(("Delivery", orderId.ToString(), "Where are my apples?", shopper.Email), (sent.Subject, sent.OrderId, sent.Message, sent.Email));
		}

		[Fact]
		public void AGuestsMessageWithABadEmailOrNoTextIsRefusedByTheForm()
		{
			var before = State.Current.Messages.Count;
			var screens = AppHostFixture.Run(_host.NewDevice(), "tap toolbar_help", "tap Contact Us", "tap Send a Message",
				"type Entry Ann Lee", "type Entry ann.example", "type Entry 2125550101", "item subjectPicker 1", "tap Send",
				"type ann.example ann@test.example", "tap Send", "type Editor Hello", "tap Send");

			// The form's own checks: a bad e-mail and an empty message, nothing sent.
			Assert.Contains("Entry \"ann.example\"\n    Label \"Incomplete e-mail address\"", screens[8]);
			Assert.Contains("Editor \"\"\n    Label \"Required\"", screens[8]);
			Assert.DoesNotContain("Incomplete e-mail address", screens[10]);
			Assert.Contains("Editor \"\"\n    Label \"Required\"", screens[10]);
			Assert.Contains("SendUsMessageSuccessPage (forms)", screens[12]);
			var sent = State.Current.Messages.Skip(before).Single();
			Assert.Equal(("A problem with my order", "ann@test.example", "Hello"), (sent.Subject, sent.Email, sent.Message));
		}

		[Fact]
		public async Task LiveChatOpensPreFillsTheSdksFormAndLeavesTheChatIconWhileTheSessionRuns()
		{
			using var shopper = await NewShopper();
			var screens = AppHostFixture.Run(_host.NewDevice(), With(shopper.LogIn(), "tap toolbar_help", "tap Contact Us", "tap Open Chat",
				"sdk chatSessionStarted", "sdk onFormShow", "tap closeButton"));

			Assert.Contains("== BoldChatActivity", screens[7]);
			Assert.Contains("closeButton ImageView", screens[7]);
			// The session was built on the chat view and started with the screen as its listener.
			Assert.Contains(Calls("start"), c => c.Target is Com.Boldchat.Sdk.BoldChatSession);
			Assert.Contains(Calls("setListener"), c => c.Args[0] is BoldChatActivity);
			// The SDK's form got the shopper's name and e-mail.
			var values = Calls("setValue").Where(c => c.Target is Com.Boldchat.Visitor.Api.FormField).Select(c => c.Args[0]).ToList();
			Assert.Equal(new object[] { "Olga Ordway", shopper.Email }, values);
			Assert.Contains("== HelpActivity", screens[10]);
			Assert.Contains("LiveChatButton ImageButton", screens[10]);
		}

		[Fact]
		public async Task ALoginProductViewAndOrderReachTheAnalyticsServicesWithTheShoppersValues()
		{
			using var shopper = await NewShopper();
			shopper.Account.Cart.Lines.Add(new CartLine { Id = State.Current.NextId(), ProductId = "mea_fsh_salm", SalesUnit = "LB", Quantity = 3 });
			string screen = null;
			IEnumerable<string> Commands()
			{
				foreach (var c in With(shopper.LogIn(), "tap Home", "tap \"Gala Apples\"", "back", "tap Button#6", "tap Cart", "tap CHECKOUT",
					"tap PromoCodeLabel", "type promoCodeEntry BOGUS", "tap Apply", "tap DeliveryTimeLabel"))
					yield return c;
				foreach (var c in new[] { "tap \"" + JobsCartTests.FirstOpenSlot(screen) + "\"", "tap \"Place order\"" })
					yield return c;
			}
			var screens = AndroidHost.Program.Run(_host.NewDevice(), false, Commands(), s => screen = s);

			// The started app's tracker (made with the app).
			var tracker = ((EvdeRioApplication)Android.App.Application.Context).DefaultGATracker;
			var login = tracker.Hits.Single(h => h.TryGetValue("&ec", out var c) && c == "Login");
			Assert.Equal("login-success", login["&ea"]);
			Assert.Equal(shopper.Account.CustomerPK, login["&cd1"]);
			Assert.Contains("== ProductDetailActivity", screens[6]);
			// Selligent: the login event carries the shopper's e-mail, the product view an event of its own.
			var sent = Calls("sendSMEvent").Select(c => c.Args[0]).ToList();
			var loginEvent = Assert.Single(sent.OfType<Com.Selligent.Sdk.SMEventUserLogin>());
			Assert.Equal(shopper.Email, MadeWith(loginEvent).Args[0]);
			Assert.Contains(sent, e => e.GetType() == typeof(Com.Selligent.Sdk.SMEvent) && MadeWith(e).Args[0] is Java.Util.Hashtable);
			// Firebase: the order placed, with its number and the server's subtotal and delivery fee.
			Assert.Contains("== OrderCompleteActivity", screens.Last());
			var order = Assert.Single(shopper.Account.Orders);
			var purchase = Assert.Single(Firebase.Analytics.FirebaseAnalytics.GetInstance(null).Events).Value;
			Assert.Equal(order.Id.ToString(), purchase.GetString("transaction_id"));
			Assert.Equal((41.96, 5.99, "USD"), (purchase.GetDouble("value"), purchase.GetDouble("shipping"), purchase.GetString("currency")));
			// AppCenter, started with its analytics and crash services: the server's refusal of the code, with the shopper's id.
			Assert.Contains(typeof(Microsoft.AppCenter.Analytics.Analytics), Microsoft.AppCenter.AppCenter.Services);
			var refused = Assert.Single(Microsoft.AppCenter.Analytics.Analytics.Events, e => e.Key == "RESPONSE_ERROR: BELLERIA.Data.CartApplyPromoCodeRequest").Value;
			Assert.Equal(("Sorry, the promo code BOGUS is not valid.", shopper.Account.UserId), (refused["Error String"], refused["UserId"]));
		}

		[Fact]
		public void InAppMessagesTheSdkRetrievesAreShownOneATimeAsTheTabsChange()
		{
			var screens = AppHostFixture.Run(_host.NewDevice(), "sdk onRetrieve id=m1,title=Sale id=m2,title=Sale id=m3,title=News", "tap Shop", "tap Home");

			// Started with the app's settings, the push opening the deep-link screen.
			var start = Assert.Single(Calls("start"), c => c.Target is Com.Selligent.Sdk.SMManager);
			Assert.IsType<Com.Selligent.Sdk.SMSettings>(start.Args[0]);
			Assert.Single(Calls("getInAppMessages"));
			// One message a title: m1 and m3, shown and deleted one a tab change.
			Assert.Equal(new object[] { "m1", "m3" }, Calls("displayMessage").Select(c => c.Args[0]));
			Assert.Equal(new object[] { "m1", "m3" }, Calls("deleteInAppMessage").Select(c => c.Args[0]));
			Assert.Contains("ShopPage (forms)", screens[2]);
		}

		[Fact]
		public void TheInstallReferralReachesTheReceiverTheManifestRegisters()
		{
			AppHostFixture.Run(_host.NewDevice(), "broadcast com.android.vending.INSTALL_REFERRER referrer=utm_source%3Dnewsletter");

			var received = Assert.Single(Calls("onReceive"), c => c.Target is Com.Valnolor.Android.Tracker.ReferralCapture);
			Assert.Equal("utm_source%3Dnewsletter", ((Android.Content.Intent)received.Args[1]).GetStringExtra("referrer"));
		}

		[Fact]
		public async Task TheUiTestBackdoorLogsInAddsAnAddressACardAndAProductLogsOutAndRegisters()
		{
			using var shopper = await NewShopper();
			var before = State.Current.Accounts.Keys.ToList();
			// The UI test's back door, reached as Xamarin.UITest's app.Invoke reaches it: the current activity's exported method.
			static string Step(string name) => "invoke SetupAppForTest " + name;
			// The express callout the added address brings is closed wherever it shows, its screens not counted.
			string last = null;
			var screens = AndroidHost.Program.Run(_host.NewDevice(), false, JobsCartTests.PastCallout(() => last, Step("Login_" + shopper.Email + "-" + Shopper.Password), "tap Me",
				Step("AddAddress_1"), "tap Delivery Addresses", "back", Step("AddPaymentMethod_1"), "tap Payment Methods", "back", Step("AddProductWithQty_1"), "tap Cart",
				Step("Unknown_1"), Step("Logout_1"), "tap Me", Step("Register_1"), "wait"), s => last = s).Where(s => !s.StartsWith("> tap Ok\n")).ToList();
			string After(string command) => JobsCheckoutTests.After(screens, command);

			// Each step's answer is printed, and what it did shows on the next screen.
			Assert.StartsWith("answer null\n", After(Step("Login_" + shopper.Email + "-" + Shopper.Password)).Split('\n', 2)[1]);
			Assert.Contains("MePage (forms)", After("tap Me"));
			Assert.Contains("Label \"10 SAMPLE STREET (555) 555-0100\"", After("tap Delivery Addresses"));
			Assert.Contains(shopper.Account.Addresses, a => a.Street1 == "10 SAMPLE STREET" && a.PostalCode == "11201");
			Assert.Contains("Label \"Visa Ending: 4448 Exp. 12/28\"", After("tap Payment Methods"));
			Assert.Equal(2, shopper.Account.Payments.Count);
			Assert.Contains("CountButton Button \"15\"", After("tap Cart"));
			var line = Assert.Single(shopper.Account.Cart.Lines);
			Assert.Equal(("br_strwbrry_or", 15m), (line.ProductId, line.Quantity));
			Assert.StartsWith("answer \"\"\n", After(Step("Unknown_1")).Split('\n', 2)[1]);
			Assert.Contains("== LoginActivity", screens.Last(s => s.StartsWith("> tap Me\n")));
			// Registered: the server holds the new test account.
			Assert.Matches("^testuser\\d{14}@test\\.com$", Assert.Single(State.Current.Accounts.Keys.Except(before)));
		}

		[Fact]
		public void EachLinkTheAppKnowsOpensItsScreen()
		{
			var screens = AppHostFixture.Run(_host.NewDevice(), "link caltaro://product?id=fru_apl_gala", "back", "link caltaro://category?id=fru_ber&name=Berries", "back",
				"link caltaro://feedsection?moduleid=mod_fresh_fruit&modulecontainerid=Feed", "back", "link caltaro://contact", "back", "link caltaro://bag",
				"link caltaro://shop", "link caltaro://dpfreetrial", "back", "link caltaro://me", "back", "link caltaro://webpage?id=https://www.grocer.example/about",
				"back", "link caltaro://contact");

			Assert.Contains("ProductDetailsPage (forms)", screens[1]);
			Assert.Contains("Gala Apples", screens[1]);
			Assert.Contains("== SubCategoryActivity", screens[3]);
			Assert.Contains("== FDRProductListActivity", screens[5]);
			Assert.Contains("HomeSectionPage (forms)", screens[5]);
			Assert.Contains("ContactUsPage (forms)", screens[7]);
			Assert.Contains("btnCart TextView \"Cart\" selected", screens[9]);
			Assert.Contains("btnShop TextView \"Shop\" selected", screens[10]);
			Assert.Contains("== DeliveryPassActivity", screens[11]);
			Assert.Contains("== LoginActivity", screens[13]);
			Assert.Contains("popup WebViewOverlay", screens[15]);
			// The web page's overlay went with the screen it was shown over.
			Assert.Contains("ContactUsPage (forms)", screens[17]);
			Assert.DoesNotContain("popup", screens[17]);
		}

		[Fact]
		public async Task AShoppersLinksOpenTheirOrderHistoryListsItemsReservationAndExpress()
		{
			using var shopper = await Shopper.Register(_host.BaseUrl);
			var orderId = await shopper.PlaceOrder(("fru_apl_gala", 40));
			var screens = AppHostFixture.Run(_host.NewDevice(), With(shopper.LogIn(), "tap Ok", "link caltaro://orderdetails?id=" + orderId, "back",
				"link caltaro://pastorders", "link caltaro://home", "link caltaro://shoporders", "link caltaro://shoplists", "link caltaro://shopitems",
				"link caltaro://OTR", "back", "link caltaro://showexpressproducts", "link caltaro://apprating"));

			Assert.Contains("OrderReceiptPage (forms)", screens[6]);
			Assert.Contains("Label \"" + orderId + "\"", screens[6]);
			Assert.Contains("OrderHistoryPage (forms)", screens[8]);
			Assert.Contains("Label \"$41.59\"", screens[8]);
			Assert.Contains("btnHome TextView \"Home\" selected", screens[9]);
			Assert.Contains("OrderHistoryPage (forms)", screens[10]);
			Assert.Contains("Label \"Weekly Basics\"", screens[11]);
			Assert.Contains("MyItemsPage (forms)", screens[12]);
			Assert.Contains("Label \"Gala Apples\"", screens[12]);
			Assert.Contains("== TimeslotReservationActivity", screens[13]);
			Assert.Contains("DeliveryTimePage (forms)", screens[13]);
			// Express switched on for the shopper's address, and the store's review asked for on the main screen.
			Assert.Contains("Label \"By ", screens[15]);
			Assert.IsType<BottomNavigationMainActivity>(Assert.Single(Com.Google.Android.Play.Core.Review.ReviewManagerFactory.Launches));
		}
	}
}
