/*
 * Holds the refine option models and applies a user's sort and filter selections to products.
 * SortAscending folds the selected options into a single sort key and a list of filter strings. If
 * any TAG or TAGSORTBY option is selected, it sorts and filters the given list locally. Otherwise
 * it asks the browse service for matching product ids and turns them into products. GetAllBrands
 * and GetAllTags gather the distinct values in a list to offer as choices.
 */
using System;
using System.Collections.Generic;
using Talvador.Core;
using System.Net;
using System.Threading.Tasks;
using System.Linq;


namespace BELLERIA.Data
{
	public class WineAttributes
	{
		public string Country;
		public List<string> Type;
		public string Importer;
		public string AlchoholContent;
	}

	public class FeedPage
	{	
		public string  Title{ get; set;}
		public string Type{ get; set;}
		public List<FeedSection>  Sections { get; set;}


	}


	public class Refine
	{
		



	
		/// <summary>
		/// A group of filter options. NameDecoded turns HTML entities in Name back into text; for
		/// example, "Fruit &amp;amp; Veg" becomes "Fruit &amp; Veg".
		/// </summary>
		public class FilterCategory{

			public String Name
			{ get; set; }

			public string NameDecoded
			{
				get{ return WebUtility.HtmlDecode (Name);}
			}
			public String Id
			{ get; set; }

			public List<FilterOption> FilterOptions
			{ get; set ;}


			public bool SupportsMultipleSelection
			{ get; set; }




		}

		public class FilterOption
		{


			public string Name
			{ get; set; }

			public string NameDecoded
			{
				get{ return WebUtility.HtmlDecode (Name);}
			}

			public string Code
			{ get; set; }

			public string Id
			{ get; set; }

			/// <summary>
			/// Two options are equal when both Name and Id match, ignoring Code, Type, label and
			/// selection. List lookups such as Contains and Remove use this equality.
			/// </summary>
			public override bool Equals (object obj)
			{
				var optionObject = obj as FilterOption;

				if (optionObject == null)
					return false;

				return optionObject.Name == this.Name  && optionObject.Id == this.Id;
			}

			public SortType Type
			{ get; set; }

			public bool isSelected
			{ get; set; }


			public String Label
			{ get; set ;}
			public string GroupId
			{ get; set ;}
			public int HitCount
			{ get; set; }



		}


		/// <summary>
		/// SORTBY and NUTRITION set the sort key, FILTERBY adds a filter, and TAGSORTBY and TAG do
		/// the same while also forcing local sorting.
		/// </summary>
		public enum SortType
		{ SORTBY, FILTERBY,NUTRITION,TAG,TAGSORTBY }

	}

