/*
 * Banner data from the picks list: image, texts, destination id, redirect URL and position.
 * GetProductList loads the products for the destination.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BELLERIA.Data
{ 
    public class PicksListBanner
    {
        /// <summary>
        /// "picks_love" maps to the "fresh_deals" node by exact, case-sensitive match; any other
        /// value, null included, passes through unchanged.
        /// </summary>
        public async Task<List<Product>> GetProductList()
        {
            string nodeName = DestinationId == "picks_love" ? "fresh_deals" : DestinationId;
           return await ProductService.Instance.GetAllProductsGroupedBySubCategory(nodeName);

        }
        public FeatureImage FeatureImage { get; set; }
        public string FeatureText { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
        /// <summary>
        /// Either an item category node (ex: cat_snacks) or an item node (ex: carrot_lb)
        /// </summary>
        public string DestinationId { get; set; }
        public string redirectURL { get; set; }
        public int position { get; set; }

      
    }
   
    public class FeatureImage
    {
        public string Source;
        public int Width;
        public int Height;
    }
}
