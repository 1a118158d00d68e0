using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The tablet job: on a tablet (the host's tablet resources and display) the Cart tab shows the cart and the checkout
	/// side by side. The shopper is JobsCartTests' returning user, signed in at the start.
	/// </summary>
	public class JobsTabletTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public JobsTabletTests(AppHostFixture host)
		{
			_host = host;
		}

		[Fact]
		public void TheCartTabShowsCartAndCheckoutSideBySideAndPlacesTheOrder()
		{
			var account = JobsCartTests.Shopper(("dai_mlk_whole", 3), ("dai_egg_lrg", 2), ("bak_brd_sour", 2));
			account.Cart.PaymentId = account.Payments[0].Id;
			account.MobileNumber = "2125550142";
			string screen = null;
			IEnumerable<string> Commands()
			{
				foreach (var c in new[] { "tap Cart", "tap AddressDeliveryLabel", "tap \"SAM SHOPPER\"", "tap DeliveryTimeLabel" })
					yield return c;
				yield return "tap \"" + JobsCartTests.FirstOpenSlot(screen) + "\"";
				yield return "tap \"Place order\"";
			}
			var screens = AndroidHost.Program.Run(new JobsCartTests(_host).DeviceOf(account), true, JobsCartTests.PastCallout(() => screen, Commands()), s => screen = s);

			// One page on the tab: the cart's lines in its left pane, the checkout's rows and button in its right.
			var both = JobsCheckoutTests.After(screens, "tap Cart");
			Assert.Contains("CartWithCheckoutPage (forms)", both);
			var cart = both.Substring(both.IndexOf("Cart StackLayout"));
			var checkout = cart.Substring(cart.IndexOf("Checkout StackLayout"));
			Assert.Contains("Label \"Hen House Large Brown Eggs\"", cart.Substring(0, cart.Length - checkout.Length));
			Assert.Contains("AddressDeliveryLabel Label \"+ Select a Delivery Address\"", checkout);
			Assert.Contains("Label \"$37.32\"", checkout);
			Assert.Contains("PlaceOrderButton Button \"Place order\"", checkout);
			// A row's page comes back to the side-by-side tab with its choice.
			Assert.Contains("AddressPage (forms)", JobsCheckoutTests.After(screens, "tap AddressDeliveryLabel"));
			var chosen = JobsCheckoutTests.After(screens, "tap \"SAM SHOPPER\"");
			Assert.Contains("CartWithCheckoutPage (forms)", chosen);
			Assert.Contains("Label \"11 MADISON AVE 4B\"", chosen);
			Assert.Contains("Label \"Corner Bakery Sourdough Loaf\"", chosen);
			// Placed from the tab: the server's order, the cart emptied, the order-complete page.
			var order = Assert.Single(account.Orders);
			Assert.Equal(account.Payments[0].Id, order.PaymentId);
			Assert.Empty(account.Cart.Lines);
			var done = screens[screens.Count - 1];
			Assert.Contains("== OrderCompleteActivity", done);
			Assert.Contains("Label \"Est. Order Total* $37.32\"", done);
			Assert.Contains("Label \"Valley Dairy Whole Milk\"", done);
		}

		/// <summary>Unlike the phone's, the tablet's Cart tab holds the checkout, so a logged-out user logs in first.</summary>
		[Fact]
		public void TheCartTabAsksALoggedOutUserToLogInFirst()
		{
			var account = JobsCartTests.Shopper(("dai_mlk_whole", 1));
			var screens = AndroidHost.Program.Run(_host.NewDevice(), true, new[] {
				"tap Cart", "type EmailEntry " + account.Email, "type PasswordEntry " + account.Password, "tap SignInButton" });

			Assert.Contains("== LoginActivity", screens[1]);
			var both = screens.Last();
			Assert.Contains("CartWithCheckoutPage (forms)", both);
			Assert.Contains("Label \"Valley Dairy Whole Milk\"", both);
			Assert.Contains("PlaceOrderButton Button \"Place order\"", both);
		}
	}
}
