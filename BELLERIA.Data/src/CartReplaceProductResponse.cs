/*
 * A response whose only added member is the list of replacements.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class CartReplaceProductResponse : FdResponse
    {
        public List<Replacement> Replacements { get; set; }
    }
}
