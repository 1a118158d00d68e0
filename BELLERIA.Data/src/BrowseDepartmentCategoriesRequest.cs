/*
 * Declares a paged POST request for the browse/categories route that carries only a Department
 * string.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/browse/categories/", HttpMethod.POST)]
    public class BrowseDepartmentCategoriesRequest : FdPagedRequest
    {
        public string Department { get; set; }
    }
}
