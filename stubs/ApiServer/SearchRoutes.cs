// Stand-in for the shop's mobile API server, which can't be had here: product search with refine filters and sort, and autocomplete.
using BELLERIA.Data;

namespace ApiServer
{
	public static class SearchRoutes
	{
		public const string DepartmentGroup = "departmentFilterGroup", CategoryGroup = "categoryFilterGroup";
		public const string Relevance = "RELEVANCY";
		const int MaxSuggestions = 10;

		public static void Map(Api api)
		{
			// The search the app runs when offline searches fail over (SearchService.SearchProductsViaApi).
			api.On<SearchRequest>(call =>
			{
				var found = Matches(call, call.Request.Query);
				return new SearchResponse
				{
					ProductIds = found.Select(p => p.Id).ToList(),
					FavProductIds = FavoriteIds(call, found),
					SortOptions = SortOptions(null).Select(s => s.Id).ToList(),
					AdProducts = new List<AdProductInfo>(),
				};
			});

			// The search pages' search: matching products, then the department and category the
			// shopper drilled into, then the refine filters, then the sort; the filter groups and sort
			// options come back for the refine page. Nothing found answers empty lists.
			api.On<SearchWebRequest>(call =>
			{
				var request = call.Request;
				if (string.IsNullOrWhiteSpace(request.Query))
					return Api.Error<SearchWebResponse>("ERR_SEARCH_TERM", "Please enter what you are looking for.");
				var sortBy = string.IsNullOrEmpty(request.SortBy) ? Relevance : request.SortBy;
				if (sortBy != Relevance && !BrowseRoutes.SortNames.ContainsKey(sortBy))
					return Api.Error<SearchWebResponse>("ERR_SORT", "Products can't be sorted by " + request.SortBy + ".");

				var filters = request.FilterByIds ?? new Dictionary<string, List<string>>();
				var found = Matches(call, request.Query);
				var groups = new List<FilterGroup> { DrillDown(DepartmentGroup, "Departments", found, p => call.Catalog.DepartmentOf(p), d => d.Id, d => d.Name, filters) };

				if (filters.TryGetValue(DepartmentGroup, out var departments) && departments.Any(d => d != "all"))
				{
					found = found.Where(p => departments.Contains(call.Catalog.DepartmentOf(p)?.Id)).ToList();
					groups.Add(DrillDown(CategoryGroup, "Categories", found, p => call.Catalog.Category(p.CatId), c => c.Id, c => c.Name, filters));
				}
				if (filters.TryGetValue(CategoryGroup, out var categories) && categories.Any(c => c != "all"))
					found = found.Where(p => categories.Contains(p.CatId)).ToList();

				var chosen = filters.Where(f => f.Key != DepartmentGroup && f.Key != CategoryGroup).SelectMany(f => f.Value ?? new List<string>()).ToList();
				groups.AddRange(BrowseRoutes.FilterGroups(call, found, chosen));
				found = BrowseRoutes.Filter(call.Catalog, found, chosen);
				var sorted = sortBy == Relevance ? found : BrowseRoutes.Sort(found, sortBy).ToList();
				return new SearchWebResponse
				{
					ProductIds = sorted.Select(p => p.Id).ToList(),
					FavProductIds = FavoriteIds(call, sorted),
					SortOptions = SortOptions(sortBy),
					FilterGroups = groups,
					AdProducts = new List<AdProductInfo>(),
				};
			});

			// Suggestions as the shopper types: product, brand, category and department names that
			// start with the term first, then those containing it.
			api.On<SearchAutoCompleteRequest>(call =>
			{
				var term = (call.Route("term") ?? call.Request.SearchAutocompleteTerm ?? "").Trim();
				if (term.Length == 0)
					return new SearchAutoCompleteResponse { Prefix = term, Suggestions = new List<string>() };
				var catalog = call.Catalog;
				var names = catalog.Products.Where(p => ProductRoutes.Shown(call, p)).SelectMany(p => new[] { p.Name, p.Brand })
					.Concat(catalog.Departments.SelectMany(d => d.Categories.Select(c => c.Name).Append(d.Name)))
					.Where(n => !string.IsNullOrEmpty(n)).Select(n => n.ToLowerInvariant()).Distinct().ToList();
				var starting = names.Where(n => n.StartsWith(term, StringComparison.OrdinalIgnoreCase) || n.Split(' ').Any(w => w.StartsWith(term, StringComparison.OrdinalIgnoreCase))).OrderBy(n => !n.StartsWith(term, StringComparison.OrdinalIgnoreCase)).ThenBy(n => n);
				var containing = names.Where(n => n.Contains(term, StringComparison.OrdinalIgnoreCase)).OrderBy(n => n);
				return new SearchAutoCompleteResponse
				{
					Prefix = term,
					Suggestions = starting.Concat(containing).Distinct().Take(MaxSuggestions).ToList(),
				};
			});
		}

