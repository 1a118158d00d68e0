using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using BELLERIA.Data;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// Rules of the Android app (006 EvdeRio) that decide something without a screen: the tip
	/// field's input filter, the form validators, the product warning text and the cart summary's
	/// lines.
	/// </summary>
	public class AppRulesTests
	{
		/// <summary>
		/// The custom tip field as FDRTipSelectorFragment sets it (4 whole digits, 2 decimals): the
		/// field's text dest, its selection [dstart, dend) replaced by what is typed. Android keeps
		/// the typed text when the filter answers null, and the field as it was when it answers the
		/// replaced part of its text.
		/// </summary>
		[Theory]
		[InlineData("123", 3, 3, "4", true)]
		[InlineData("1234", 4, 4, "5", false)]
		[InlineData("12", 2, 2, ".", true)]
		[InlineData("12.3", 4, 4, "4", true)]
		[InlineData("12.34", 5, 5, "5", false)]
		[InlineData("12.5", 4, 4, ".", false)]
		[InlineData("1234.5", 0, 0, "1", false)]
		[InlineData("1234.5", 0, 4, "9", true)]
		[InlineData("", 0, 0, "12.345", false)]
		[InlineData("", 0, 0, "a", false)]
		[InlineData("12.34", 4, 5, "", true)]
		[InlineData("1234.5", 4, 5, "", false)]
		public void TipFilter_KeepsFourWholeDigitsAndTwoDecimals(string text, int dstart, int dend, string typed, bool kept)
		{
			var filter = new DecimalDigitsInputFilter(4, 2);

			var answer = filter.FilterFormatted(new Java.Lang.String(typed), 0, typed.Length, new SpannableStringBuilder(text), dstart, dend);

			if (kept)
				Assert.Null(answer);
			else
				Assert.Equal(text.Substring(dstart, dend - dstart), answer.ToString());
		}

		[Fact]
		public void Validators_ZipCountsDigitsPhoneNeedsTheMaskEmailADottedDomain()
		{
			Assert.Equal("Zip code cannot be empty", ValidationHelpersAndroid.ValidateZip("").ValidationMessage);
			Assert.True(ValidationHelpersAndroid.ValidateZip("10001").IsValid);
			Assert.True(ValidationHelpersAndroid.ValidateZip("10-001").IsValid);
			Assert.Equal("Invalid zip code", ValidationHelpersAndroid.ValidateZip("1000").ValidationMessage);
			Assert.Equal("Invalid zip code", ValidationHelpersAndroid.ValidateZip("100012").ValidationMessage);

			Assert.Equal("Required (Enter a U.S. phone number only)", ValidationHelpersAndroid.ValidatePhone(null).ValidationMessage);
			Assert.Null(ValidationHelpersAndroid.ValidatePhone("(555) 123-4567"));
			Assert.Equal("Incomplete phone number (U.S. Only)", ValidationHelpersAndroid.ValidatePhone("555-123-4567").ValidationMessage);
			Assert.Equal("5551234567", ValidationHelpersAndroid.RemoveSpecialChars("(555) 123-4567"));

			Assert.Null(ValidationHelpersAndroid.ValidateEmail("shopper+1@grocer.example"));
			Assert.Equal("Incomplete e-mail address", ValidationHelpersAndroid.ValidateEmail("shopper@localhost").ValidationMessage);
		}

		[Fact]
		public void Password_NeedsSixCharactersOnlyForANewAccount()
		{
			Assert.Equal("Password must be at least 6 characters", ValidationHelpersAndroid.ValidatePassword("abc12").ValidationMessage);
			Assert.Null(ValidationHelpersAndroid.ValidatePassword("abc123"));
			Assert.Null(ValidationHelpersAndroid.ValidatePassword("abc", HelperMethods.AccessMode.Login));
			Assert.Equal("Required", ValidationHelpersAndroid.ValidatePassword("", HelperMethods.AccessMode.Login).ValidationMessage);
		}

		/// <summary>Only a zip of exactly five characters is looked up; these cases never reach the network.</summary>
		[Fact]
		public async Task ZipCodeSetter_CutsALongZipAndRefusesAShortOne()
		{
			var address = new Address { City = "Hoboken" };
			Assert.True(await ValidationHelpersAndroid.ZipCodeSetter("100012", address));
			Assert.Equal("10001", address.PostalCode);

			Assert.False(await ValidationHelpersAndroid.ZipCodeSetter("1000", address));
			Assert.Equal("1000", address.PostalCode);
			Assert.Equal("Hoboken", address.City);

			Assert.False(await ValidationHelpersAndroid.ZipCodeSetter(null, address));
		}

		[Fact]
		public void ProductWarning_JoinsNoticesInFixedOrderAndLabelsTheEarliestDelivery()
		{
			ProductDetail Detail(params (string type, string text)[] notices) =>
				new ProductDetail { ProductWarningMessages = notices.Select(n => new ProductWarningMessage { Type = n.type, Description = n.text }).ToList() };

			Assert.Equal("Order by noon\nKeep frozen\nWeekends only\nEarliest Delivery: Tue", HelperMethods.GetProductWarningMsg(Detail(
				("EARLIEST_AVAILABILITY_NOTICE", "Tue"), ("DAY_OF_THE_WEEK_NOTICE", "Weekends only"),
				("DELIVERY_NOTE", "Keep frozen"), ("PLATTER_CUTOFF_NOTICE", "Order by noon"))));
			Assert.Equal("Earliest Delivery: Tue", HelperMethods.GetProductWarningMsg(Detail(("DELIVERY_NOTE", ""), ("EARLIEST_AVAILABILITY_NOTICE", "Tue"))));
			Assert.Equal("", HelperMethods.GetProductWarningMsg(Detail(("OTHER", "Ignored"))));
			Assert.Equal("", HelperMethods.GetProductWarningMsg(null));
		}

		/// <summary>
		/// A sponsored product ahead of its slot in a product list (the group sale's, the delivery
		/// pass's) moves to that slot once: the fifth place, the first of the shared slots.
		/// </summary>
		[Fact]
		public void ProductCards_ASponsoredProductTakesItsSlotOnce()
		{
			var products = Enumerable.Range(0, 12).Select(i => new Product { ProdId = "p" + i, IsFeatured = i == 0, SkuInfo = new SkuInfo { Available = 0 } }).ToList();
			var adapter = new ProductCardAdapter(null, products, null, false, false);
			Assert.Equal(new[] { "p1", "p2", "p3", "p4", "p0", "p5", "p6", "p7", "p8", "p9", "p10", "p11" }, adapter.allProducts.Select(p => p.ProdId));
		}

		/// <summary>
		/// The shop list's refine by tags (ProductCardAdapter): a product carrying two of the picked
		/// tags shows once, and the list keeps its order.
		/// </summary>
		[Fact]
		public async Task ShopRefine_APickedTagsProductShowsOnceInItsPlace()
		{
			var products = new[] { new Product { ProdId = "a", Tags = "Organic,Local" }, new Product { ProdId = "b", Tags = "Local" }, new Product { ProdId = "c", Tags = "Organic" } };
			var tags = new[] { "Organic", "Local" }.Select(t => new Refine.FilterOption { Type = Refine.SortType.TAG, Name = t }).ToList();

			var shown = await ProductRefineSorting.SortAscending(tags, null, products.ToList());

			Assert.Equal(new[] { "a", "b", "c" }, shown.Select(p => p.ProdId));
		}

		/// <summary>
		/// The search's filters (SearchFragment) as sent to the server: two options of one group go
		/// in that group's one list, beside the department drilled into.
		/// </summary>
		[Fact]
		public void SearchFilters_OptionsOfOneGroupShareItsList()
		{
			var search = new SearchFragment("berries") { SelectedDepartmentOption = new Refine.FilterOption { Id = "fru" } };
			search.FilterOptions = new[] { "tag_organic", "tag_local" }.Select(id => new Refine.FilterOption { Id = id, GroupId = "tagFilterGroup" }).ToList();

			var ids = search.SetupSelectedFilterIds();

			Assert.Equal(new[] { "tag_organic", "tag_local" }, ids["tagFilterGroup"]);
			Assert.Equal(new[] { "fru" }, ids["departmentFilterGroup"]);
		}

		/// <summary>
		/// The search's drill-down lists (SearchFragment) from a response whose department group
		/// comes without items: no departments, and the categories are still read.
		/// </summary>
		[Fact]
		public void SearchNavigation_ADepartmentGroupWithoutItemsGivesNoDepartments()
		{
			var search = new SearchFragment("berries");
			var berries = new FilterGroupItem { Id = "fru_ber", Label = "Berries" };
			var groups = new[] { new FilterGroup { Id = "departmentFilterGroup" }, new FilterGroup { Id = "categoryFilterGroup", FilterGroupItems = new[] { berries }.ToList() } };

			search.SetupTopNavigationItems(new SearchWebResponse { FilterGroups = groups.ToList() });

			Assert.Empty(search.FilterDepartments);
			Assert.Equal(new[] { "fru_ber" }, search.FilterCategories.Select(o => o.Id));
		}

		/// <summary>
		/// The search (SearchFragment) recreated from its saved state, as after a rotation or a
		/// process restore: the same term, drill-down and filters.
		/// </summary>
		[Fact]
		public void SearchState_ARecreatedSearchKeepsItsTermAndFilters()
		{
			var search = new SearchFragment("berries") { SelectedDepartmentOption = new Refine.FilterOption { Id = "fru" }, ShouldDisplayFilterCategories = true };
			search.FilterOptions = new[] { new Refine.FilterOption { Id = "tag_organic", GroupId = "tagFilterGroup" } }.ToList();
			var state = new Android.OS.Bundle();
			search.OnSaveInstanceState(state);

			var recreated = new SearchFragment();
			recreated.OnCreate(state);
			var again = new Android.OS.Bundle();
			recreated.OnSaveInstanceState(again);

			Assert.Equal("berries", again.GetString("searchTerm"));
			Assert.True(recreated.ShouldDisplayFilterCategories);
			Assert.Equal(new[] { "fru" }, recreated.SetupSelectedFilterIds()["departmentFilterGroup"]);
			Assert.Equal(new[] { "tag_organic" }, recreated.SetupSelectedFilterIds()["tagFilterGroup"]);
		}

		/// <summary>
		/// The checkout's tip choices (BaseCheckoutFragment) on a phone whose decimal separator is a
		/// comma: the half-dollar steps of the default range stay half-dollar steps.
		/// </summary>
		[Fact]
		public void TipOptions_KeepHalfDollarStepsOnACommaDecimalPhone()
		{
			var culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var options = new SessionConfiguration().TipOptions(12);

				Assert.Equal(new[] { 0, 0.5, 1, 1.5 }, options.Take(4));
				Assert.Equal(new[] { 10.0, 11, 12 }, options.Skip(options.Count - 3));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// Optional lines show only with an amount; credits are shown as deductions; the donation
		/// line shows for any non-zero value; a DeliveryPass-only cart hides the estimate marks.
		/// </summary>
		[Fact]
		public void CartSummary_ShowsOptionalLinesOnlyWithAnAmount()
		{
			var culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			try
			{
				var full = SummaryOf(new CartDetail
				{
					TotalSavedAmount = 3m,
					Donation = -1m,
					DeliveryPassCartOnly = true,
					Discounts = { new CartDiscount { Type = DiscountType.PROMO, Amount = 5m } },
					SummaryLineCharges = { new CartLineCharge { Label = "Credit Applied", Amount = 2.5m }, new CartLineCharge { Label = "Fuel Surcharge", Amount = 1.99m } },
				});
				Assert.Equal(ViewStates.Visible, full.SavingsLine.Visibility);
				Assert.Equal(ViewStates.Visible, full.PromoLine.Visibility);
				Assert.Equal("-$5.00", full.PromoCode.Text);
				Assert.Equal("-$2.50", full.StoreCredit.Text);
				Assert.Equal("$1.99T", full.FuelSurchargeFeeText.ContentDescription);
				Assert.Equal(ViewStates.Visible, full.DonationLine.Visibility);
				Assert.Equal(ViewStates.Gone, full.GiftCardLine.Visibility);
				Assert.Equal(ViewStates.Invisible, full.CartSubtotalAsterisk.Visibility);
				Assert.Equal(ViewStates.Invisible, full.CartEstimatedTotalAsterisk.Visibility);

				var plain = SummaryOf(new CartDetail { Donation = 0m });
				foreach (var line in new View[] { plain.SavingsLine, plain.PromoLine, plain.StoreCreditLine, plain.GiftCardLine, plain.StateTaxView, plain.FuelSurchargeLine, plain.DonationLine, plain.DeliveryPremiumLine })
					Assert.Equal(ViewStates.Gone, line.Visibility);
				Assert.Equal(ViewStates.Visible, plain.CartSubtotalAsterisk.Visibility);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void CartSummary_PremiumLineShowsAWaivedFeeEvenAtZero()
		{
			var waived = SummaryOf(new CartDetail { SummaryLineCharges = { new CartLineCharge { Label = "Delivery Premium", Amount = 0m, Waived = true } } });
			Assert.Equal(ViewStates.Visible, waived.DeliveryPremiumLine.Visibility);
			Assert.Equal("Premium Fee (waived):", waived.DeliveryPremiumLabel.Text);

			var charged = SummaryOf(new CartDetail { SummaryLineCharges = { new CartLineCharge { Label = "Delivery Premium", Amount = 4m } } });
			Assert.Equal(ViewStates.Visible, charged.DeliveryPremiumLine.Visibility);
			Assert.Equal("Premium Fee:", charged.DeliveryPremiumLabel.Text);
		}

		/// <summary>CartHelper.SetCartSummary on a holder whose views are all visible.</summary>
		static CartSummaryHolder SummaryOf(CartDetail cart)
		{
			var holder = new CartSummaryHolder();
			foreach (var property in typeof(CartSummaryHolder).GetProperties())
			{
				if (property.PropertyType == typeof(TextView))
					property.SetValue(holder, new TextView(Application.Context));
				else if (property.PropertyType == typeof(RelativeLayout))
					property.SetValue(holder, new RelativeLayout(Application.Context));
			}
			CartHelper.SetCartSummary(holder, new CartSummaryViewModel(cart));
			return holder;
		}
	}
}
