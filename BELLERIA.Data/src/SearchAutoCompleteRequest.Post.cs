/*
 * POST autocomplete request that places its term in the route and carries a value from
 * BloomReachProvider.GeneratePixelCookie.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/search/autocomplete/{term}", HttpMethod.POST)]
    public class SearchAutoCompleteRequest: FdRequest
    {
        public string SearchAutocompleteTerm { get; set; }
        public string _br_uid_2 { get; set; }

        /// <summary>
        /// Each request builds its own provider to fill _br_uid_2.
        /// </summary>
        public SearchAutoCompleteRequest(string term)
        {
            SearchAutocompleteTerm = term;
            BloomReachProvider br = new BloomReachProvider();
            _br_uid_2 = br.GeneratePixelCookie();
        }
        /// <summary>
        /// The term is inserted as given; a null term removes the {term} placeholder.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            return base.GetFullEndpoint(endpointUri).Replace("{term}", SearchAutocompleteTerm);
        }
    }
}
