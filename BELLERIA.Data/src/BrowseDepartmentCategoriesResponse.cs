/*
 * Response holding a list of categories, each a pair of Id and Name strings.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class BrowseDepartmentCategoriesResponse : FdResponse
    {
        public List<DepartmentCategory> Categories;
    }

    public class DepartmentCategory
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
