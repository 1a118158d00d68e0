/*
 * POST request under a {username} path for every ordered item together with its department and
 * category.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/quickshop/geteveryitemeverorderedEX/", HttpMethod.POST)]
    public class MyItemsWithCategoriesRequest : FdRequest
    {
        public string page { get; set; }
        public string max { get; set; }

        public bool includedeptandcat { get; set; }
        /// <summary>
        /// Defaults ask for page "1" with up to "20000" items, both as strings, and set
        /// includedeptandcat to true.
        /// </summary>
        public MyItemsWithCategoriesRequest()
        {
            this.page = "1";
            this.max = "20000";
            this.includedeptandcat = true;
        }
    }
}
