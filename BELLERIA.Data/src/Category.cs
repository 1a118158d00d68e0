/*
 * Persisted category record that stores its child category ids and product ids as comma-separated
 * text and exposes them as arrays. It walks the category tree through the product service, for
 * example to gather product ids across a subtree. Department listings are instead fetched from the
 * API, and the caller is blocked until the reply arrives; at depth 0 synthetic entries are added
 * at the front. The parent category is looked up lazily from the local database and cached.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;
using Talvador.Core;
using BELLERIA.Data;
using System.Threading.Tasks;

namespace BELLERIA.Data
{

	[DatabaseMapped]
	public class Category
	{
		[PrimaryKey]
		public string CatId { get; set; }
		public string ParentCategory { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// Comma-separated child category ids; null or empty makes HasSubcategories false and
		/// CategoriesArray an empty array.
		/// </summary>
		public string Categories { get; set; }

		/// <summary>
		/// Comma-separated product ids; when non-empty, GetAllChildProductIdsAsList returns these
		/// and does not walk the subtree.
		/// </summary>
		public string Products { get; set; }

		/// <summary>
		/// json text, should contain a list of CarouselItems.
		/// </summary>
		/// <value>The carousel json.</value>
		public string CarouselJsonText { get; set; }
	
		public int? Section { get; set; }

		public string SectionName { get; set; }

		/// <summary>
		/// String equality here is case-sensitive, so only names that are exactly "Grocery" or
		/// "Fresh" count.
		/// </summary>
		public bool IsDeepCategory 
		{
			get { return new string[]{ "Grocery", "Fresh" }.Contains (Name); }
		}

		public int Depth { get; set; }

		public int HitCount { get; set; }

		[Ignore]
		public bool HasSubcategories
		{
			get { return !string.IsNullOrEmpty(Categories); }
		}

		[Ignore]
		public string[] CategoriesArray { 
			get { return Categories?.FromCommaList() ?? new string[0]; } 
			set { Categories = value?.AsCommaList() ?? ""; } 
		}
		[Ignore]
		public string[] ProductsArray { 
			get { return Products.FromCommaList(); } 
			set { Products = value.AsCommaList(); } 
		}


		/// <summary>
		/// Holds the result of the first successful parse. While CarouselJsonText is empty, the
		/// getter returns null and tries again on the next call. Later edits to the text are not
		/// picked up once this is set.
		/// </summary>
		List<CarouselItem> _heroCarousel;
		[Ignore]
		public List<CarouselItem> HeroCarousel
		{
			get {
				if (_heroCarousel == null && !string.IsNullOrEmpty (CarouselJsonText))
					_heroCarousel = CarouselJsonText.Deserialize<List<CarouselItem>>();
				return _heroCarousel;
			}
		}

		/// <summary>
		/// Example: with Products empty and two children holding "p2,p1" and "p3", the result is
		/// p1, p2, p3. Duplicates across children are kept, and a category's own list comes back
		/// unsorted.
		/// </summary>
		public List<string> GetAllChildProductIdsAsList()
		{
			if (!string.IsNullOrEmpty(Products))
			{
				return ProductsArray.ToList();
			}

			var cats = new List<Category>();
			GetSubcategoriesRecursive(cats, this);

			return cats
				.SelectMany(c => c.ProductsArray)
				.Where(s => !string.IsNullOrEmpty(s))
				.OrderBy(s => s)
				.ToList();
		}

		[Ignore]
		public bool IsALL
		{
			get;
			set;
		}


		public List<Category> GetSubcategories(bool sortByCatId = true)
		{
			return ProductService.Instance.GetAllSubcategoriesForCategory(this, sortByCatId);
		}

		/// <summary>
		/// Adds all direct children before descending into each one. Nested calls always sort by
		/// CatId, so sortByCatId only affects the first level.
		/// </summary>
		public static void GetSubcategoriesRecursive(List<Category> results, Category cat, bool sortByCatId = true)
		{
			var subcats = cat.GetSubcategories (sortByCatId);
			results.AddRange (subcats);
			foreach (var subcat in subcats) 
			{
				GetSubcategoriesRecursive (results, subcat, true);
			}
		}

		public List<Category> GetSubcategoriesRecursive(bool sortByCatId = true)
		{
			var results = new List<Category>();
			GetSubcategoriesRecursive (results, this, sortByCatId);
			return results;
		}

		/// <summary>
		/// Checks the argument, not this instance. Because &amp;&amp; binds tighter than ||, a
		/// category counts if it has products or if any of its subcategories does, recursively.
		/// </summary>
		public bool HasChildren(Category category)
		{
			return !string.IsNullOrEmpty (category.Products) ||
				category.HasSubcategories && category.GetSubcategories().Any (HasChildren);
		}

		public List<Category> GetSubcategoriesForDepartment()
		{
			var subDepts = new List<Category> ();
			subDepts.RemoveAll (c => !HasChildren (c));

			// Wait blocks the caller until the department request finishes. Each returned entry
			// becomes a Category whose SectionName is this category's Name.
			Task.Run (async () => {
				var response = await FdApiClient.Instance.GetResponse<BrowseDepartmentCategoriesResponse> (new BrowseDepartmentCategoriesRequest {
					Department = this.CatId
				});
				if (response != null && response.Categories != null && response.Categories.Count > 0) {
					foreach (var cat in response.Categories) {
						subDepts.Add (new Category {
							CatId = cat.Id, Name = cat.Name, SectionName = Name
						});
					}
				}
			}).Wait();
			/* if we are in a department add the following categories
			 * past purchases ALWAYS ADDED FIRST, this is an custom category
			 * !!!!!!IMPORTANT WE CAN NOT ADD THIS TOGETHER WITH THE ABOVE !!!!!!!
			 */
			if (this.Depth == 0) {

				//for you today ALWAYS ADDED FIRST, this is an custom category
				subDepts.Insert(0,new Category {
					Name = "For you today",
					SectionName = String.Empty,
					CatId = CatId+ForYouTodaySuffix,
					ParentCategory = CatId,
					Depth = 1
				});
				// Inserted at index 0 after "For you today", so it ends up ahead of it; its id
				// looks like "<CatId>_past_purchases".
				subDepts.Insert(0,new Category {
					Name = "Past Purchases",
					SectionName = String.Empty,
					CatId = CatId+PastPurchasesSuffix,
					ParentCategory = CatId,
					Depth = 1
				});

				// The first entry named exactly "Sale" is moved to the front and renamed "Deals".
				// The final order is Deals, Past Purchases, For you today, then the API entries.
				var saleCat = subDepts.Find (c => c.Name == "Sale");

				if (saleCat != null) 
				{

					subDepts.Remove (saleCat);
					saleCat.Name = "Deals";
					saleCat.SectionName = String.Empty;
					subDepts.Insert(0,saleCat);

				}

			}

			return subDepts;

		}

		public List<Category> GetSubcategoriesToDisplay()
		{
			var subDepts = new List<Category> ();
			subDepts.RemoveAll (c => !HasChildren (c));

			// Same blocking fetch as the department variant, but with the category browse request,
			// no SectionName and no synthetic entries.
			Task.Run (async () => {
				var response = await FdApiClient.Instance.GetResponse<BrowseCategoryResponse> (new BrowseCategoryRequest {
					Department = this.CatId
				});
				if (response != null && response.Categories != null && response.Categories.Count > 0) {
					foreach (var cat in response.Categories) {
						subDepts.Add (new Category {
							CatId = cat.Id, Name = cat.Name
						});
					}
				}
			}).Wait();;

			return subDepts;

		}

		/// <summary>
		/// Cache for GetParentCategory. A null lookup result or a swallowed exception leaves it
		/// null, so the next call queries the database again.
		/// </summary>
		private Category parentCategory = null;
		public Category GetParentCategory()
		{
			Category ret = null;
			try
			{
				ret = parentCategory ?? (parentCategory = Database.Instance.Find<Category>(ParentCategory));
			}
			catch (Exception)
			{

			}
			return ret;
		}

		public override string ToString()
		{
			return $"[Category: CatId={CatId}, Name={Name}]";
		}

		/// <summary>
		/// Appended to a department CatId to build the ids of the synthetic categories.
		/// </summary>
		public const string PastPurchasesSuffix = "_past_purchases";
		public const string ForYouTodaySuffix = "_for_you_today";
	}

}
