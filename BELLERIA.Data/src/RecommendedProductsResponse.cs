/*
 * Paired product ids with a heading and text.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class RecommendedProductsResponse : FdResponse
	{
        public List<string> PairItProductIds;
        public string Heading;
        public string Text;
    }
}
