/*
 * Checks the shared Xamarin.Forms layer without a device. Converters and the static Validation
 * functions are called directly with the invariant culture. Pages and controls are built in memory
 * after FormsForTests.Init installs minimal platform services. Test classes that create views call
 * Init from their constructor, so Device.PlatformServices is set before the first view is built.
 * Those services run UI-thread work at once and throw for timers, streams, storage and opening
 * URIs, so a test that reaches any of these fails immediately.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using SharedForms.Controls;
using SharedForms.Converters;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// Rules of the Xamarin.Forms pages (009 SharedForms) that decide what a shopper sees: the
	/// converters that pick a text or a visibility, and the field validation of ValidationEntry and
	/// Validation.
	/// </summary>
	public class SharedFormsRulesTests
	{
		public class Converters
		{
			[Fact]
			public void DecimalToBool_ShowsOnlyPositiveAmounts()
			{
				var converter = new DecimalToBoolConverter();

				// Only amounts above zero give true.
				Assert.Equal(true, converter.Convert(2.5m, typeof(bool), null, CultureInfo.InvariantCulture));
				Assert.Equal(false, converter.Convert(0m, typeof(bool), null, CultureInfo.InvariantCulture));
				Assert.Equal(false, converter.Convert(-1m, typeof(bool), null, CultureInfo.InvariantCulture));
				// A null value gives false, the same as zero or a negative amount.
				Assert.Equal(false, converter.Convert(null, typeof(bool), null, CultureInfo.InvariantCulture));
			}

			[Fact]
			public void DeliveryDate_NamesTodayAndOtherDaysByWeekday()
			{
				var converter = new DeliveryDateConverter();
				var culture = CultureInfo.CurrentCulture;
				// The thread's current culture is set to invariant so weekday names and date order
				// do not depend on the machine, and the finally block restores it.
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				try
				{
					var today = DateTime.Today;
					// A fixed future day that falls on a Friday, so it can never be today.
					var friday = new DateTime(2030, 3, 8);

					// Today's date is written as "Today" with month and day, without zero padding.
					Assert.Equal($"Today {today.Month}/{today.Day}", converter.Convert(today, typeof(string), null, CultureInfo.InvariantCulture));
					Assert.Equal("Friday 3/8", converter.Convert(friday, typeof(string), null, CultureInfo.InvariantCulture));
				}
				finally
				{
					CultureInfo.CurrentCulture = culture;
				}
			}

			[Fact]
			public void CartItemLegend_DepositOutranksTaxOutranksEstimate()
			{
				var converter = new CartItemConverter();
				// The "LegendIndicator" parameter asks the converter for the legend mark instead
				// of another text.
				string Legend(LineItem item) => (string)converter.Convert(item, typeof(string), "LegendIndicator", CultureInfo.InvariantCulture);

				Assert.Equal("", Legend(new LineItem()));
				Assert.Equal("*", Legend(new LineItem { EstimatedPrice = true }));
				Assert.Equal("ᵀ", Legend(new LineItem { EstimatedPrice = true, HasTax = true }));
				// Each added flag takes over the mark: deposit beats tax, and tax beats estimated
				// price.
				Assert.Equal("₫", Legend(new LineItem { EstimatedPrice = true, HasTax = true, HasDepositValue = true }));
				// A value that is not a LineItem gives an empty string rather than an exception.
				Assert.Equal("", converter.Convert("not a line item", typeof(string), "LegendIndicator", CultureInfo.InvariantCulture));
			}

			[Fact]
			public void WismoTracking_AttemptedDeliveryReplacesTheDescription()
			{
				var converter = new WismoTrackingDescriptionConverter();
				object Show(string code, string field) => converter.Convert(new OrderTrackingEvent { Event_code = code }, typeof(bool), field, CultureInfo.InvariantCulture);

				Assert.Equal(true, Show("DAT", "AttemptedDeliveryVisibility"));
				// For an attempted delivery, the attempted-delivery note replaces the event
				// description.
				Assert.Equal(false, Show("DAT", "EventDescriptionVisibility"));
				Assert.Equal(true, Show("REF", "UndeliverableVisibility"));
				// For a refused delivery, the undeliverable note and the description both show.
				Assert.Equal(true, Show("REF", "EventDescriptionVisibility"));
				Assert.Equal(false, Show("DLV", "AttemptedDeliveryVisibility"));
			}

			[Fact]
			public void DepartmentIcon_MediaPathsGoToTheSiteOtherLinksStay()
			{
				var converter = new ImageURLConverter();

				// A relative media path gets the site's address in front of it; an absolute link
				// is returned unchanged.
				Assert.Equal("https://www.evderio.com/media/images/departments/fruit_icon.png", converter.Convert("/media/images/departments/fruit_icon.png", typeof(ImageSource), null, CultureInfo.InvariantCulture));
				Assert.Equal("https://cdn.example.com/icons/fruit.png", converter.Convert("https://cdn.example.com/icons/fruit.png", typeof(ImageSource), null, CultureInfo.InvariantCulture));
			}

			[Fact]
			public void ListSections_ShowOnlyWithItems()
			{
				var converter = new IntNullOrZeroBoolConverter();

				Assert.Equal(true, converter.Convert(3, typeof(bool), null, CultureInfo.InvariantCulture));
				Assert.Equal(false, converter.Convert(0, typeof(bool), null, CultureInfo.InvariantCulture));
				// Zero and null both hide the section.
				Assert.Equal(false, converter.Convert(null, typeof(bool), null, CultureInfo.InvariantCulture));
			}
		}

		public class Validation
		{
			[Fact]
			public void Zip_MustBeFiveCharacters()
			{
				Assert.Equal("Zip code cannot be empty", SharedForms.Views.Validation.ValidateZip("").ValidationMessage);
				// Four characters is too short; exactly five pass.
				Assert.Equal("Invalid zip code", SharedForms.Views.Validation.ValidateZip("1234").ValidationMessage);
				Assert.True(SharedForms.Views.Validation.ValidateZip("10001").IsValid);
			}

			[Fact]
			public void Phone_MustBeTheMaskedUsForm()
			{
				Assert.Equal("Required (Enter a U.S. phone number only)", SharedForms.Views.Validation.ValidatePhone(null).ValidationMessage);
				Assert.Equal("Incomplete phone number (U.S. Only)", SharedForms.Views.Validation.ValidatePhone("555-123-4567").ValidationMessage);
				// A null result means the phone number is valid; only the "(555) 123-4567" form
				// passes.
				Assert.Null(SharedForms.Views.Validation.ValidatePhone("(555) 123-4567"));
			}

			[Fact]
			public void Email_NeedsADottedDomain()
			{
				Assert.Equal("Required", SharedForms.Views.Validation.ValidateEmail("").ValidationMessage);
				// A domain without a dot is refused as incomplete.
				Assert.Equal("Incomplete e-mail address", SharedForms.Views.Validation.ValidateEmail("shopper@localhost").ValidationMessage);
				Assert.Null(SharedForms.Views.Validation.ValidateEmail("shopper@grocer.example"));
			}

			[Fact]
			public void RemoveSpecialChars_LeavesTheDigitsOfAPhoneNumber()
			{
				// Brackets, spaces and hyphens are removed, leaving ten digits.
				Assert.Equal("5551234567", SharedForms.Views.Validation.RemoveSpecialChars("(555) 123-4567"));
			}
		}

		public class Refine
		{
			/// <summary>
			/// xUnit builds a new instance for each test, so Init runs before every test, and it
			/// does its work only the first time.
			/// </summary>
			public Refine() => FormsForTests.Init();

			[Fact]
			public void FirstAppearance_ShowsAndReadsOnlyTheGroupsWithAnId()
			{
				var brand = new FilterGroup { Id = "brandFilterGroup", Name = "Brand", FilterGroupItems = new List<FilterGroupItem> { new FilterGroupItem { Id = "berry", Label = "Berry Farm", Selected = true } } };
				// The Diet group has no Id, so the page should drop it.
				var page = new RefinePage(new List<FilterGroup> { new FilterGroup { Name = "Diet", FilterGroupItems = new List<FilterGroupItem>() }, brand },
					new List<SortOption> { new SortOption { Id = "name", Name = "Name (A-Z)", Selected = true } });

				// Runs the page's appearing logic, which reads the groups and the selected
				// options.
				page.SendAppearing();

				// Only the group with an Id remains.
				Assert.Equal(new[] { brand }, page.FilterGroups);
				Assert.Equal("Berry Farm", page.SelectedBrandOption.Name);
				Assert.Equal("Name (A-Z)", page.SelectedSortOption.Name);
			}

			/// <summary>
			/// The search page's drill-down row from a response whose department group comes
			/// without items: the row is empty.
			/// </summary>
			[Fact]
			public void SearchDrillDown_ADepartmentGroupWithoutItemsShowsAnEmptyRow()
			{
				var page = new SearchProductsPage { SearchKey = "berries" };

				// The department group has no items list at all.
				page.SetupTopNavigationItems(new SearchWebResponse { FilterGroups = new List<FilterGroup> { new FilterGroup { Id = "departmentFilterGroup" } } });

				Assert.Empty(page.Categories);
			}
		}

		public class ValidationEntryField
		{
			public ValidationEntryField() => FormsForTests.Init();

			[Fact]
			public void Validator_RejectsBadInputAndSaysWhy()
			{
				var entry = new ValidationEntry();

				// Each failed check leaves its reason in ErrorMessage until the next check.
				Assert.False(entry.Validator(ValidationEntry.ValidationModes.IsPhone, "555 1234"));
				Assert.Equal("Incomplete phone number (U.S. Only)", entry.ErrorMessage);
				Assert.False(entry.Validator(ValidationEntry.ValidationModes.IsEmail, "shopper@"));
				Assert.Equal("Incomplete e-mail address", entry.ErrorMessage);
				Assert.False(entry.Validator(ValidationEntry.ValidationModes.IsZip, "1000"));
				Assert.False(entry.Validator(ValidationEntry.ValidationModes.IsRequired, ""));
				Assert.True(entry.Validator(ValidationEntry.ValidationModes.IsPhone, "(555) 123-4567"));
				// With mode None, even empty text passes.
				Assert.True(entry.Validator(ValidationEntry.ValidationModes.None, ""));
			}

			[Fact]
			public void Typing_RaisesThePlaceholderAsTheLabelAndClearingHidesIt()
			{
				var entry = new ValidationEntry();
				entry.TextEntry.Placeholder = "First name";

				// Typing text shows the label, and the label shows the placeholder.
				entry.TextEntry.Text = "Ada";
				Assert.True(entry.ErrorLabelProperty.IsVisible);
				Assert.Equal("First name", entry.ErrorLabelProperty.Text);

				entry.TextEntry.Text = "";
				// Clearing the text hides the label again.
				Assert.False(entry.ErrorLabelProperty.IsVisible);
			}

			[Fact]
			public void ZipField_KeepsOnlyFiveCharacters()
			{
				var entry = new ValidationEntry { ValidationMode = ValidationEntry.ValidationModes.IsZip };

				// Six characters are typed into a zip field; both the control's Text and the inner
				// entry keep only the first five.
				entry.TextEntry.Text = "100012";

				Assert.Equal("10001", entry.Text);
				Assert.Equal("10001", entry.TextEntry.Text);
			}
		}

		[Fact]
		public void ExpiryPicker_ClearingItsMinimumKeepsTheChosenDate()
		{
			// The picker's XAML names styles that the app's Application holds, as on the device.
			FormsForTests.Init();
			// Registers the Android resource provider so the picker's style lookups can resolve.
			DependencyService.Register<ISystemResourcesProvider, Xamarin.Forms.Platform.Android.SystemResourcesProvider>();
			// Application.Current is set before the picker is built so that its XAML finds the
			// styles in the application's resources.
			Application.Current = new FormsApp();
			var picker = new MonthYearPickerView { Date = new DateTime(2030, 7, 1), MaxDate = new DateTime(2056, 12, 1), MinDate = new DateTime(2026, 1, 1) };

			picker.MinDate = null;

			// Clearing the minimum must not reset or clamp the chosen date.
			Assert.Equal(new DateTime(2030, 7, 1), picker.Date);
		}
	}

	/// <summary>
	/// The least of a device that Xamarin.Forms needs to create and bind views in a test: work
	/// for the UI thread runs at once on the calling thread, and no timer, web or file is used.
	/// </summary>
	static class FormsForTests
	{
		/// <summary>
		/// Guards the check and the set, so that tests running in parallel install the services
		/// only once.
		/// </summary>
		static readonly object gate = new object();
		static bool initialized;

		public static void Init()
		{
			lock (gate)
			{
				if (initialized)
					return;
				// The services are set once for the whole process and shared by every test that
				// builds views.
				Device.PlatformServices = new TestPlatformServices();
				initialized = true;
			}
		}

		class TestPlatformServices : IPlatformServices
		{
			/// <summary>
			/// Never asks for marshalling, so bindings update on the calling thread.
			/// </summary>
			public bool IsInvokeRequired => false;
			public string RuntimePlatform => "Test";
			public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

			/// <summary>
			/// Runs the action inline, so a test sees its effect as soon as the call returns.
			/// </summary>
			public void BeginInvokeOnMainThread(Action action) => action();
			/// <summary>
			/// Animations and timers are not supported; a view that needs one fails the test.
			/// </summary>
			public Ticker CreateTicker() => throw new NotSupportedException();
			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
			/// <summary>
			/// Returns the input unchanged rather than hashing it.
			/// </summary>
			public string GetHash(string input) => input;
			public string GetMD5Hash(string input) => input;
			/// <summary>
			/// Every named font size is 14, whatever size or element is asked for.
			/// </summary>
			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
			public Color GetNamedColor(string name) => Color.Default;
			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
			public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
			public void OpenUriAction(Uri uri) => throw new NotSupportedException();
			public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
			public void QuitApplication() { }
			/// <summary>
			/// Native sizes are empty; layout sizes are not checked by these tests.
			/// </summary>
			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
		}
	}
}
