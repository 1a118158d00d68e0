/*
 * Fixed string keys that pick catalog categories: the home page, top-rated, sale and deal lists,
 * and the listing of all shops.
 */
namespace BELLERIA.Data
{
	public static class CategoryIds
	{
		public const string HomeCategoryID = "hom";
		public const string TopRatedFruitCategoryID = "fru_top_rated";
		public const string TopRatedVegCategoryID = "veg_top_rated";
		public const string DealsInMeatCategoryID = "deals_in_meat";
		public const string TopRatedSeaCategoryID = "sea_top_rated";
		public const string DairySaleCategoryID = "dai_sale";
		public const string ReadyToCookCategoryID = "rtc_popular";
		public const string WinesSpiritsCategoryID = "vin_deals";
		/// <summary>
		/// FreshDeals and AllShops lack the CategoryID suffix; use them as named.
		/// </summary>
		public const string FreshDeals = "fresh_deals";
		public const string AllShops = "all_shops";
	}
}
