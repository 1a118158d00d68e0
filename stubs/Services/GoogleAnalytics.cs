// Stand-in for Google Analytics of Google Play services (a service, not rebuilt here): hits are built as field maps and kept by the tracker (Hits) so a test can read them; nothing is sent.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Gms.Analytics.Ecommerce;

namespace Android.Gms.Analytics
{
	public class GoogleAnalytics
	{
		static readonly GoogleAnalytics instance = new GoogleAnalytics();

		/// <summary>
		/// This stub ignores the context and gives every caller the same shared instance.
		/// </summary>
		public static GoogleAnalytics GetInstance(Context context) => instance;

		public int LocalDispatchPeriod { get; private set; }

		/// <summary>
		/// The period is only stored here, while Google Analytics sends queued hits at this
		/// interval.
		/// </summary>
		public void SetLocalDispatchPeriod(int seconds)
		{
			LocalDispatchPeriod = seconds;
		}

		public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
	}

	public class Tracker
	{
		readonly List<IDictionary<string, string>> hits = new List<IDictionary<string, string>>();
		string screenName;

		internal Tracker(string trackingId)
		{
			TrackingId = trackingId;
		}

		public string TrackingId { get; }

		public bool ExceptionReportingEnabled { get; private set; }

		/// <summary>The hits sent so far, each with the tracking id and the screen name the tracker had.</summary>
		public IReadOnlyList<IDictionary<string, string>> Hits
		{
			get { lock (hits) return hits.ToArray(); }
		}

		/// <summary>
		/// This stub only records the flag, while Google Analytics' tracker installs a handler that
		/// reports uncaught exceptions as hits.
		/// </summary>
		public void EnableExceptionReporting(bool enable)
		{
			ExceptionReportingEnabled = enable;
		}

		public void SetScreenName(string name)
		{
			screenName = name;
		}

		public void Send(IDictionary<string, string> hit)
		{
			var copy = new Dictionary<string, string>(hit) { ["&tid"] = TrackingId };
			if (screenName != null && !copy.ContainsKey("&cd"))
				copy["&cd"] = screenName;
			lock (hits)
				hits.Add(copy);
		}
	}

	public static class HitBuilders
	{
		/// <summary>A hit's fields (measurement-protocol names), its products, impressions and promotions.</summary>
		public class HitBuilder
		{
			readonly Dictionary<string, string> fields = new Dictionary<string, string>();
			readonly List<Product> products = new List<Product>();
			readonly List<Promotion> promotions = new List<Promotion>();
			readonly List<KeyValuePair<string, List<Product>>> impressions = new List<KeyValuePair<string, List<Product>>>();
			ProductAction productAction;

			protected HitBuilder(string hitType)
			{
				fields["&t"] = hitType;
			}

			protected void Set(string name, string value)
			{
				fields[name] = value;
			}

			public HitBuilder SetCustomDimension(int index, string dimension)
			{
				Set("&cd" + index, dimension);
				return this;
			}

			public HitBuilder AddProduct(Product product)
			{
				products.Add(product);
				return this;
			}

			public HitBuilder SetProductAction(ProductAction action)
			{
				productAction = action;
				return this;
			}

			public HitBuilder AddImpression(Product product, string impressionList)
			{
				var list = impressions.FirstOrDefault(l => l.Key == impressionList).Value;
				if (list == null)
					impressions.Add(new KeyValuePair<string, List<Product>>(impressionList, list = new List<Product>()));
				list.Add(product);
				return this;
			}

			public HitBuilder AddPromotion(Promotion promotion)
			{
				promotions.Add(promotion);
				return this;
			}

			public HitBuilder SetPromotionAction(string action)
			{
				Set("&promoa", action);
				return this;
			}

			public IDictionary<string, string> Build()
			{
				var hit = new Dictionary<string, string>(fields);
				if (productAction != null)
					foreach (var f in productAction.Fields)
						hit[f.Key] = f.Value;
				for (int i = 0; i < products.Count; i++)
					foreach (var f in products[i].Fields)
						hit["&pr" + (i + 1) + f.Key] = f.Value;
				for (int i = 0; i < impressions.Count; i++)
				{
					if (impressions[i].Key != null)
						hit["&il" + (i + 1) + "nm"] = impressions[i].Key;
					for (int j = 0; j < impressions[i].Value.Count; j++)
						foreach (var f in impressions[i].Value[j].Fields)
							hit["&il" + (i + 1) + "pi" + (j + 1) + f.Key] = f.Value;
				}
				for (int i = 0; i < promotions.Count; i++)
					foreach (var f in promotions[i].Fields)
						hit["&promo" + (i + 1) + f.Key] = f.Value;
				return hit;
			}
		}

		public class EventBuilder : HitBuilder
		{
			public EventBuilder() : base("event")
			{
			}

			public EventBuilder SetCategory(string category)
			{
				Set("&ec", category);
				return this;
			}

			public EventBuilder SetAction(string action)
			{
				Set("&ea", action);
				return this;
			}

			public EventBuilder SetLabel(string label)
			{
				Set("&el", label);
				return this;
			}
		}

		public class ScreenViewBuilder : HitBuilder
		{
			public ScreenViewBuilder() : base("screenview")
			{
			}
		}
	}
}

namespace Android.Gms.Analytics.Ecommerce
{
	/// <summary>A product in a hit: its fields by their measurement-protocol suffixes.</summary>
	public class Product
	{
		internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

		Product Set(string name, string value)
		{
			Fields[name] = value;
			return this;
		}

		public Product SetId(string id) => Set("id", id);
		public Product SetName(string name) => Set("nm", name);
		public Product SetCategory(string category) => Set("ca", category);
		public Product SetBrand(string brand) => Set("br", brand);
		public Product SetPrice(double price) => Set("pr", price.ToString(CultureInfo.InvariantCulture));
		public Product SetQuantity(int quantity) => Set("qt", quantity.ToString(CultureInfo.InvariantCulture));
		public Product SetPosition(int position) => Set("ps", position.ToString(CultureInfo.InvariantCulture));
		public Product SetCustomDimension(int index, string value) => Set("cd" + index, value);
	}

	public class ProductAction
	{
		internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

		public ProductAction(string action)
		{
			Fields["&pa"] = action;
		}

		ProductAction Set(string name, string value)
		{
			Fields[name] = value;
			return this;
		}

		public ProductAction SetProductActionList(string list) => Set("&pal", list);
		public ProductAction SetCheckoutStep(int step) => Set("&cos", step.ToString(CultureInfo.InvariantCulture));
		public ProductAction SetCheckoutOptions(string options) => Set("&col", options);
		public ProductAction SetTransactionId(string id) => Set("&ti", id);
		public ProductAction SetTransactionAffiliation(string affiliation) => Set("&ta", affiliation);
		public ProductAction SetTransactionRevenue(double revenue) => Set("&tr", revenue.ToString(CultureInfo.InvariantCulture));
		public ProductAction SetTransactionShipping(double shipping) => Set("&ts", shipping.ToString(CultureInfo.InvariantCulture));
		public ProductAction SetTransactionTax(double tax) => Set("&tt", tax.ToString(CultureInfo.InvariantCulture));
		public ProductAction SetTransactionCouponCode(string coupon) => Set("&tcc", coupon);
	}

	public class Promotion
	{
		internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

		Promotion Set(string name, string value)
		{
			Fields[name] = value;
			return this;
		}

		public Promotion SetId(string id) => Set("id", id);
		public Promotion SetName(string name) => Set("nm", name);
		public Promotion SetCreative(string creative) => Set("cr", creative);
		public Promotion SetPosition(string position) => Set("ps", position);
	}
}
