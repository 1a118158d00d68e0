/*
 * Fetches a category's sort and filter choices and its product ids through the shared API client.
 * SetupSortAndFilterGroups calls SortOptionsForCategory and flattens the response into two display
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class BrowseService
    {
        public static BrowseService Instance = new BrowseService();


        public async Task<SortOptionsForCategoryResponse> SortOptionsForCategory(string id)
        {
            var response = await FdApiClient.Instance.GetResponse<SortOptionsForCategoryResponse>(new SortOptionsForCategoryRequest { Id = id });
            return response;
        }

        public async Task<GetProductsEXResponse> GetProductsEX(string id, string sortBy = null, List<string> filterByIds =null)
        {
            var response = await FdApiClient.Instance.GetResponse<GetProductsEXResponse>(new GetProductsEXRequest { Id = id, SortBy = sortBy, FilterByIds = filterByIds});
            return response;
        }

        /// <summary>
        /// Returns a tuple whose Item1 is the sort options and Item2 is the filter groups. If the
        /// response has errors or no option info, both lists come back empty rather than null.
        /// </summary>
        public async Task<Tuple<List<SortOption>, List<FilterGroup>>> SetupSortAndFilterGroups(string categoryId)
        {
            var sortOptions = new List<SortOption>();
            var filterGroups = new List<FilterGroup>();

            var sortOptionsForCategoryResponse = await SortOptionsForCategory(categoryId);
		        if (sortOptionsForCategoryResponse.HasErrors == false)
            {
                var sortOptionInfo = sortOptionsForCategoryResponse.SortOptionInfo;

                // Entries are built from SortOptionsLookup, but only when SortOptions is
                // non-empty. Each lookup entry's Name becomes the label and its Code becomes the
                // id.
                if (sortOptionInfo?.SortOptions?.Count > 0)
                {
                    for (int i = 0; i < sortOptionsForCategoryResponse.SortOptionInfo.SortOptionsLookup.Count; i++)
                    {
                        var optionName = sortOptionsForCategoryResponse.SortOptionInfo.SortOptionsLookup[i].Name;
                        var optionCode = sortOptionsForCategoryResponse.SortOptionInfo.SortOptionsLookup[i].Code;
                        sortOptions.Add(new SortOption()
                        {
                            Name = optionName,
                            Id = optionCode
                        });
                    }
                }
							
                // Nutrition codes are appended after the standard options. For example,
                // "TOTAL_CALORIES" gives Name "Calories" and Id "TOTAL_CALORIES", so the raw code
                // is the one sent back as the sort key.
                if (sortOptionInfo?.NutritionSortOptions?.Count > 0)
                {
                    for (int j = 0; j < sortOptionsForCategoryResponse.SortOptionInfo.NutritionSortOptions.Count; j++)
                    {
                        var optionName = SortOptionInfo.GetNutritionOptionFormatted(sortOptionsForCategoryResponse.SortOptionInfo.NutritionSortOptions[j]);
                        var optionCode = sortOptionsForCategoryResponse.SortOptionInfo.NutritionSortOptions[j];
                        sortOptions.Add(new SortOption
                        {
                            Name = optionName,
                            Id = optionCode
                        });	
                    }
                }

                if (sortOptionInfo?.FilterGroups?.Count > 0)
                {
                    // The response's own list is returned by reference, not copied.
                    filterGroups = sortOptionsForCategoryResponse.SortOptionInfo.FilterGroups;
                }
			}

            return Tuple.Create(sortOptions, filterGroups);
        }
    }
}
