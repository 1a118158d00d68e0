/*
 * Drives the app's services against the shared API server fixture: start-up URL choice, sign-up
 * and login, the cookie-kept session, the express toggle, departments, feeds and alerts. The
 * services are used through their shared Instance objects, so state left by one test can reach the
 * next one.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BELLERIA.Data;
using Talvador.Core;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>The app's own services of its start and tabs, against the API stand-in.</summary>
	public class StartServicesTests : IClassFixture<ApiServerFixture>
	{
		readonly ApiServerFixture _server;

		public StartServicesTests(ApiServerFixture server)
		{
			_server = server;
			// xUnit builds a new class instance for each test, so this runs before every test.
			server.UseDevice();
		}

		static string NewEmail()
		{
			// Eight hex characters of a new Guid make each address unique, so registrations on the
			// shared server do not hit the account-exists error.
			return "shopper" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.example";
		}

		[Fact]
		public async Task TheAppStartsAgainstTheServerOfTheUrlFile()
		{
			Assert.Equal(_server.BaseUrl, FdApiClient.Instance._client.ApiUrlBase);
			Assert.False(FdApiClientUrl.IsPointingToProduction);
			Assert.True(FdApiClient.Instance.Cookies.ContainsKey("JSESSIONID"));
			Assert.Equal(new Uri(_server.BaseUrl).GetLeftPart(UriPartial.Authority) + "/middletier/", FdApiClientUrl.MiddleTierUrl);
			Assert.NotEmpty(FeedService.Instance.HomeFeedResponseCached.CompleteConfig);
			Assert.NotEmpty(FeedService.Instance.HomeTodaysPickResponseCached.CompleteConfig);

			var cart = await CartService.Instance.GetCartDetailCached();

			Assert.Equal(0, cart.Size);
			Assert.Equal(0m, cart.EstimatedTotal);
			// Set by the server, so the app's empty stand-in cart (after an error) would fail here.
			Assert.True(cart.DonationRowEnabled);
		}

		[Fact]
		public async Task WithoutTheUrlFileTheAppPointsAtProduction()
		{
			// The URL file is moved aside, not deleted, so the finally block can put it back.
			var urlFile = Path.Combine(_server.CachesDirectory, FdApiClientUrl.ApiClientUrlFilename);
			var client = new ApiClient();
			try
			{
				File.Move(urlFile, urlFile + ".off");
				await FdApiClientUrl.RegisterUrl(client);

				Assert.Equal(FdApiClientUrl.EvdeRio_Production, client.ApiUrlBase);
				Assert.True(FdApiClientUrl.IsPointingToProduction);
			}
			finally
			{
				File.Move(urlFile + ".off", urlFile);
				// Registering the shared client again points it back at the test server, so later
				// tests do not talk to production.
				await FdApiClientUrl.RegisterUrl(FdApiClient.Instance._client);
			}
		}

		[Fact]
		public async Task RegisterThenLogIn()
		{
			var email = NewEmail();

			var registered = await AccountService.Instance.Register(email, "secret1");

			Assert.False(registered.HasErrors);
			Assert.True(AccountService.Instance.IsLoggedIn);
			Assert.Equal(email, AccountService.Instance.CurrentUserName);
			// The first registration already holds this address, so a second one is refused.
			Assert.True((await AccountService.Instance.Register(email, "secret2")).AccountExistsError);

			var login = await AccountService.Instance.Login(email, "secret1");

			Assert.False(login.HasErrors);
			Assert.Equal(email, login.Username);
			Assert.Equal(AccountService.UnverifiedSymbol, AccountService.Instance.CurrentLastName);
		}

		[Fact]
		public async Task AWrongPasswordIsRefusedWithTheAppsError()
		{
			var email = NewEmail();
			await AccountService.Instance.Register(email, "secret1");

			var login = await AccountService.Instance.Login(email, "not-the-password");

			Assert.True(login.AuthenticationError);
			Assert.Contains(ApiErrors.AuthenticationErrorMessage, login.ErrorString);
			Assert.False(AccountService.Instance.IsLoggedIn);
			// An address that was never registered is refused with the same authentication error.
			Assert.True((await AccountService.Instance.Login(NewEmail(), "secret1")).AuthenticationError);
		}

		[Fact]
		public async Task TheSessionIsKeptByCookieAcrossCalls()
		{
			var email = NewEmail();
			await AccountService.Instance.Register(email, "secret1");
			// The cookie is kept so the test can check after logout that the session kept the same
			// JSESSIONID.
			var cookie = FdApiClient.Instance.Cookies["JSESSIONID"].Value;

			Assert.True((await SessionService.Instance.GetSessionCheck()).LoggedIn);
			Assert.Equal(email, (await AccountService.Instance.LoginRefresh()).Username);

			// The express toggle is kept by the session: the feed then holds express products only.
			await ExpressService.Instance.SetExpressContextEnabled(true);
			await ExpressService.Instance.SyncExpressContext();
			Assert.True(ExpressService.Instance.ExpressContextEnabled);
			var feed = await FeedService.Instance.GetHomeDetails("Feed");
			// The toggle is switched off before the assertions, so a failed assertion does not
			// leave the session in express mode.
			await ExpressService.Instance.SetExpressContextEnabled(false);

			Assert.NotEmpty(feed.Data.Values.SelectMany(s => s.Products));
			Assert.All(feed.Data.Values.SelectMany(s => s.Products), p => Assert.True(p.ExpressEligible));

			await AccountService.Instance.Logout();

			Assert.False((await SessionService.Instance.GetSessionCheck()).LoggedIn);
			Assert.Equal(cookie, FdApiClient.Instance.Cookies["JSESSIONID"].Value);
		}

		[Fact]
		public async Task DepartmentsTheirCategoriesTheHomeFeedAndAlertsLoad()
		{
			var departments = await DepartmentService.Instance.GetDepartmentsAsync();

			Assert.False(departments.HasErrors);
			var fruit = departments.Departments.Single(d => d.Name == "Fruit");
			// A Category with only CatId set is enough to list that department's subcategories.
			Assert.Contains(new Category { CatId = fruit.Id }.GetSubcategoriesForDepartment(), c => c.Name == "Berries");

			foreach (var page in new[] { "Feed", "TodaysPick" })
			{
				var home = await FeedService.Instance.GetHomeDetails(page);
				Assert.NotEmpty(home.CompleteConfig);
				Assert.All(home.CompleteConfig, module => Assert.NotEmpty(module.Products));
			}
			// A null alerts response gives a null message here, which fails the assertion.
			Assert.False(string.IsNullOrEmpty((await SessionService.Instance.GetAlerts())?.Message));
		}
	}
}
