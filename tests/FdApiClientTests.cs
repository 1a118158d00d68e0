/*
 * Tests FdApiClient against a LoopbackServer. Each test points a fresh client at the listener and
 * gives a handler that maps each request to a JSON body and an optional cookie to set. It then
 * checks the requests the listener recorded (method, path, body, query, cookie) and the responses
 * the client parsed. The constructor sets shared providers that the client reads: network
 * reachability, an in-memory keychain and the current user name. Tests that go through
 * ProductService or AddressService swap FdApiClient.Instance and restore it in finally, because
 * those services call the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using BELLERIA.Data;
using Talvador.Core;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>FdApiClient over ApiClient against a loopback listener of the test's own.</summary>
	public class FdApiClientTests : IDisposable
	{
		/// <summary>
		/// Holds saved credentials and the session cookie; xUnit builds a new test class instance
		/// per test, so each test starts with an empty keychain.
		/// </summary>
		readonly MemoryKeychain _keychain = new MemoryKeychain();

		public FdApiClientTests()
		{
			Providers.NetworkIsReachable = () => true;
			Providers.Keychain = _keychain;
			AccountService.Instance.CurrentUserName = "shopper@test.example";
		}

		public void Dispose()
		{
			AccountService.Instance.CurrentUserName = null;
		}

		static FdApiClient ClientFor(LoopbackServer server)
		{
			var client = new FdApiClient();
			// Requests go to the listener's address instead of the server's.
			client._client.ApiUrlBase = server.BaseUrl;
			client.Initialize();
			return client;
		}

		static Dictionary<string, string> FormData(string body)
		{
			// Turns a form body into fields, e.g. "data=%7B%7D" gives data → "{}"; a pair without
			// '=' or a repeated field name throws.
			return body.Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
		}

		[Fact]
		public void HasErrorsFollowsErrorStringErrorsAndStatus()
		{
			Assert.False(new FdResponse().HasErrors);
			Assert.True(new FdResponse { ErrorString = "Be sure to list your full address" }.HasErrors);
			Assert.True(new FdResponse { Status = ResponseStatus.ERROR }.HasErrors);

			var response = new FdResponse { Status = ResponseStatus.ERROR };
			// With status ERROR, the added error's message becomes the ErrorString.
			response.Errors.Add(ApiErrors.OrderMinimum, "Order minimum not met");
			Assert.True(response.HasErrors);
			Assert.Equal("Order minimum not met", response.ErrorString);

			// AddressService's suppressed order minimum: the only error removed, status forced OK.
			response.Errors.Remove(ApiErrors.OrderMinimum);
			response.Status = ResponseStatus.OK;
			Assert.False(response.HasErrors);

			// Setting Errors to null still leaves a collection, so callers can Add to it without a
			// check.
			Assert.NotNull(new FdResponse { Errors = null }.Errors);
		}

		[Fact]
		public async Task PostSendsCamelCaseJsonInFormFieldDataAndGetSendsItsFields()
		{
			using var server = new LoopbackServer(r => ("{\"status\":\"OK\"}", null));
			var client = ClientFor(server);

			var login = await client.GetResponse<LoginResponse>(new LoginRequest("shopper@test.example", "secret", "ANW"));
			var search = await client.GetResponse<SearchResponse>(new SearchRequest { Query = "apples" });

			Assert.False(login.HasErrors);
			Assert.False(search.HasErrors);
			var post = server.Requests[0];
			Assert.Equal("POST", post.Method);
			Assert.Equal("/mobileapi/v/1/shopper@test.example/securelogin/", post.Path);
			var data = FormData(post.Body)["data"];
			// The login fields travel as JSON with camelCase names inside the single form field
			// "data".
			Assert.Contains("\"username\":\"shopper@test.example\"", data);
			Assert.Contains("\"password\":\"secret\"", data);

			var get = server.Requests[1];
			Assert.Equal("GET", get.Method);
			Assert.Contains("\"query\":\"apples\"", WebUtility.UrlDecode(get.Query));
		}

		[Fact]
		public async Task ServerErrorsComeBackAsTheResponsesErrors()
		{
			using var server = new LoopbackServer(r => ("{\"status\":\"ERROR\",\"errors\":{\"ERR_AUTHENTICATION\":\"Email and password do not match.\"}}", null));
			var client = ClientFor(server);

			var response = await client.GetResponse<LoginResponse>(new LoginRequest("shopper@test.example", "wrong"));

			Assert.True(response.HasErrors);
			Assert.True(response.AuthenticationError);
			Assert.False(response.SessionExpiredError);
			Assert.Contains(ApiErrors.AuthenticationErrorMessage, response.ErrorString);
		}

		[Fact]
		public async Task NoAnswerGivesAnErrorResponse()
		{
			var server = new LoopbackServer(r => ("{}", null));
			var client = ClientFor(server);
			// The listener is closed before the call, so the connection fails and no body comes
			// back.
			server.Dispose();

			var response = await client.GetResponse<FdResponse>(new SessionCheckRequest());

			Assert.True(response.HasErrors);
			// The message is compared exactly as the client returns it.
			Assert.Equal("No response recieved", response.ErrorString);
		}

		[Fact]
		public async Task AFailedProductDetailsCallGivesNoProducts()
		{
			using var server = new LoopbackServer(r => ("{\"status\":\"ERROR\"}", null));
			var shared = FdApiClient.Instance;
			FdApiClient.Instance = ClientFor(server);
			try
			{
				// A product lookup answered with status ERROR yields an empty list rather than an
				// exception.
				Assert.Empty(await ProductService.CreateProductFromMultiProductApi(new[] { "fru_apl_gala" }));
			}
			finally
			{
				FdApiClient.Instance = shared;
			}
		}

		[Fact]
		public void AHomeProductsExpertRatingKeepsItsValueThroughACopy()
		{
			var product = JsonHelper.Deserialize<HomeProduct>("{\"expertRating\":8}");
			var copy = JsonHelper.Deserialize<HomeProduct>(JsonHelper.Serialize(product));

			Assert.Equal(8m, product.ExpertRating);
			Assert.Equal(8m, copy.ExpertRating);
		}

		[Fact]
		public void TheCartSummaryCountsAWineStandingUnderItsAffiliate()
		{
			var cart = new CartDetail
			{
				Affiliates =
				{
					new CartAffiliate { Name = "EVDERIO", LineItems = { new LineItem { Type = "DEPT", LineItems = { new LineItem { Type = "PRODUCT" } } } } },
					new CartAffiliate { Name = "BELLERIA WINES", LineItems = { new LineItem { Type = "PRODUCT" } } },
				},
			};

			// Products are counted at any depth: the one under EVDERIO's DEPT line plus the one
			// directly under the wine affiliate make 2.
			Assert.Equal(2, new CartSummaryViewModel(cart).TotalItems);
		}

		[Fact]
		public async Task AnAddressTheServerRefusesIsNotSelected()
		{
			// getall lists addresses with ids 1 and 2; every other call, the set included, fails
			// with ERR_ADDRESS_NOT_FOUND.
			using var server = new LoopbackServer(r =>
				(r.Path.EndsWith("/deliveryaddresses/getall/") ? "{\"status\":\"OK\",\"residentialAddresses\":[{\"id\":1},{\"id\":2}]}"
				: "{\"status\":\"ERROR\",\"errors\":{\"ERR_ADDRESS_NOT_FOUND\":\"This address is no longer in your address book.\"}}", null));
			var shared = FdApiClient.Instance;
			FdApiClient.Instance = ClientFor(server);
			try
			{
				var addresses = await AddressService.Instance.ListAddresses();
				AddressService.Instance.CurrentAddress = addresses[1];

				var response = await AddressService.Instance.SetAddress(addresses[2]);

				Assert.True(response.HasErrors);
				// The refused address is not selected: the current address stays the one with id
				// 1.
				Assert.Equal(1, AddressService.Instance.CurrentAddress.Id);
			}
			finally
			{
				FdApiClient.Instance = shared;
				AddressService.Instance.CurrentAddress = null;
			}
		}

		[Fact]
		public async Task AnExpiredSessionLogsInAgainAndResendsOnceButNeverAnOrder()
		{
			_keychain.SaveKeychainData("fdxkeychain", "shopper@test.example", "secret");
			var expired = "{\"status\":\"ERROR\",\"errors\":{\"ERR_SESSION_EXPIRED\":\"Session expired\"}}";
			var cartCalls = 0;
			// Login always succeeds and submitorder always reports an expired session; any other
			// call is expired only the first time.
			using var server = new LoopbackServer(r =>
				r.Path.EndsWith("/securelogin/") ? ("{\"status\":\"OK\"}", null)
				: r.Path.Contains("submitorder") ? (expired, null)
				: (++cartCalls == 1 ? expired : "{\"status\":\"OK\"}", null));
			var client = ClientFor(server);

			var cart = await client.GetResponse<CartGetDetailResponse>(new CartGetDetailRequest());

			Assert.False(cart.HasErrors);
			// Takes each path from its next-to-last slash, e.g. ".../cart/getdetail/" →
			// "/getdetail/": the call, a login, then the same call sent again.
			Assert.Equal(new[] { "/getdetail/", "/securelogin/", "/getdetail/" }, server.Requests.Select(r => r.Path.Substring(r.Path.LastIndexOf('/', r.Path.Length - 2))));

			server.Requests.Clear();
			var order = await client.GetResponse<SubmitOrderResponse>(new SubmitOrderRequest());

			Assert.True(order.SessionExpiredError);
			// The order went out once and was followed by a login, but it was not sent again after
			// that login.
			Assert.Equal(2, server.Requests.Count);
			Assert.EndsWith("/securelogin/", server.Requests[1].Path);
		}

		[Fact]
		public async Task CartPathsCarryTheShopperAndAmountsWithADotOnACommaDecimalPhone()
		{
			using var server = new LoopbackServer(r => ("{\"status\":\"OK\"}", null));
			var client = ClientFor(server);
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			// In de-DE, 2.5 would format as "2,5"; the asserted paths still use a dot.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				await client.GetResponse<CartRemoveSingleItemResponse>(new CartRemoveSingleItemRequest("line7"));
				await client.GetResponse<FdResponse>(new CartSetTipRequest(2.5m));
				await client.GetResponse<FdResponse>(new CartSetDonationRequest(15.25m));
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}

			Assert.Equal(new[]
			{
				"/mobileapi/v/1/shopper@test.example/cart/remove/line7",
				"/mobileapi/v/1/shopper@test.example/cart/tip/set/2.5",
				"/mobileapi/v/1/shopper@test.example/cart/donation/set/15.25",
			}, server.Requests.Select(r => r.Path));
		}

		[Fact]
		public async Task TheSessionCookieIsKeptThroughTheKeychain()
		{
			using var server = new LoopbackServer(r =>
				("{\"status\":\"OK\"}", r.Path.EndsWith("/session/check/") ? "JSESSIONID=abc123; Path=/mobileapi" : r.Path.EndsWith("/logout/") ? "JSESSIONID=other" : null));
			var first = ClientFor(server);
			await first.GetResponse<SessionCheckResponse>(new SessionCheckRequest());
			await first.GetResponse<FdResponse>(new LogoutRequest());

			// After logout the keychain still holds abc123 and not the cookie that logout sent.
			Assert.Contains("abc123", _keychain.GetKeychainData("KOOKIE").PrivateData);

			// A client started later restores the cookie and sends it.
			var second = ClientFor(server);
			await second.GetResponse<FdResponse>(new GlobalAlertsRequest());

			// The restored cookie is sent as name=value only, without its Path attribute.
			Assert.Equal("JSESSIONID=abc123", server.Requests.Last().Cookie);
		}
	}
}