		static List<SortOption> SortOptions(string selected)
		{
			return new[] { new KeyValuePair<string, string>(Relevance, "Relevance") }.Concat(BrowseRoutes.SortNames)
				.Select(s => new SortOption { Id = s.Key, Name = s.Value, Selected = s.Key == (selected ?? Relevance) }).ToList();
		}

		/// <summary>
		/// The found products the caller bought before, which the app puts first.
		/// </summary>
		static List<string> FavoriteIds<T>(Call<T> call, List<CatalogProduct> found)
		{
			var bought = MyItemsRoutes.OrderedProductIds(call);
			return found.Where(p => bought.Contains(p.Id)).Select(p => p.Id).ToList();
		}

		/// <summary>
		/// The department or category level of the results: one item per place they are in, after
		/// an "all" item (which the app leaves out).
		/// </summary>
		static FilterGroup DrillDown<TPlace>(string id, string name, List<CatalogProduct> found, Func<CatalogProduct, TPlace> place, Func<TPlace, string> placeId, Func<TPlace, string> placeName, Dictionary<string, List<string>> filters) where TPlace : class
		{
			var chosen = filters.TryGetValue(id, out var ids) ? ids ?? new List<string>() : new List<string>();
			var items = new List<FilterGroupItem> { new FilterGroupItem { Id = "all", Label = "All", HitCount = found.Count, Selected = chosen.Count == 0 } };
			items.AddRange(found.Select(p => place(p)).Where(p => p != null).GroupBy(placeId).Select(g => new FilterGroupItem
			{
				Id = g.Key,
				Label = placeName(g.First()),
				HitCount = g.Count(),
				Selected = chosen.Contains(g.Key),
			}));
			return new FilterGroup { Id = id, Name = name, FilterGroupItems = items };
		}

		/// <summary>
		/// Products with every word of the query in their name, brand, category, department or
		/// tags (a plural also finds the singular), best matches first: the name itself, a name
		/// starting with the query, a word of the name, then the rest; in the shop's order within each.
		/// </summary>
		public static List<CatalogProduct> Matches<T>(Call<T> call, string query)
		{
			var words = (query ?? "").Replace('’', '\'').ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return new List<CatalogProduct>();
			var catalog = call.Catalog;
			var q = string.Join(" ", words);
			return catalog.Products.Where(p => ProductRoutes.Shown(call, p)).Select(p =>
			{
				var name = p.Name.ToLowerInvariant();
				var text = string.Join(" ", new[] { p.FullName, catalog.Category(p.CatId)?.Name, catalog.DepartmentOf(p)?.Name }.Concat(p.Tags)).ToLowerInvariant();
				var all = words.All(w => Has(text, w));
				var rank = !all ? -1 : name == q || p.FullName.ToLowerInvariant() == q ? 0 : name.StartsWith(q) ? 1 : words.All(w => Has(name, w)) ? 2 : 3;
				return (Product: p, Rank: rank);
			}).Where(m => m.Rank >= 0).OrderBy(m => m.Rank).Select(m => m.Product).ToList();
		}

		static bool Has(string text, string word)
		{
			if (text.Contains(word))
				return true;
			// "apples" finds "apple cider", "berries" finds "berry farm".
			if (word.Length > 3 && word.EndsWith("ies") && text.Contains(word.Substring(0, word.Length - 3) + "y"))
				return true;
			if (word.Length > 3 && word.EndsWith("es") && text.Contains(word.Substring(0, word.Length - 2)))
				return true;
			return word.Length > 3 && word.EndsWith("s") && text.Contains(word.Substring(0, word.Length - 1));
		}
	}
}