	public static class ProductRefineSorting
	{
		/// <summary>
		/// allSelected must be non-null. When several options set the sort key, the last one wins,
		/// while filters accumulate. With no selections, the server is asked with a null sort key
		/// and no filters.
		/// </summary>
		public static async Task<List<Product>>  SortAscending(List<Refine.FilterOption> allSelected,string catId = null,List<Product> list =null, Refine.FilterOption androidSelection = null)
		{

			string sortBy = null;
			bool sortLocally = false;
			List<string> filters = new List<string> ();
			for (int j = 0; allSelected.Count > j; j++) {

				if (allSelected [j].Type == Refine.SortType.SORTBY)
				{
					// Id is used when present, with Code as the fallback.
					sortBy = allSelected [j].Id == null ? allSelected [j].Code : allSelected [j].Id;
				}

				else if (allSelected [j].Type == Refine.SortType.NUTRITION)
					sortBy = allSelected [j].Name;

				else if (allSelected [j].Type == Refine.SortType.FILTERBY)
					filters.Add (allSelected [j].Id == null ? allSelected [j].Code : allSelected [j].Id);

				else if (allSelected [j].Type == Refine.SortType.TAGSORTBY) {
					// Any tag option switches the whole call to local mode. SORTBY and FILTERBY
					// picks are then applied to the local list as well, using their Id or Code as
					// the key.
					sortLocally = true;
					sortBy = allSelected [j].Name;
				}

				else if (allSelected [j].Type == Refine.SortType.TAG) {
					sortLocally = true;
					filters.Add (allSelected [j].Name);
				}

			}

				
			if (sortLocally)
			{
			
				// Works on a copy, so the caller's list isn't reordered; a null list gives an
				// empty result.
				List<Product> sortedList = null;
				if (list == null)
				sortedList= new List<Product>();
				else
				sortedList = new List<Product>(list);


				// Only the keys Name, Price and Sale act locally, and any other key keeps the
				// input order. "Name" sorts by BrandName, not by the product name.
				if(sortBy == "Name"){

					sortedList = sortedList.OrderBy (o => o.BrandName).ToList();
				}
				else if(sortBy == "Price"){

					sortedList = sortedList.OrderBy (o => o.CurrentPrice).ToList();

				}
				else if(sortBy == "Sale"){

					// Sale filters instead of sorting: only products whose TagsArray contains
					// "Sale" remain, in their input order.
					sortedList = sortedList.Where (p => p.TagsArray != null && p.TagsArray.Contains ("Sale")).ToList();

				}

				// A product matching several filters is added once, in sorted order;
				// products with null Tags never pass, even on a brand match.
				if (filters.Count > 0) {
					List<Product> filteredList = new List<Product> ();
					for (int p = 0; sortedList.Count > p; p++) {
						for (int f = 0; filters.Count > f; f++) {
							if (sortedList [p].Tags != null) {
								if (sortedList [p].Tags.Contains (filters [f]) || sortedList [p].BrandName == filters [f]) {
									filteredList.Add (sortedList [p]);
									break;
								}
							}
						}
					}
					return filteredList;
				}

				return sortedList;
			}


			// Server path: the category id, the sort key and the filters are passed to
			// GetProductsEX, which returns product ids.
			var args = await BrowseService.Instance.GetProductsEX (catId,sortBy,filters);


			List<Product> productList = new List<Product> ();

			// Outside the express context, each id is resolved through GetProductById and ids that
			// aren't found are dropped. In the express context, all ids are fetched in one
			// multi-product call.
			if (!ExpressService.Instance.ExpressContextEnabled) {
				productList = args.ProductIds.Select (ProductService.Instance.GetProductById).Where(p => p != null).ToList ();
			} else {
				productList = await ProductService.CreateProductFromMultiProductApi(args.ProductIds.ToArray ());
			}

			return productList;
		}

		/// <summary>
		/// Returns distinct, non-empty brand names sorted with the default string comparer; list
		/// must be non-null. For example, brands B, A, B and "" give [A, B].
		/// </summary>
		public static List<String> GetAllBrands(List<Product> list)
		{
			List<String> brands = new List<String> ();


			for (int j = 0; list.Count > j; j++) {
				if (!brands.Contains (list [j].BrandName) && !string.IsNullOrEmpty (list [j].BrandName)) {
					brands.Add (list [j].BrandName);
				}

			}
				
			brands.Sort ();




			return brands;

		}
		/// <summary>
		/// Returns distinct, non-empty tags in first-seen order, unsorted. For example, products
		/// tagged [x, y] and [y, z] give [x, y, z]. It returns null both for a null list and when
		/// no tags are found, so callers must check for null rather than for an empty list.
		/// </summary>
		public static List<String> GetAllTags(List<Product> list)
		{
			List<String> brands = new List<String> ();

			if (list == null)
				return null;


			for (int j = 0; list.Count > j; j++) {
				if (list[j].TagsArray!=null)
				{
					for (int jj = 0; list[j].TagsArray.Length > jj; jj++) {
						if (!brands.Contains (list [j].TagsArray[jj]) && !string.IsNullOrEmpty (list [j].TagsArray[jj])) {
							brands.Add (list [j].TagsArray[jj]);
						}

					}
				}


			}
			if (brands.Count==0)
				return null;
			return brands;

		}

	
	}
}
