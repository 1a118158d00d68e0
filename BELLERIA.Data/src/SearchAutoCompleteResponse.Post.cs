/*
 * Response holding the prefix and the list of suggestion strings.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class SearchAutoCompleteResponse : FdResponse
    {
        public string Prefix { get; set; }
        public List<string> Suggestions { get; set; }
    }
}
