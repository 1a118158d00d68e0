using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ApiServer;
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The app started as a user starts it: the API stand-in in this process, the device's storage a temp
	/// folder holding the server URL file, and the app run through stubs/AndroidHost with commands.
	/// </summary>
	public sealed class AppHostFixture : IAsyncLifetime
	{
		public string BaseUrl { get; private set; }
		/// <summary>The server's state (accounts, sessions...), to read what a job left there.</summary>
		public State State { get; private set; }
		WebApplication _server;
		readonly List<string> _devices = new List<string>();

		public async Task InitializeAsync()
		{
			(_server, BaseUrl) = await ApiServerFixture.StartServer();
			State = State.Current;
			// The delivery windows, standard and express, follow the shop's time of day: the server's clock starts at
			// its next 7:30 am, so each job test (a process of its own) meets the same day's windows whenever it runs.
			var shop = TimeZoneInfo.ConvertTimeFromUtc(State.Now, Shop.Zone);
			State.ClockOffset = TimeZoneInfo.ConvertTimeToUtc(shop.Date.AddDays(shop.Hour < 7 ? 0 : 1).AddHours(7.5), Shop.Zone) - DateTime.UtcNow;
		}

		/// <summary>A new device storage folder whose URL file names the server; the app on it starts as a new process does.</summary>
		public string NewDevice(string url = null)
		{
			ResetApp();
			var root = Path.Combine(Path.GetTempPath(), "evderio-device-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "files"));
			File.WriteAllText(UrlFile(root), (url ?? BaseUrl) + "\n");
			// The device's network setting: the outside zip lookup and address verification the app asks are the server's stand-ins of them.
			var server = new Uri(BaseUrl).GetLeftPart(UriPartial.Authority);
			File.WriteAllText(Path.Combine(root, "hosts"), "ziptasticapi.com " + server + AddressRoutes.ZipLookupPath + "\napi.smartystreets.com " + server + AddressRoutes.AddressVerifyPath + "\n");
			_devices.Add(root);
			return root;
		}

		public static string UrlFile(string device) => Path.Combine(device, "files", FdApiClientUrl.ApiClientUrlFilename);

		/// <summary>Starts the app on the device (as a new process) and runs the commands; the screens printed, the start's first.</summary>
		public static IList<string> Run(string device, params string[] commands) => Run(device, null, commands);

		/// <summary>The same, with print told each screen as it is printed (on the device's UI thread).</summary>
		public static IList<string> Run(string device, Action<string> print, params IEnumerable<string> commands)
		{
			ResetApp();
			return AndroidHost.Program.Run(device, false, commands, print);
		}

		/// <summary>
		/// The app's services are this process's singletons: the feed cache a started app leaves (its home page
		/// adds the TodaysPick modules to the cached Feed, so reading it then throws, and trims each module's
		/// products to a row) is dropped, as a new process would.
		/// </summary>
		static void ResetApp()
		{
			FeedService.Instance.HomeFeedResponseCached = null;
			FeedService.Instance.HomeTodaysPickResponseCached = null;
			// Nor a popup left open by an earlier run.
			Rg.Plugins.Popup.Services.PopupNavigation.Instance = null;
			// Nor the session cookies an earlier run holds in memory (a device keeps its own in its account store).
			FdApiClient.Instance.Cookies = new Dictionary<string, Talvador.Core.CookieJar>();
			// Nor an order an earlier run's user was modifying, their order history, delivery time, address, express eligibility or express products.
			OrderService.Instance.InModifyMode = false;
			OrderService.Instance.orderHistoryCache = null;
			TimeSlotService.Instance.Timeslots = null;
			TimeSlotService.Instance.CurrentTimeSlot = null;
			AddressService.Instance.CurrentAddress = null;
			typeof(ExpressService).GetProperty(nameof(ExpressService.ExpressEligible)).SetValue(ExpressService.Instance, false);
			typeof(ExpressService).GetField("_expressLookup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ExpressService.Instance, new Dictionary<string, bool>());
			// Nor the handlers an earlier run's pages and screens left on the services' events (each page adds its own
			// as it is made, e.g. the home page's reload on login): the services' own, made with them, stay.
			foreach (var service in new object[] { AccountService.Instance, AddressService.Instance, CartService.Instance, ExpressService.Instance, OrderService.Instance, TimeSlotService.Instance })
				foreach (var field in service.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => typeof(MulticastDelegate).IsAssignableFrom(f.FieldType)))
					field.SetValue(service, Delegate.Combine(((Delegate)field.GetValue(service))?.GetInvocationList().Where(d => d.Method.DeclaringType.Assembly == typeof(AccountService).Assembly).ToArray() ?? new Delegate[0]));
		}

		public async Task DisposeAsync()
		{
			await _server.StopAsync();
			await _server.DisposeAsync();
			ResetApp();
			foreach (var d in _devices)
				Directory.Delete(d, true);
		}
	}

	public class AppStartTests : IClassFixture<AppHostFixture>
	{
		readonly AppHostFixture _host;

		public AppStartTests(AppHostFixture host)
		{
			_host = host;
		}

		static void AssertMainScreen(string screen)
		{
			Assert.Contains("== BottomNavigationMainActivity", screen);
			foreach (var tab in new[] { "btnHome TextView \"Home\"", "btnSearch TextView \"Search\"", "btnShop TextView \"Shop\"", "btnMe TextView \"Me\"", "btnCart TextView \"Cart\"" })
				Assert.Contains(tab, screen);
		}

		[Fact]
		public void TheAppStartsToTheMainScreenWithItsTabsAndTheHomeFeed()
		{
			var catalog = Catalog.Load(Path.Combine(AppContext.BaseDirectory, "catalog.json"));
			List<string> shownIds = null;
			var screens = AndroidHost.Program.Run(_host.NewDevice(), false, new[] { "tap Search", "tap Shop", "tap Cart", "tap Me", "back", "tap Me" }, screen =>
			{
				// The home tab's page, read on the device's UI thread as the start's screen is printed.
				if (shownIds == null)
				{
					var home = (SharedForms.Views.Home.HomePage)Pages().Single(p => p is SharedForms.Views.Home.HomePage);
					shownIds = home.HomeDetailLeftSections.SelectMany(s => s.HomeDetail.Products).Select(p => p.ProductId).ToList();
				}
			});

			AssertMainScreen(screens[0]);
			Assert.Contains("btnHome TextView \"Home\" selected", screens[0]);
			Assert.Contains("HomePage (forms)", screens[0]);
			Assert.Equal(_host.BaseUrl, FdApiClient.Instance._client.ApiUrlBase);
			// The home feed of the server: the first product of each of its product modules (a phone shows two a module).
			var firsts = catalog.Home.Values.SelectMany(m => m).Where(m => m.ProductIds.Count > 0).Select(m => m.ProductIds[0]).ToList();
			Assert.NotEmpty(firsts);
			Assert.All(firsts, id => Assert.Contains(id, shownIds));
			Assert.All(shownIds, id => Assert.NotNull(catalog.Product(id)));

			// Each tab opens its page on tap (Me, logged out, asks to log in first).
			Assert.Contains("SearchPage (forms)", screens[1]);
			Assert.Contains("ShopPage (forms)", screens[2]);
			Assert.Contains("CartPage (forms)", screens[3]);
			Assert.Contains("Label \"Your shopping bag is empty.\"", screens[3]);
			Assert.Contains("== LoginActivity", screens[4]);
			Assert.Contains("LoginPage (forms)", screens[4]);
			// Backing out of the login, the tab shown is selected again, and Me asks again.
			Assert.Contains("btnCart TextView \"Cart\" selected", screens[5]);
			Assert.Contains("CartPage (forms)", screens[5]);
			Assert.Contains("== LoginActivity", screens[6]);
		}

		[Fact]
		public async Task AServerUrlSavedInThePickerIsUsedOnTheNextStart()
		{
			var (other, otherUrl) = await ApiServerFixture.StartServer();
			var otherState = State.Current;
			try
			{
				var device = _host.NewDevice();
				var screens = AppHostFixture.Run(device, "hold toolbar_logo", "type proxySelector " + otherUrl, "tap updateApi", "alert OK");

				AssertMainScreen(screens[0]);
				Assert.Contains("serverList ListView", screens[1]);
				Assert.Contains("proxySelector EditText \"" + _host.BaseUrl + "\"", screens[1]);
				Assert.Contains("updateApi Button \"Save\"", screens[1]);
				Assert.Contains("dialog AlertDialog \"Warning\" \"Please restart for your changes to take effect\"", screens[3]);
				Assert.Contains("== (no activity)", screens[4]);
				Assert.Equal(otherUrl, File.ReadAllText(AppHostFixture.UrlFile(device)).Trim());
				Assert.Empty(otherState.Sessions);

				var next = AppHostFixture.Run(device);

				AssertMainScreen(next[0]);
				Assert.Equal(otherUrl, FdApiClient.Instance._client.ApiUrlBase);
				Assert.NotEmpty(otherState.Sessions);
			}
			finally
			{
				await other.StopAsync();
				await other.DisposeAsync();
			}
		}

		// The Forms pages hosted in the top activity's views.
		static IEnumerable<Xamarin.Forms.Page> Pages()
		{
			var views = new Stack<Android.Views.View>();
			views.Push(AndroidDevice.Device.CurrentActivity.Window.DecorView);
			while (views.Count > 0)
			{
				var v = views.Pop();
				if (v is PageHostView host && host.Page != null)
					yield return host.Page;
				if (v is Android.Views.ViewGroup g)
					for (var i = 0; i < g.ChildCount; i++)
						views.Push(g.GetChildAt(i));
			}
		}
	}
}
