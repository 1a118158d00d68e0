/*
 * Locally stored pricing, unit, rating and availability data for one product, keyed by ProdId.
 */
using System.Collections.Generic;
using BELLERIA.Data;
using SQLite;
using Talvador.Core;

namespace BELLERIA.Data
{
	[DatabaseMapped]
	public class SkuInfo
	{
		[PrimaryKey]
		public string ProdId { get; set; }
		public string Sku { get; set; }

		public decimal? BasePrice { get; set; }
		public decimal? PromoPrice { get; set; }

		public string SalesUnit { get; set; }
		public string SalesUnitDesc { get; set; }
		public string UnitPriceText { get; set; }
		public string ScalePriceDesc { get; set; }

		public int? Rating { get; set; }
		public int? Freshness { get; set; }
		public bool Taxable { get; set; }

		public bool LimitedQuantity { get; set; }

		public AlcoholType? AlcoholType { get; set; }

		public int? SustainabilityRating { get; set; }

		public string GroupId { get; set; }

		public int? Available { get; set; }

		public ECoupon Coupon { get; set; }

		public int? Inventory { get; set; }
		public string BasePriceUnit { get; set; }

		/// <summary>
		/// Not stored as a column; it casts the stored integer to the enum and keeps null as null.
		/// Any integer casts without error, even one that matches no named member.
		/// </summary>
		[Ignore]
		[DontCompareForUpdate]
		public AvailableEnum? AvailableEnum {
			get {
				if (!Available.HasValue) return null;
				return (AvailableEnum)Available.GetValueOrDefault();
			}
		}
	}

}
