// Stand-in for the shop's mobile API server, which can't be had here: the shop's rules for orders (delivery area, fees, tax, promo codes, stock, delivery hours), and the one call that maps the order areas.
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;

namespace ApiServer
{
	public static class Shop
	{
		public const string Name = "EVDERIO";
		public const string WinesAffiliate = "BELLERIA WINES";
		public const decimal OrderMinimum = 30m;
		public const decimal DeliveryFee = 5.99m;
		public const decimal PremiumFee = 2.99m;
		public const decimal ExpressFee = 9.99m;
		/// <summary>
		/// Sales tax, charged on alcohol only (groceries are not taxed).
		/// </summary>
		public const decimal TaxRate = 0.08875m;
		public const decimal MaxTip = 50m, MaxDonation = 100m;

		/// <summary>
		/// Zip prefixes delivered to, and the state each lies in: each state's part of the area is stocked from its own plant.
		/// </summary>
		public static readonly Dictionary<string, string> ServedZipPrefixes = new Dictionary<string, string>
		{
			{ "100", "NY" }, { "101", "NY" }, { "102", "NY" }, { "104", "NY" }, { "110", "NY" }, { "111", "NY" },
			{ "112", "NY" }, { "113", "NY" }, { "114", "NY" }, { "116", "NY" }, { "070", "NJ" }, { "073", "NJ" },
		};

		/// <summary>
		/// Express delivery (within the next hours) reaches Manhattan and Brooklyn only.
		/// </summary>
		public static readonly string[] ExpressZipPrefixes = { "100", "101", "112" };

		/// <summary>
		/// Unattended delivery (left at the door) is offered outside Manhattan.
		/// </summary>
		public static readonly string[] UnattendedZipPrefixes = { "104", "110", "111", "112", "113", "114", "116", "070", "073" };

		/// <summary>
		/// Alcohol can be delivered in New York State only.
		/// </summary>
		public const string AlcoholState = "NY";

		public class PromoCode
		{
			public string Code, Description;
			public decimal Amount, Percent, MinSubtotal;
		}

		public static readonly List<PromoCode> PromoCodes = new List<PromoCode>
		{
			new PromoCode { Code = "WELCOME10", Description = "$10 off your order of $50 or more", Amount = 10m, MinSubtotal = 50m },
			new PromoCode { Code = "FRESH5", Description = "5% off your order", Percent = 5m },
		};

		/// <summary>
		/// Units in stock of the products that run short; the others are plentiful. An unavailable
		/// catalog product has none.
		/// </summary>
		public static readonly Dictionary<string, decimal> Stock = new Dictionary<string, decimal>
		{
			{ "fru_ber_rasp", 3 }, { "mea_fsh_cod", 2 }, { "bak_pas_crois", 4 }, { "dai_egg_free", 2 },
		};

		public const decimal Plenty = 999;

		/// <summary>
		/// Standard delivery windows: two hours each, 7 am to 11 pm, over the next days.
		/// </summary>
		public static readonly int[] WindowStartHours = { 7, 9, 11, 13, 15, 17, 19, 21 };
		public const int WindowHours = 2, DaysAhead = 7, CutoffHoursBefore = 2;
		/// <summary>
		/// Express windows: one hour each, starting from the next whole hour for the next hours, 8 am to 10 pm.
		/// </summary>
		public const int ExpressWindows = 4, ExpressFirstHour = 8, ExpressLastHour = 22;
		public const int SlotCapacity = 10;

		public static TimeZoneInfo Zone => TimeZoneInfo.FindSystemTimeZoneById("America/New_York");

		public static string ZipState(string zip)
		{
			zip = zip?.Trim() ?? "";
			return zip.Length == 5 && zip.All(char.IsDigit) && ServedZipPrefixes.TryGetValue(zip.Substring(0, 3), out var state) ? state : null;
		}

		public static bool Delivers(string zip) => ZipState(zip) != null;

		public static bool ExpressReaches(string zip) => Delivers(zip) && ExpressZipPrefixes.Contains(zip.Trim().Substring(0, 3));

		public static bool UnattendedReaches(string zip) => Delivers(zip) && UnattendedZipPrefixes.Contains(zip.Trim().Substring(0, 3));

		public static List<ServiceType> ServiceTypes(string zip, string type)
		{
			if (!Delivers(zip))
				return new List<ServiceType>();
			var corporate = type == "CORP" || type == "CORPORATE";
			return new List<ServiceType> { corporate ? ServiceType.CORPORATE : ServiceType.HOME, ServiceType.FDX };
		}

		/// <summary>
		/// The order areas (cart, checkout, orders, account...) in one call from Program.cs; the
		/// hosted payment form page is mapped on the app itself.
		/// </summary>
		public static void Map(Api api, WebApplication app)
		{
			// Timeslot's delivery-zone times (written out with the slots) ask the platform for the zone.
			Talvador.Core.Providers.FindSystemTimeZoneById ??= TimeZoneInfo.FindSystemTimeZoneById;
			AddressRoutes.Map(api, app);
			TimeslotRoutes.Map(api);
			PaymentRoutes.Map(api, app);
			CheckoutRoutes.Map(api);
			OrderRoutes.Map(api);
			DeliveryPassRoutes.Map(api);
			CreditRoutes.Map(api);
			HelpRoutes.Map(api);
		}
	}
}
