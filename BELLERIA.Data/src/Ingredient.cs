/*
 * Data holder for one ingredient: a name, a decimal quantity with its UOM, and free Text.
 */
using System.Net.Http;
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
   public class Ingredient
    {
        public string Name { get; set; }
        public decimal Quantity { get; set; }
        public string UOM {get;set; }
        public string Text { get; set; }
    }
}
