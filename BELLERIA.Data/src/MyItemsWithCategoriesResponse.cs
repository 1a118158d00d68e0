/*
 * Response holding ordered item ids with their category and department ids, plus ad products and a
 * page beacon. It turns those ids into Product and Category lists. GetItems and GetDepartments
 * each build their list on the first call through ProductService and keep it, so later changes to
 * ProductCatDeptList are not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class MyItemsWithCategoriesResponse : FdResponse
    {
        public List<MyItem> ProductCatDeptList { get; set; }

        private List<Product> _items;
        private List<Category> _departments;
        public List<AdProductInfo> AdProducts { get; set; }
        public String PageBeacon { get;  set; }

        /// <summary>
        /// An absent ProductCatDeptList gives an empty list. AddDiscontinuedProducts runs on every
        /// call, cached or not.
        /// </summary>
        public async Task<List<Product>> GetItems()
        {
            if (_items == null)
            {
                List<Product> result;
                if (ProductCatDeptList == null)
                    result = new List<Product>();
                else
                {
                    result = await ProductService.Instance.GetProductsFromProductIdList(ProductCatDeptList.Select(item => item.ProductId).ToList(), "My Items");
                   
                }
               

                _items = result;
            }

            await AddDiscontinuedProducts();
            return _items;
        }

        /// <summary>
        /// Example: ids A, B, C, with A and C found by the first lookup, give missingIds [B]; B is
        /// fetched and appended, so the list ends A, C, B. An id that is listed twice and missing
        /// is requested twice.
        /// </summary>
        private async Task AddDiscontinuedProducts()
        {
            var missingIds = new List<string>();

            if (!ProductCatDeptList.IsNullOrEmpty())
            {
                foreach (var item in ProductCatDeptList)
                {
                    if (!_items.Exists((Product x) => x.ProdId.Equals(item.ProductId)))
                    {
                        missingIds.Add(item.ProductId);
                    }
                }
            }

            if (!missingIds.IsNullOrEmpty())
            {
                var missingProducts = await ProductService.CreateProductFromMultiProductApi(missingIds.ToArray());
                _items.AddRange(missingProducts);
            }
        }


        /// <summary>
        /// Department ids are de-duplicated before the lookup; the result, empty when the list is
        /// absent, is cached.
        /// </summary>
        public List<Category> GetDepartments()
        {
            if (_departments == null)
            {
                _departments = ProductCatDeptList ==null? 
                    new List<Category>() : ProductService.Instance.GetDepartmentsFromDepartmentIdList(ProductCatDeptList.Select(item => item.DepartmentId).Distinct());
            }
            return _departments;
        }
    }

    public class MyItem
    {
        public string ProductId;
        public string CategoryId;
        public string DepartmentId;
    }
}
