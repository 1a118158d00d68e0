/*
 * Autocomplete reply holding the suggestion strings.
 */
using System.Collections.Generic;
using Talvador.Core;

namespace BELLERIA.Data
{
	public class SearchAutocompleteResponse : FdResponse
	{
		public List<string> Suggestions { get; set; }
	}
}
