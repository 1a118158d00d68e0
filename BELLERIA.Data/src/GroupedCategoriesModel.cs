using System.Collections.Generic;

namespace BELLERIA.Data
{
    /// <summary>
    /// The group is itself the list of categories, so a UI can bind it as a grouped section under
    /// Heading.
    /// </summary>
    public class GroupedCategoriesModel :  List<Category>
    {
        public string Heading { get; set; }

        /// <summary>
        /// Returns the same instance, not a copy.
        /// </summary>
        public List<Category> Items => this;

    }
}
