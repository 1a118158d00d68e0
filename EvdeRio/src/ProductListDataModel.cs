/*
 * Holds a category and its product list, reordering the list once, at construction. Unavailable
 * limited-quantity products are dropped and the other unavailable ones move to the end. Featured
 * products are then moved to positions taken from HookLogicHelper's featuredIndices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELLERIA.Data;

namespace EvdeRio
{ 
    public class ProductListDataModel
    {
        public Category Category { get; set; }
        public List<Product> ProductList { get; set; }

        public ProductListDataModel(Category Category, List<Product> ProductList)
        {

            // A null or empty list is stored unchanged, without sorting.
            if (ProductList != null && ProductList.Count > 0)
            {
                ProductList = SortAvailableToBottom(ProductList);
                ProductList = SortAdproducts(ProductList);
            }

            this.Category = Category;
            this.ProductList = ProductList;
        }

        public List<Product> SortAvailableToBottom(List<Product> ProductList)
        {
            // Example: A (available), B (unavailable, unlimited), C (unavailable, limited), D
            // (available). C is dropped, B moves last, and the result is A, D, B.
            ProductList = new List<Product>(ProductList.Where(p => p.Available || !p.SkuInfo.LimitedQuantity));
            var unavailableList = ProductList.FindAll(p => !p.Available);
            ProductList.RemoveAll(p => !p.Available);
            ProductList.AddRange(unavailableList);
            return ProductList;
        }

        public List<Product> SortAdproducts(List<Product> ProductList)
        {
            List<int> featuredIndices = HookLogicHelper.instance.featuredIndices;

            // The loop walks a snapshot because ProductList changes while it runs.
            List<Product> tempList = new List<Product>(ProductList);
            for (var i = 0; i < tempList.Count; i++)
            {
                // The index is checked before Remove shrinks the list, so Insert gets at most the
                // new count, which is valid. Example: [A, B, F] with F featured and indices [0]
                // gives [F, A, B].
                if (tempList[i].IsFeatured && featuredIndices.Count > 0 && featuredIndices.First() < ProductList.Count)
                {
                    var temp = tempList[i];
                    ProductList.Remove(temp);
                    ProductList.Insert(featuredIndices.First(), temp);
                    // Each index is used once and removed from the list that featuredIndices
                    // returned.
                    featuredIndices.RemoveAt(0);
                }
            }
            return ProductList;
        }
    }
}
