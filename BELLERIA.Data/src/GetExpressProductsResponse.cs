/*
 * Express product listing; ExpressService reads only ProductIds, not the count or sort options.
 */
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class GetExpressProductsResponse : FdResponse
    {
        public int TotalResultCount;
        public List<string> ProductIds;
        public List<SortOption> SortOptions;
    }
}
