/*
 * Sort and filter metadata for a category, plus the mapping from nutrition sort codes to readable
 * labels. BrowseService reads these lists to build its sort options and filter groups.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class SortOptionsForCategoryResponse : FdResponse
    {
        public SortOptionInfo SortOptionInfo;
    }

    public class SortOptionInfo
    {
        public List<string> SortOptions;
        public List<string> NutritionSortOptions;
        public List<FilterName> SortOptionsLookup;
        public List<FilterGroup> FilterGroups;

        /// <summary>
        /// Maps fourteen known nutrition codes to labels, such as "TOTAL_SODIUM_QUANTITY" to
        /// "Sodium" and "IRON" to "Iron % daily value". Any other code, or null, is returned
        /// unchanged, so a new code shows up raw rather than failing.
        /// </summary>
        public static string GetNutritionOptionFormatted(string val)
        {
            if (val == "SERVING_SIZE")
            {
                return "Serving Size";
            }
            else if (val == "TOTAL_CALORIES")
            {
                return "Calories";
            }
            else if (val == "TOTAL_FAT_QUANTITY")
            {
                return "Total Fat";
            }
            else if (val == "TOTAL_SATURATED_FAT_QUANTITY")
            {
                return "Saturated Fat";
            }
            else if (val == "TOTAL_CHOLESTEROL_QUANTITY")
            {
                return "Cholesterol";
            }
            else if (val == "TOTAL_SODIUM_QUANTITY")
            {
                return "Sodium";
            }
            else if (val == "TOTAL_CARBOHYDRATE_QUANTITY")
            {
                return "Total Carbohydrate";
            }
            else if (val == "TOTAL_DIETARY_FIBER_QUANTITY")
            {
                return "Dietary Fiber";
            }
            else if (val == "TOTAL_SUGAR_QUANTITY")
            {
                return "Sugars";
            }
            else if (val == "TOTAL_PROTEIN_QUANTITY")
            {
                return "Protein";
            }
            else if (val == "VITAMIN_A")
            {
                return "Vitamin A % daily value";
            }
            else if (val == "VITAMIN_C")
            {
                return "Vitamin C % daily value";
            }
            else if (val == "CALCIUM")
            {
                return "Calcium % daily value";
            }
            else if (val == "IRON")
            {
                return "Iron % daily value";
            }
            return val;
        }

    }

    /// <summary>
    /// Pairs a display name with the code used as a sort id.
    /// </summary>
    public class FilterName
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// A named filter group and its selectable items.
    /// </summary>
    public class FilterGroup
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public List<FilterGroupItem> FilterGroupItems { get;set; }
    }

    /// <summary>
    /// One filter choice, with its result count and selection state.
    /// </summary>
    public class FilterGroupItem
    {
        public string Label { get; set; }
        public string Id { get; set; }
        public int HitCount { get; set; }
        public bool Selected { get; set; }
    }
}
