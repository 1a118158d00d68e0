/*
 * GET request for autocomplete suggestions, with the search term placed into the endpoint path.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/search/autocomplete/{0}", HttpMethod.GET)]
	public class SearchAutocompleteRequest : FdRequest
	{
		public string SearchTerm { get; set; }

		protected override string GetFullEndpoint(string endpointUri)
		{
			// Validates SearchTerm before the base class builds the URI, then fills the {0}
			// placeholder with it.
			this.ValidatePropertyFilled(SearchTerm, "SearchTerm");
			endpointUri = base.GetFullEndpoint(endpointUri);

			return String.Format(endpointUri, SearchTerm);
		}
	}
}
