/*
 * Asks for a category's sort options by id.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/browse/sortoptionsforcategory/", HttpMethod.POST)]
    public class SortOptionsForCategoryRequest : FdRequest
    {
        public string Id;
    }
}
