using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiServer;
using BELLERIA.Data;
using Xunit;
using static EvdeRio.Tests.JobsCartTests;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The checkout jobs for alcohol (health warning, age verification, removal) and items short of stock
	/// at order time, from the shopper's cart through checkout (the shopper as in JobsCartTests).
	/// </summary>
	public class JobsCheckoutTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public JobsCheckoutTests(AppHostFixture host)
		{
			_host = host;
		}

		/// <summary>A shopper whose cart holds these lines, with the address, card and mobile number checkout asks for.</summary>
		static Account ReadyShopper(params (string id, decimal quantity)[] lines)
		{
			var account = Shopper(lines);
			account.Cart.AddressId = account.Addresses[0].Id;
			account.Cart.PaymentId = account.Payments[0].Id;
			account.MobileNumber = "2125550199";
			return account;
		}

		/// <summary>Starts the app on the shopper's device and runs the commands (a delivery window picked after "tap DeliveryTimeLabel"); the screens printed.</summary>
		IList<string> Run(Account account, params string[] commands) => Run(new JobsCartTests(_host).DeviceOf(account), commands);

		/// <summary>The same on a device: the commands past the express callout, a delivery window picked after "tap DeliveryTimeLabel".</summary>
		internal static IList<string> Run(string device, params string[] commands)
		{
			string screen = null;
			IEnumerable<string> Commands()
			{
				foreach (var c in commands)
				{
					yield return c;
					if (c == "tap DeliveryTimeLabel")
						yield return "tap \"" + FirstOpenSlot(screen) + "\"";
				}
			}
			return AndroidHost.Program.Run(device, false, PastCallout(() => screen, Commands()), s => screen = s);
		}

		/// <summary>The screen after the first run of this command.</summary>
		internal static string After(IList<string> screens, string command) => screens.First(s => s.StartsWith("> " + command + "\n"));

		[Fact]
		public void WineIsAddedPastTheHealthWarningAndOrderedOnceTheAgeIsConfirmed()
		{
			var account = ReadyShopper(("dai_mlk_whole", 10));
			var screens = Run(account, "tap Search", "type SearchBar cabernet\\n", "tap \"Cabernet Sauvignon\"", "tap \"Add to cart\"", "back", "tap \"Add to cart\"", "tap Continue",
				"back", "back", "tap Cart", "tap CHECKOUT", "tap DeliveryTimeLabel", "tap \"Place order\"", "tap Submit", "tap age_switch", "tap Submit");

			// The first add of wine is refused until the health warning is acknowledged; Continue adds it.
			Assert.Contains("txtContinue TextView \"Continue\"", After(screens, "tap \"Add to cart\""));
			Assert.Contains("webWarning WebView \"Hi there! When shopping for wines and spirits, we want to make sure you know:", After(screens, "tap \"Add to cart\""));
			// The back key closes the warning as Close does: the wine is not added, and the next add asks again.
			Assert.DoesNotContain("webWarning", After(screens, "back"));
			Assert.Contains("webWarning", screens[screens.IndexOf(After(screens, "back")) + 1]);
			Assert.Contains("toast \"Item was added to bag\"", After(screens, "tap Continue"));
			Assert.True(account.HealthWarningAcknowledged);
			// At checkout the server asks for the age; confirmed, the order goes with the wine.
			Assert.Contains("age_switch Switch \"\" off", After(screens, "tap \"Place order\""));
			// Submit, disabled while the switch is off, takes no tap: no order goes.
			Assert.Contains("alcohol_btn_right TextView \"Submit\" disabled", After(screens, "tap Submit"));
			Assert.DoesNotContain("== OrderCompleteActivity", After(screens, "tap Submit"));
			Assert.Contains("== OrderCompleteActivity", screens.Last());
			Assert.True(account.AgeVerified);
			Assert.Equal(new[] { "bev_win_red", "dai_mlk_whole" }, Assert.Single(account.Orders).Lines.Select(l => l.ProductId).OrderBy(p => p));
		}

		[Fact]
		public void NotNowAtTheAgeQuestionRemovesTheAlcoholAndOrdersTheRest()
		{
			var account = ReadyShopper(("dai_mlk_whole", 10), ("bev_win_ipa", 2));
			var screens = Run(account, "tap Cart", "tap CHECKOUT", "tap DeliveryTimeLabel", "tap \"Place order\"", "tap \"Not now\"");

			Assert.Contains("== OrderCompleteActivity", screens.Last());
			Assert.False(account.AgeVerified);
			Assert.Equal(new[] { "dai_mlk_whole" }, Assert.Single(account.Orders).Lines.Select(l => l.ProductId));
		}

		[Fact]
		public void AShortLineIsReducedAnAlternativeAddedAndTheOrderPlaced()
		{
			_host.State.Stock["fru_ber_rasp"] = 3;
			var account = ReadyShopper(("dai_mlk_whole", 10), ("fru_ber_rasp", 5));
			var screens = Run(account, "tap Cart", "tap CHECKOUT", "tap DeliveryTimeLabel", "tap \"Place order\"", "tap AddToCartGreenImage",
				"tap PlusButton", "tap \"Add To Bag & Continue\"", "tap \"Place order\"");

			// The server refuses the order: the short line and the alternatives from its category.
			var page = After(screens, "tap \"Place order\"");
			Assert.Contains("== ATPActivity", page);
			Assert.Contains("Label \"Sorry, we only have 3 of those left.\"", page);
			Assert.Contains("Label \"Berry Farm Raspberries\"", page);
			Assert.Contains("Label \"Keep 3 available\"", page);
			Assert.Contains("Label \"Berry Farm Strawberries\"", page);
			// Keeping the 3 and adding the first alternative, raised to 2 with its +, go to the server's cart; the order then goes through.
			Assert.Contains("CountLabel Label \"2\"", After(screens, "tap PlusButton"));
			Assert.Contains("== OrderCompleteActivity", screens.Last());
			var order = Assert.Single(account.Orders);
			Assert.Equal(new[] { ("dai_mlk_whole", 10m), ("fru_ber_rasp", 3m), ("fru_ber_straw", 2m) }, order.Lines.Select(l => (l.ProductId, l.Quantity)).OrderBy(l => l.ProductId));
			Assert.Equal(0, _host.State.Stock["fru_ber_rasp"]);
		}

		[Fact]
		public async Task TheServerCountsStockAcrossOrdersAndOffersOnlyAlternativesInStock()
		{
			_host.State.Stock["dai_egg_free"] = 2;
			using var first = await global::EvdeRio.Tests.Shopper.Register(_host.BaseUrl);
			await first.PlaceOrder(("dai_mlk_whole", 10), ("dai_egg_free", 2));

			// The last two went with the first order: the second is refused, its line out of stock, with the other eggs instead.
			using var second = await global::EvdeRio.Tests.Shopper.Register(_host.BaseUrl);
			await second.Try<CartAddResponse>(new CartAddRequest { ProductConfiguration = new ProductConfiguration { Product = new ProductConfiguration.ProductId { Id = "dai_mlk_whole" }, Quantity = 10 } });
			await second.Try<CartAddResponse>(new CartAddRequest { ProductConfiguration = new ProductConfiguration { Product = new ProductConfiguration.ProductId { Id = "dai_egg_free" }, Quantity = 1 } });
			var slots = await second.Try<AccountTimeslotsResponse>(new AccountTimeslotsRequest { Endpoint = "/u/account/timeslots/timezone/" });
			await second.Try<AccountTimeslotsReserveResponse>(new AccountTimeslotsReserveRequest { DeliveryTimeslotId = slots.DeliveryTimeslots.TimeSlots.First(s => !s.Full && !s.Unavailable && !s.IsEarlyAM).Id });
			var refused = await second.Try<SubmitOrderResponse>(new SubmitOrderRequest());

			Assert.True(refused.ATPError);
			var line = Assert.Single(refused.UnavaialabilityData.Unavailability.ReplaceableLines);
			Assert.Equal(0, line.AvailableQuantity);
			Assert.Equal(new[] { "dai_egg_lrg" }, line.RecommendedProducts.Select(p => p.Id));
			Assert.Empty(second.Account.Orders);
			Assert.Equal(0, _host.State.Stock["dai_egg_free"]);
		}
	}
}
