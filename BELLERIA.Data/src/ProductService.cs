/*
 * Serves catalog data (departments, categories, products, SKU info, groups and coupons) by
 * combining a local database with calls to a remote API. Local lookups go through
 * Database.Instance, and several of them first wait for DatabaseService.HasInitialCatalog. Remote
 * lookups go through FdApiClient.Instance, and the API responses are turned into Product objects
 * when local rows are missing or when the express context is on. Most product-list methods funnel
 * into GetProductsByPidList, which attaches SKU info and favorite flags, keeps only availability
 * codes 0 and 3, tags the analytics source and restores the caller's id order. Coupons live in a
 * static cache that GetAllProductCoupons fills and the GetCouponForProduct overloads read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// Every member works on instance-free shared state (the database, the API client, the static
    /// coupon cache), so callers use the static Instance rather than creating their own.
    /// </summary>
    public class ProductService : FdService
    {
        public static ProductService Instance = new ProductService();

        public ProductDetail DeliveryPassProduct;

        public List<Category> GetAllDepartments()
        {
            // Depth 0 rows are the top-level departments.
            var departmentList = Database.Instance.SelectWhere<Category>("Depth = 0").ToList();
            // When BusinessPlatform.IsFDR is set, a synthetic "Fresh Deals" entry (Depth 1, CatId
            // "fresh_deals") goes at index 0 and the first department named exactly "What's Good"
            // is dropped. Otherwise the list is returned as read from the database.
            if (BusinessPlatform.IsFDR)
            {
                departmentList.Insert(0, new Category() { Name = "Fresh Deals", CatId = "fresh_deals", Depth = 1 });
               
                var wg = departmentList.Find(x => x.Name == "What's Good");
                if (wg != null)
                {
                    departmentList.Remove(wg);
                }

                
            }
            return departmentList;
        }

        public Product GetProductById(string productId)
        {
            try
            {
                // Blocks the calling thread until the initial catalog load has completed, so a
                // lookup made during startup does not miss rows that are still being written. Any
                // exception, including one from the wait, is swallowed and the method returns
                // null.
                DatabaseService.HasInitialCatalog.Task.Wait();
                Product product = Database.Instance.Find<Product>(productId);
                return product;
            }
            catch (Exception)
            {

            }
            return null;
        }

        public Product GetProductByIdIfAvailable(string productId)
        {
            try
            {
                // Unlike GetProductById, this does not wait for the initial catalog, so it returns
                // null if the row is not yet present or if the lookup throws.
                Product product = Database.Instance.Find<Product>(productId);
                return product;
            }
            catch (Exception)
            {

            }
            return null;
        }

        public SkuInfo GetSkuInfo(string productId)
        {
            try
            {
                // SkuInfo rows are keyed by product id here, so the same id used for Product finds
                // its SKU. Errors yield null.
                SkuInfo sku = Database.Instance.Find<SkuInfo>(productId);
                return sku;
            }
            catch (Exception)
            {
            }
            return null;

        }

        public GroupInfo GetGroupInfo(string groupid)
        {
            try { 
                // Looks the group up by primary key. Any database exception is swallowed and
                // reported as null, the same as "not found".
                GroupInfo gInfo = Database.Instance.Find<GroupInfo>(groupid);
                return gInfo;
            }
            catch(Exception) { }
            return null;
        }

        public Category GetCategory(string catId)
        {
            try
            {
                // Primary-key lookup of one category. Exceptions are swallowed and null is
                // returned.
                Category cat = Database.Instance.Find<Category>(catId);
                return cat;
            }
            catch(Exception) { }
            return null;
        }

        public async Task<ProductDetail> GetProductDetailsById(string productId)
        {
            // Fetches one product's full detail from the API rather than the local database.
            var productInfoResponse = await FdApiClient.Instance.GetResponse<ProductDetail>(new ProductDetailsRequest() { ProductId = productId });
            if (productInfoResponse.Nutrition != null)
            {
                // Cleans the nutrition HTML for display: it removes the "Nutrition Facts" title
                // cell, rewrites the fixed widths 220 and 210 (and lowercase width 220) to 100%,
                // and rewrites 110 to 60%. Each Replace runs on the output of the previous one.
                productInfoResponse.Nutrition = productInfoResponse.Nutrition.Replace("<td CLASS=\"title18\" align=\"center\">Nutrition Facts</td>", "").Replace("WIDTH=\"220\"", "WIDTH=\"100%\"").Replace("WIDTH=\"210\"", "WIDTH=\"100%\"").Replace("WIDTH=\"110\"", "WIDTH=\"60%\"").Replace("width=\"220\"", "WIDTH=\"100%\"");
            }
            return productInfoResponse;
        }

        public async Task<List<ProductDetail>> GetMultiProductDetailsById(string[] productIds)
        {
            // One API call returns details for all ids.
            var productInfoResponse =
                await FdApiClient.Instance.GetResponse<MultiProductDetailsResponse>(new MultiProductDetailsRequest{ Ids = productIds });
            // Each returned detail gets the same nutrition HTML rewrite as GetProductDetailsById,
            // applied in place before the list is returned.
            foreach (ProductDetail prodInfo in productInfoResponse.Products)
            {
                if (prodInfo.Nutrition != null)
                {
                    prodInfo.Nutrition = prodInfo.Nutrition.Replace("<td CLASS=\"title18\" align=\"center\">Nutrition Facts</td>", "").Replace("WIDTH=\"220\"", "WIDTH=\"100%\"").Replace("WIDTH=\"210\"", "WIDTH=\"100%\"")
                        .Replace("WIDTH=\"110\"", "WIDTH=\"60%\"").Replace("width=\"220\"", "WIDTH=\"100%\"");
                } 
            }
            return productInfoResponse.Products;
        }

        public async Task<List<Product>> GetAllDeliveryPassProducts()
        {
            List<Product> dpList= new List<Product>();
            // Asks the API for the delivery pass SKU list, then resolves those ids against the
            // local catalog.
            GetDeliveryPassListResponse dpResponse = await FdApiClient.Instance.GetResponse<GetDeliveryPassListResponse>(new GetDeliveryPassListRequest());
            if (dpResponse?.DPSkuList != null)
            {
                // If the response or its DPSkuList is null, dpList stays as the empty list created
                // above and is returned empty.
                dpList = await GetProductsByPidList(dpResponse.DPSkuList, null); 
            }

            // The fallback runs only when the catalog lookup handed back null. It calls the detail
            // API once per id, one after another, and builds a minimal Product with just the id,
            // name, SKU code, base price and sales unit.
            if (dpList == null)
            {
                // in case delivery pass product configuration is missing from products db update, pull offline
                dpList = new List<Product>();
                foreach (string productid in dpResponse.DPSkuList)
                {
                    var productInfoResponse = await GetProductDetailsById(productid);
                    Product prod = new Product()
                    {
                        ProdId = productInfoResponse.Id,
                        SkuInfo =
                            new SkuInfo()
                            {
                                Sku = productInfoResponse.Sku.code,
                                BasePrice = productInfoResponse.Sku.basePrice,
                                SalesUnit = productInfoResponse.BasePriceSalesUnitName,
                            },
                        FullName = productInfoResponse.FullName
                       
                    };
                    dpList.Add(prod);
                }
                //end of fallback
            }
            return dpList;
        }

        public List<Product> GetAllProductsForGroupSaleId(string groupId)
        {
            // Parameterized query joining products to SKUs in the group whose Available is 0.
            // GROUP BY FullName collapses products that share a display name into a single row.
            List<Product> products = Database.Instance.Query<Product>(@"
                SELECT Product.* FROM Product, SkuInfo 
                WHERE Product.ProdId = SkuInfo.ProdId AND SkuInfo.GroupID = ? AND SkuInfo.Available = 0 group by Product.FullName
                ", groupId);
            
            if(ExpressService.Instance.ExpressContextEnabled)
            {
                // Iterates over a copy so that removing from products inside the loop does not
                // invalidate the enumerator. In express context, only items ExpressService
                // recognizes as express items are kept.
                foreach(Product product in new List<Product>(products))
                {
                    if(!ExpressService.Instance.CheckIfExpressItem(product.ProdId))
                    {
                        products.Remove(product);
                    }                    
                }
            }
            // Tags every returned product with the source string "Group Sale: " plus the group id.
            AnalyticsService.TagCMSource(products, "Group Sale: " + groupId);
            return products;
        }

        public async Task<List<Product>> GetAllProductsInCategories(IEnumerable<string> categoryIds, string cmSource)
        {
            // Loads all categories whose ids are listed, then concatenates their ProductsArray
            // entries in the order the rows come back. The combined ids are resolved through
            // GetProductsByPidList with the caller's cmSource.
            List<Category> cats = Database.Instance.SelectWhere<Category>("CatId in (" + categoryIds.AsQuotedCommaList() + ")");
            return await GetProductsByPidList(cats.SelectMany(c => c.ProductsArray).ToList(), cmSource);
        }

        public async Task<List<Product>> GetAllProducts(string categoryId, int count = 0)
        {
            // An unknown category id returns an empty list instead of throwing.
            Category cat = await Database.Instance.FindAsync<Category>(categoryId);
            if (cat == null)
                return new List<Product>();

            List<string> productIds = cat.GetAllChildProductIdsAsList();
            // Truncates only when count is positive and smaller than the id list. For example,
            // with 10 child ids, count 3 keeps the first 3, while count 0 or count 12 keeps all
            // 10.
            if (count > 0 && count < productIds.Count)
            {
                productIds = productIds.GetRange(0, count);
            }
            // The category id doubles as the cmSource for analytics tagging.
            return await GetProductsByPidList(productIds, categoryId);
        }

        public async Task<List<Product>> GetAllProductsGroupedBySubCategory(string categoryId)
        {
            Category cat = null;
            try
            {
                // A failed lookup is treated the same as a missing category, and an empty list is
                // returned.
                cat = await Database.Instance.FindAsync<Category>(categoryId);
            }
            catch (Exception)
            {
            }
            if (cat == null)
                return new List<Product>();

            List<string> ids = new List<string>();
            // When the category lists its own products they are used directly. Otherwise, product
            // ids are gathered from all subcategories found by GetSubcategoriesRecursive, skipping
            // empty ids.
            if (!string.IsNullOrEmpty(cat.Products))
            {
                ids = cat.ProductsArray.ToList();
            }
            else
            {
                List<Category> subCats = cat.GetSubcategoriesRecursive(false).ToList();
                ids = subCats.SelectMany(c => c.ProductsArray).Where(s => !string.IsNullOrEmpty(s)).ToList();
            }

            List<Product> prods = await GetProductsByPidList(ids, categoryId);
            List<Product> prods2 = new List<Product>();

            // Rebuilds the result in the order of ids. A product whose id appears twice is added
            // twice, and ids with no returned product are skipped.
            foreach (string id in ids)
            {
                Product p = prods.Where(p2 => p2.ProdId == id).FirstOrDefault();
                if (p != null) prods2.Add(p);
            }            
            return prods2;
        }

        public List<Category> GetDepartmentsFromDepartmentIdList(IEnumerable<string> ids)
        {
            // Sorts the matched departments alphabetically by Name, whatever order the ids were
            // given in.
            return Database.Instance.SelectWhere<Category>("CatId in (" + ids.AsQuotedCommaList() + ")").OrderBy(item => item.Name).ToList();
        }

        public async Task<List<Product>> GetProductsFromProductIdList(IEnumerable<string> ids, string cmSource)
        {
            return await GetProductsByPidList(ids.ToList(), cmSource);
        }

        public async Task<List<Product>> GetProductsFromProductIdList(IEnumerable<ProductConfiguration.ProductId> ids, string cmSource)
        {
            // Extracts the Id from each ProductConfiguration.ProductId and delegates to
            // GetProductsByPidList.
            return await GetProductsByPidList(ids.Select(id => id.Id).ToList(), cmSource);
        }

        /// <summary>
        /// Central product resolver. It loads Product and SkuInfo rows for the ids, or builds them
        /// from the multi-product API in express context, then sets SkuInfo, CatId and IsFave on
        /// each one. It keeps those with availability 0 or 3 and returns them in the order of ids.
        /// Any exception is logged, and whatever has been collected so far is returned, never null.
        /// </summary>
        public async Task<List<Product>> GetProductsByPidList(List<string> ids, string cmSource, List<string> faveIDs = null)
        {
            if (faveIDs == null)
                faveIDs = new List<string>();
            List<Product> prods = new List<Product>();
            try
            {
                // Waits asynchronously for the initial catalog, so the queries below run against
                // loaded data.
                await DatabaseService.HasInitialCatalog.Task;
                // The same quoted id list feeds both IN clauses.
                string cat = ids.AsQuotedCommaList();
                List<Product> prodsPrime = await Database.Instance.SelectWhereAsync<Product>("ProdId in (" + cat + ")");

                List<SkuInfo> skus = await Database.Instance.SelectWhereAsync<SkuInfo>("ProdId in (" + cat + ")");
                // ToDictionary throws if two SKU rows share a ProdId, and the faves line below
                // throws on a duplicate favorite id. Either exception lands in the catch, and the
                // method returns an empty list.
                var skuHashtable = skus.ToDictionary(s => s.ProdId);
                var faveID = faveIDs.ToDictionary(s => s);

                // In express context the database results are discarded and the products are
                // rebuilt from the API. Clearing skuHashtable keeps the SkuInfo that the API-built
                // products already carry from being overwritten in the loop below.
                if (ExpressService.Instance.ExpressContextEnabled)
                {
                    prodsPrime.Clear();
                    skus.Clear(); skuHashtable.Clear();
                    prodsPrime.AddRange(await CreateProductFromMultiProductApi(ids.ToArray()));
                }

                foreach (Product p in prodsPrime)
                {
                    if (skuHashtable.ContainsKey(p.ProdId))
                        p.SkuInfo = skuHashtable[p.ProdId];
                    // CatId is set to the analytics source string for every product, not to the
                    // product's real category.
                    p.CatId = cmSource;
                    if (faveID.ContainsKey(p.ProdId))
                        p.IsFave = true;
                    // Only availability codes 0 and 3 pass. A product with no SkuInfo compares as
                    // null and is dropped.
                    if (p.SkuInfo?.Available == 0 || p.SkuInfo?.Available == 3)
                    {
                        prods.Add(p);
                    }
                }


                AnalyticsService.TagCMSource(prods, cmSource);
                // Restores the caller's order by each product's index in ids. For example, ids [B,
                // A] returns B then A even if the database returned A first. The cost grows with
                // the square of the list size, because IndexOf scans ids for every comparison.
                prods.Sort((x, y) => ids.IndexOf(x.ProdId).CompareTo(ids.IndexOf(y.ProdId)));
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
            return prods;
        }

        /// <summary>
        /// Same loading, express handling and filtering as GetProductsByPidList, but the result
        /// follows ids entry by entry. For ids [A, B, A] it returns [A, B, A], with the same A
        /// instance in both slots. Duplicate ids can appear here because the output is built from
        /// ids rather than from the query rows.
        /// </summary>
        public async Task<List<Product>> GetProductsByPidListRetainDuplicates(List<string> ids, string cmSource, List<string> faveIDs = null)
        {
            Dictionary<string, Product> map = new Dictionary<string, Product>();
            List<Product> prods = new List<Product>();
            try
            {
                await DatabaseService.HasInitialCatalog.Task;
                string cat = ids.AsQuotedCommaList();
                List<Product> prodsPrime = await Database.Instance.SelectWhereAsync<Product>("ProdId in (" + cat + ")");
                List<SkuInfo> skus = await Database.Instance.SelectWhereAsync<SkuInfo>("ProdId in (" + cat + ")");
                // Null favorites are replaced with an empty list here, after the queries, which is
                // a different point from GetProductsByPidList. The effect is the same.
                if (faveIDs == null)
                    faveIDs = new List<string>();
                var skuHashtable = skus.ToDictionary(s => s.ProdId);
                var faveID = faveIDs.ToDictionary(s => s);

                if (ExpressService.Instance.ExpressContextEnabled)
                {
                    prodsPrime.Clear();
                    skus.Clear(); skuHashtable.Clear();
                    prodsPrime.AddRange(await CreateProductFromMultiProductApi(ids.ToArray()));
                }

                foreach (Product p in prodsPrime)
                {
                    if (skuHashtable.ContainsKey(p.ProdId))
                        p.SkuInfo = skuHashtable[p.ProdId];
                    p.CatId = cmSource;
                    if (faveID.ContainsKey(p.ProdId))
                        p.IsFave = true;
                }

                // Only the first available product per ProdId is stored in the map. Unavailable
                // products never enter it and so are skipped in the output.
                foreach (Product p in prodsPrime)
                {
                    if (p.SkuInfo?.Available == 0 || p.SkuInfo?.Available == 3)
                    {
                        if (!map.ContainsKey(p.ProdId))
                        {
                            map.Add(p.ProdId, p);
                        }
                    }
                }

                // Walks the requested ids in order. An id that maps to nothing (unavailable,
                // unknown or filtered) is left out rather than producing a null entry.
                foreach (string id in ids)
                {
                    Product prod; 
                    map.TryGetValue(id, out prod);
                    if (prod != null) { 
                        prods.Add(prod);
                    }
                }

                AnalyticsService.TagCMSource(prods, cmSource);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
            return prods;
        }

        // Don't need to pull all the prods class, only need to cache the ProductConfig, but Index cells rely on Prods class so this will suffice for now
        public async Task UpdateProductConfigs(List<ProductConfiguration> prods, string cmSource)
        {
            // Resolves all configured products through the local catalog first, then links each
            // configuration to its match through Product._cached. A configuration with no match
            // gets null and is queued for the API.
            List<Product> prodlist = await GetProductsFromProductIdList(prods.Select(prod => prod.Product), cmSource);
            List<string> prodStrToPull= new List<string>();
            foreach (ProductConfiguration cfgProd in prods)
            {
                Product p = prodlist.FirstOrDefault(p2 => p2.ProdId == cfgProd.Product.Id);
                cfgProd.Product._cached = p;
                if (p == null)
                {
                    prodStrToPull.Add(cfgProd.Product.Id);
                }
            }

            // Need to recall before indexing cache linking
            // Fetching individual products from productinfo api

            if (!prodStrToPull.IsNullOrEmpty())
            {
                // Only the ids missing locally are sent to the multi-product API. Any returned
                // products that are discontinued or out of season are already dropped by
                // CreateProductFromMultiProductApi, so their configurations keep the null cache
                // entry.
                var productResponse = await CreateProductFromMultiProductApi(prodStrToPull.ToArray());

                foreach (Product product in productResponse)
                {
                    // Each API product is written back to the configuration whose Id equals the
                    // product's ProdId.
                    prods.Find(x => x.Id.Equals(product.ProdId)).Product._cached = product;
                }
            }
   
        }

        /// <summary>
        /// Creates a Product object from product info API responses.
        /// Only required when we don't have cached data.
        /// </summary>
        /// <param name="productid">Product Id for single product</param>
        /// <returns>Product object</returns>
        public static async Task<Product> CreateProductFromApi(string productid)
        {
            // Builds a Product entirely from a single detail call, with the SKU fields filled from
            // the response and null-safe access throughout. The caller gets a detached object that
            // is not stored in the database.
            var productResponse = await ProductService.Instance.GetProductDetailsById(productid);
            Product newprod = new Product()
            {
                ProdId = productResponse.Id,
                FullName = productResponse.FullName,
                SkuInfo = new SkuInfo()
                {
                    Sku = productResponse.Sku?.code,
                    SalesUnit = productResponse.AutoConfiguredSalesUnit ?? productResponse.SalesUnits?.FirstOrDefault()?.Name,
                    SalesUnitDesc = productResponse.Sku?.salesUnitDescription ?? productResponse.SalesUnits?.FirstOrDefault()?.Description,
                    BasePrice = productResponse.Sku?.basePrice,
                    BasePriceUnit = productResponse.Sku?.basePriceUnit,
                    PromoPrice = productResponse.Sku?.hasWasPrice == true ? productResponse.Sku?.price : null,
                    Available = productResponse.Available ? 0 : 3, // Available = (Available == 0) || (Available == 3)
                    Inventory = productResponse.ProductData?.AvailableQty,
                    Freshness = productResponse.ProductExtraData?.Freshness,
                    ScalePriceDesc = productResponse.Sku?.scaledPrices,
                    GroupId = productResponse.Sku?.groupId
                },
                Images = productResponse.ProductData?.ProductZoomImage?.Replace("/media/", "/") + "," + productResponse.ProductData?.ProductDetailImage?.Replace("/media/", "/") +
                    "," + productResponse.ProductData?.ProductImage?.Replace("/media/", "/") + "," + productResponse.ProductData?.ProductJumboImage?.Replace("/media/", "/"),
                QuantityMaximumOrDefault = (int)productResponse.QuantityMaximum,
                QuantityMinimumOrDefault = (int)productResponse.QuantityMinimum,
                QuantityIncrementOrDefault = (int)productResponse.QuantityIncrement
            };

            int tempRating;
            // A SKU rating that parses as an integer wins. Otherwise the product's ExpertRating is
            // used when ProductData is present.
            if (productResponse.Sku != null && productResponse.Sku.skuRating != null && int.TryParse(productResponse.Sku.skuRating, out tempRating))
            {
                newprod.SkuInfo.Rating = tempRating;
            }
            else if (productResponse.ProductData != null && newprod.SkuInfo.Rating == null)
            {
                newprod.SkuInfo.Rating = productResponse.ProductData.ExpertRating;
            }

            // A sales unit description of "nm", in any letter case, is blanked so that it is not
            // shown.
            if (newprod != null && newprod.SkuInfo != null
                && newprod.SkuInfo.SalesUnitDesc != null && newprod.SkuInfo.SalesUnitDesc.ToLower().Equals("nm"))
            {
                newprod.SkuInfo.SalesUnitDesc = string.Empty;
            }

            return newprod;
        }

        public static async Task<List<Product>> CreateProductFromMultiProductApi(string[] productid)
        {
            // The 6 is only an initial capacity; the list grows as needed.
            List<Product> products = new List<Product>(6);
            // One batched API call covers all ids, and every detail is mapped with the same field
            // rules as CreateProductFromApi.
            var productResponse =
                await Instance.GetMultiProductDetailsById(productid);
            foreach (ProductDetail prodinfo in productResponse)
            {
                Product prod = new Product()
                {
                    ProdId = prodinfo.Id,
                    FullName = prodinfo.FullName,
                    SkuInfo = new SkuInfo()
                    {
                        Sku = prodinfo.Sku?.code,
                        SalesUnit = prodinfo.AutoConfiguredSalesUnit ?? prodinfo.SalesUnits?.FirstOrDefault()?.Name,
                        SalesUnitDesc = prodinfo.Sku?.salesUnitDescription ?? prodinfo.SalesUnits?.FirstOrDefault()?.Description,
                        BasePrice = prodinfo.Sku?.basePrice,
                        BasePriceUnit = prodinfo.Sku?.basePriceUnit,
                        PromoPrice = prodinfo.Sku?.hasWasPrice == true ? prodinfo.Sku?.price : null,
                        Available = prodinfo.Available ? 0 : 3, // Available = (Available == 0) || (Available == 3)
                        Inventory = prodinfo.ProductData?.AvailableQty,
                        Freshness = prodinfo.ProductExtraData?.Freshness,
                        ScalePriceDesc = prodinfo.Sku?.scaledPrices,
                        GroupId = prodinfo.Sku?.groupId
                    },
                    Images = prodinfo.ProductData?.ProductZoomImage?.Replace("/media/", "/") + "," + prodinfo.ProductData?.ProductDetailImage?.Replace("/media/", "/") +
                             "," + prodinfo.ProductData?.ProductImage?.Replace("/media/", "/") + "," + prodinfo.ProductData?.ProductJumboImage?.Replace("/media/", "/"),
                    QuantityMaximumOrDefault = (int)prodinfo.QuantityMaximum,
                    QuantityMinimumOrDefault = (int)prodinfo.QuantityMinimum,
                    QuantityIncrementOrDefault = (int)prodinfo.QuantityIncrement
                };

                int tempRating;
                if (prodinfo.Sku != null && prodinfo.Sku.skuRating != null && int.TryParse(prodinfo.Sku.skuRating, out tempRating))
                {
                    prod.SkuInfo.Rating = tempRating;
                }
                else if (prodinfo.ProductData != null && prod.SkuInfo.Rating == null)
                {
                    prod.SkuInfo.Rating = prodinfo.ProductData.ExpertRating;
                }

                if (prod != null && prod.SkuInfo != null
                    && prod.SkuInfo.SalesUnitDesc != null && prod.SkuInfo.SalesUnitDesc.ToLower().Equals("nm"))
                {
                    prod.SkuInfo.SalesUnitDesc = string.Empty;
                }

                // Unlike the single-product version, this drops products with no ProductData and
                // those flagged discontinued or out of season. The returned list can therefore be
                // shorter than the ids passed in.
                if (prodinfo.ProductData != null && !prodinfo.ProductData.Discontinued && !prodinfo.ProductData.OutOfSeason)
                {
                    products.Add(prod);
                }
            }

            return products;
        }

        public async Task UpdateSkuInfos(List<Product> prods)
        {
            // Reloads SKU rows for all the given products in one query and reassigns each
            // product's SkuInfo. A product with no row ends up with null SkuInfo.
            List<SkuInfo> skus = await Database.Instance.SelectWhereAsync<SkuInfo>("ProdId in (" + prods.Select(p => p.ProdId).AsQuotedCommaList() + ")");
            foreach (Product p in prods)
            {
                p.SkuInfo = skus.Where(s => s.ProdId == p.ProdId).FirstOrDefault();
            }
        }

        public List<Category> GetAllCategories()
        {
            return Database.Instance.SelectAll<Category>();
        }

        public List<Category> GetAllSubcategoriesForCategory(string categoryId)
        {
            // Returns an empty list for an unknown category id. Otherwise it delegates with the
            // default ordering.
            Category category = Database.Instance.Find<Category>(categoryId);
            if (category != null)
            {
                return GetAllSubcategoriesForCategory(category);
            }
            return new List<Category>();
        }

        /// <summary>
        /// Loads the category's listed child categories and orders them by their position in
        /// CategoriesArray.
        /// </summary>
        public List<Category> GetAllSubcategoriesForCategory(Category category, bool sortByCatId = true)
        {
            string cats = category.CategoriesArray.AsQuotedCommaList();
            List<string> idList = category.CategoriesArray.ToList();
            var availableCats = Database.Instance.SelectWhere<Category>("CatId in (" + cats + ")");
            // With sortByCatId false, the result has one entry per listed id, and an id with no
            // database row yields a null entry. The default path drops missing ids and sorts the
            // found rows by list position.
            if (sortByCatId == false)
            {
                List<Category> cs = new List<Category>();
                foreach (string id in idList)
                {
                    Category c2 = availableCats.Where(c => c.CatId == id).FirstOrDefault();
                    cs.Add(c2);
                }
                availableCats = cs;
            }
            else
            {
                availableCats = availableCats.OrderBy(c => idList.IndexOf(c.CatId)).ToList();
            }

            return availableCats;
        }

        public async Task<List<Product>> GetRecommendedProducts(string prodid)
        {
            var recommendedProductsResponse = await FdApiClient.Instance.GetResponse<RecommendedProductsResponse>(new RecommendedProductsRequest() { ProductId = prodid });
            // Products are looked up only when the response lists at least one PairIt id. A null
            // list or a null response field gives an empty result.
            if (recommendedProductsResponse.PairItProductIds?.Count > 0)
            {
                // The analytics source records which product the recommendation came from, as
                // "RecommendedBy:" plus that product id.
                return await Instance.GetProductsFromProductIdList(recommendedProductsResponse.PairItProductIds, "RecommendedBy:" + prodid);
            }
            return new List<Product>();
        }

        public async Task<bool> PairItIsAvailable(List<string> pairItProductIds)
        {
            // Returns true when at least one PairIt product survives the availability filter and
            // reports Available.
            return (await GetProductsFromProductIdList(pairItProductIds, "Pair it")).Any((p) => p.Available);
        }

        public async Task<RecommendedProductsResponse> GetPairIts(string prodid)
        {
            var recommendedProductsResponse = await FdApiClient.Instance.GetResponse<RecommendedProductsResponse>(new RecommendedProductsRequest() { ProductId = prodid });
            return recommendedProductsResponse;
        }

        public async Task<ProductPriceResponse> GetProductPrice(ProductConfiguration productConfig)
        {
            // The cached product's detail is awaited first, so the price request is built only
            // after that detail call has finished.
            await productConfig.CachedProduct.GetDetail();
            ProductPriceRequest request = new ProductPriceRequest(productConfig);
            var productPriceResponse = await FdApiClient.Instance.GetResponse<ProductPriceResponse>(request);
            return productPriceResponse;
        }

        public async Task<SmartstoreCarouselResponse> GetSmartstoreCarousel(string deptId)
        {
            var smtstrResp = await FdApiClient.Instance.GetResponse<SmartstoreCarouselResponse>(new SmartstoreCarouselRequest(){DepartmentId = deptId});
            return smtstrResp;
        }

        public async Task<SmartstoreCarouselResponse> GetSmartstoreDepartmentCarousel(string deptId)
        {
            var smtstrResp = await FdApiClient.Instance.GetResponse<SmartstoreCarouselResponse>(new SmartstoreDepartmentCarouselRequest() { DepartmentId = deptId });
            return smtstrResp;
        }

        public async Task<FreshDealsResponse> GetFreshDeals()
        {
            var freshDeals = await FdApiClient.Instance.GetResponse<FreshDealsResponse>(new FreshDealsRequest());
            return freshDeals;
        }

        public async Task<GetAllCouponsResponse> GetAllProductCoupons()
        {
            GetAllCouponsResponse response = await FdApiClient.Instance.GetResponse<GetAllCouponsResponse>(new GetAllCouponsRequest());
            // The cache is reloaded only on a non-null response without errors. A failed call
            // leaves the previously loaded coupons in place.
            if (response != null && !response.HasErrors)
            {
                _couponCache.Load(response.ProductCouponResults);
            }

            return response;
        }

        public async Task RefreshCache()
        {
            // Clears the product detail cache and then reloads coupons, in that order.
            Product.ClearDetailCache();
            await GetAllProductCoupons();
        }

        public ECoupon GetCouponForProduct(Product product)
        {
            // A null product yields null rather than a cache lookup.
            if (product == null)
            {
                return null;
            }

            return _couponCache.GetCouponForProduct(product.ProdId);
        }

        public ECoupon GetCouponForProduct(string productId)
        {
            return _couponCache.GetCouponForProduct(productId);
        }

        /// <summary>
        /// Static, so every ProductService instance reads and writes one shared coupon store.
        /// </summary>
        private static CouponCache _couponCache = new CouponCache();
        private class CouponCache
        {
            /// <summary>
            /// Maps product id to coupon for lookups. When a product has several coupons, the first
            /// one loaded wins.
            /// </summary>
            private Dictionary<string, ECoupon> _productCoupons = new Dictionary<string, ECoupon>();
            /// <summary>
            /// Maps coupon id to the list of product ids it applies to, built up during Load.
            /// </summary>
            private Dictionary<string, List<string>> _couponProducts = new Dictionary<string, List<string>>();

            public ECoupon GetCouponForProduct(string productId)
            {
                // A coupon is returned only when one exists and its CanDisplay flag is set.
                // Otherwise the result is null, the same as for an unknown product.
                if (productId != null && _productCoupons != null && _productCoupons.ContainsKey(productId) && _productCoupons[productId].CanDisplay)
                {
                    return _productCoupons[productId];
                }
                return null;
            }

            public void UpdateProductCoupon(string productId, ECoupon coupon)
            {
                // Adds the coupon or overwrites the existing one, so each product keeps at most
                // one coupon.
                if (_productCoupons.ContainsKey(productId))
                {
                    _productCoupons[productId] = coupon;
                }
                else
                {
                    _productCoupons.Add(productId, coupon);
                }
            }

            public void Load(List<ProductCoupon> productCoupons)
            {
                // Empties the product-to-coupon map before reloading, so products missing from the
                // new response no longer resolve to a coupon.
                Clear();

                foreach (ProductCoupon productCoupon in productCoupons)
                {
                    // product -> coupon
                    if (!_productCoupons.ContainsKey(productCoupon.ProductId))
                    {
                        _productCoupons.Add(productCoupon.ProductId, productCoupon);
                    }

                    // coupon -> product
                    if (!_couponProducts.ContainsKey(productCoupon.CouponId))
                    {
                        List<string> products = new List<string>();
                        products.Add(productCoupon.ProductId);
                        _couponProducts.Add(productCoupon.CouponId, products);
                    }
                    else
                    {
                        _couponProducts[productCoupon.CouponId].Add(productCoupon.ProductId);
                    }
                }
            }

            private void Clear()
            {
                _productCoupons.Clear();
            }
        }

        public async Task<string> GetOptionsAsString(ProductConfiguration productConfig)
        {
            string result = string.Empty;
            // Returns an empty string when there are no options. Otherwise it loads the product
            // detail and matches each option's value against the sales units and variation
            // options.
            if (productConfig.Options?.Any() == true)
            {
                ProductDetail productDetail = await productConfig.Product.Cached.GetDetail();
                foreach (var option in productConfig.Options)
                {
                    // A matching SalesUnits option replaces the whole result with "Options: " plus
                    // the unit's description, discarding any text built so far.
                    if (option.Key == "SalesUnits" && productDetail?.SalesUnits != null && productDetail.SalesUnits.Any())
                    {
                        foreach (SalesUnit unit in productDetail?.SalesUnits)
                        {
                            if (unit?.Name == option.Value)
                            {
                                result = $"Options: " + unit?.Description;
                            }
                        }
                    }

                    // Variation matching runs for every option key, including SalesUnits. Each
                    // match appends its description. For example, sales unit "1 lb" followed by
                    // variation "Sliced" gives "Options: 1 lb | Sliced".
                    if (productDetail?.Variations != null && productDetail.Variations.Any())
                    {
                        foreach (Variation variation in productDetail?.Variations)
                        {
                            if (variation?.VariationOptions != null && variation.VariationOptions.Any())
                            {
                                foreach (VariationOption option2 in variation?.VariationOptions)
                                {
                                    if (option2?.Name == option.Value)
                                    {
                                        // The first match starts the "Options: " prefix, and later
                                        // matches are joined with " | ".
                                        result += string.IsNullOrEmpty(result) ? $"Options: {option2?.Description}" : $" | {option2?.Description}";
                                    }
                                }
                            }
                        }
                    }
                } 
            }
            return result;
        }
    }
}
