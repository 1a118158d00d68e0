/*
 * Models one section of the home feed, plus its analytics labels. Map runs after deserialization
 * and derives the image URL, the banner buttons and the product list. The async getters turn the
 * section's product, pick-list or category references into Product objects and cache the result on
 * the instance. GreetingCaptionText fills the caption's placeholders from the time of day and the
 * signed-in first name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
    public class FeedSection
    {
        public bool IsGreeting { get; set; }
        public bool IsLastCell { get; set; }
        public bool isDrawerOpen { get; set; }

        public SectionAnalytics AnalyticsSource { get; set; }
        public string GreetingCaptionText
        {
            // Local hour before 12 gives MORNING, before 18 gives AFTERNOON, and otherwise
            // EVENING. For example, at 9:00 with the first name "alex", the caption "good
            // {daypart}{commaname}" becomes "GOOD MORNING, ALEX". With no name, every name
            // placeholder becomes empty, giving "GOOD MORNING". A null CaptionText returns null.
            get
            {
                string dayPart = "EVENING";

                if (DateTime.Now.Hour < 12)
                    dayPart = "MORNING";
                else if (DateTime.Now.Hour < 18)
                    dayPart = "AFTERNOON";

                var accountService = AccountService.Instance;

                var name  = (accountService.CurrentFirstName)?.ToUpper();

                string commaName = ", " + name;
                string nameComma = name + ", ";
                string spaceName = " " + name;
                string nameSpace = name + " ";

                if (String.IsNullOrEmpty(name))
                {
                    commaName = nameComma = spaceName = nameSpace = String.Empty;
                    name = "";
                }

                // The caption is upper-cased first, so placeholders match in any letter case.
                return CaptionText?.ToUpper().Replace("{DAYPART}", dayPart).Replace("{COMMANAME}", commaName).Replace("{NAMECOMMA}", nameComma).Replace("{SPACENAME}", spaceName).Replace("{NAMESPACE}", nameSpace).Replace("{NAME}", name);
            }
        }

        public string Name { get; set; }
        public string ImageUrl;
        public string CaptionText { get; set; }
        public string HeadlineText { get; set; }
        public string BodyText { get; set; }
        public string FlagText { get; set; }
        public string LinkText { get; set; }
        public string LinkPath { get; set; }
        public string RandomFromCats { get; set; }
        public bool Drawer { get; set; }
        public bool SmallHeadline { get; set; }
        public string PickListId { get; set; }
        public List<string> PickListProductIds { get; set; }
        public string CMSource;

        [DataMember(Name = "displayType",IsRequired = false)]
        public SectionType? DisplayType { get; set; }

        public ImageBanner ImageBanner { get; set; }

        private List<string> _productList;
        public List<string> ProductList
        {
            get { return _productList; }
            set
            {
                // Removes every "Product:" occurrence, so "Product:123" is stored as "123". Null
                // stays null.
                _productList = value?.Select(x => x.Replace("Product:", "")).ToList();
            }
        }
        private List<string> _mustHaveProdList;
        public List<string> MustHaveProdList
        {
            get { return _mustHaveProdList; }
            set
            {
                _mustHaveProdList = value?.Select(x => x.Replace("Product:", "")).ToList();
            }
        }


        private List<string> _categoryList;
        public List<string> CategoryList
        {
            get { return _categoryList; }
            set
            {
                // Same rule with the "Category:" prefix.
                _categoryList = value?.Select(x => x.Replace("Category:", "")).ToList();
            }
        }
        
        public List<PickList> PickList { get; set; }

        /// <summary>
        /// Fetches again on every call while MustHaveProdList is set. Otherwise it returns the
        /// earlier result, or caches and returns an empty list.
        /// </summary>
        public async Task<List<Product>> GetMustHavePickListProducts()
        {
            if (MustHaveProdList != null)
            {
                CachedMustHaveList = await ProductService.Instance.GetProductsFromProductIdList(MustHaveProdList, CMSource + ": " + Name);
            }
            return CachedMustHaveList ??(CachedMustHaveList = new List<Product>());
            

        }

        /// <summary>
        /// Fetches only while CachedList is null. The sources are tried in this order: pick-list
        /// id, then product ids, then categories. Each fetch is labelled with CMSource and Name. An
        /// empty list is cached when nothing is found, so later calls do not fetch again.
        /// </summary>
        public async Task<List<Product>> GetPickListProducts()
        {
            if (CachedList == null)
            {
                if (PickListId != null)
                {
                    // Login is awaited before the pick-list request is made.
                    await AccountService.Instance.WaitForLogin();
                    var picksList = await PickListService.PicksList(PickListId);
                    CachedList = await ProductService.Instance.GetProductsFromProductIdList
                        (picksList.Products.Select(pc => pc.Product), CMSource + ": " + Name);
                }
                else if (ProductList != null)
                {
                    CachedList = await ProductService.Instance.GetProductsFromProductIdList(ProductList, CMSource + ": " + Name);
                }
                else if (CategoryList != null)
                {
                    CachedList = await ProductService.Instance.GetAllProductsInCategories(CategoryList, CMSource + ": " + Name);
                }
            }
            return CachedList ?? (CachedList = new List<Product>());
        }

        public List<Product> CachedMustHaveList;
        public List<Product> CachedList;

        private Product _prod;
        /// <summary>
        /// Looks up the product for the banner's target and tags it as a featured product. A null
        /// lookup is not cached and is tried again on the next call.
        /// </summary>
        public Product GetLinkedProduct()
        {
            if (_prod == null)
            {
                _prod = ProductService.Instance.GetProductById(ImageBanner?.Target);

                if (_prod != null)
                {
                    _prod.CMSource = "FEED:FeaturedProduct";
                }
            }
            return _prod;
        }

        public bool HasText
            => !String.IsNullOrEmpty(HeadlineText) || !String.IsNullOrEmpty(CaptionText) || !String.IsNullOrEmpty(BodyText);

        /// <summary>
        /// Derives display fields from ImageBanner and PickList.
        /// </summary>
        public void Map()
        {
            if (ImageUrl == null)
            {
                // Keeps any ImageUrl already set. Otherwise the dev image domain in the banner
                // path is replaced with the public host.
                ImageUrl = ImageBanner?.Image?.Path?.Replace(FdApiClientUrl.SetupImageDevDomain(),
                    "www.evderio.com");
            }
            
            // A link becomes a button only when its type is exactly "Button" and its target is
            // non-empty. Buttons are appended on each call and are not deduplicated.
            if (ImageBanner?.LinkOneType != null && ImageBanner.LinkOneType.Equals("Button") && !string.IsNullOrEmpty((ImageBanner.LinkOneTarget)))
                ImageBanner.Buttons.Add(new FeedButton(ImageBanner.LinkOneTarget){LinkText = ImageBanner.LinkOneText});
            if (ImageBanner?.LinkTwoType != null && ImageBanner.LinkTwoType.Equals("Button") && !string.IsNullOrEmpty((ImageBanner.LinkTwoTarget)))
                ImageBanner.Buttons.Add(new FeedButton(ImageBanner.LinkTwoTarget){LinkText = ImageBanner.LinkTwoText});

            // Flattens all pick lists' product ids. The ProductList setter then strips the
            // "Product:" prefix.
            if (ProductList == null && PickList != null) // copy into productlist
                ProductList = PickList?.SelectMany(x=>x.Products).ToList();
        }
    }

    public class SectionAnalytics
    {
        public string AnalyticsChannel { get; set; }
        public string AnalyticsLocation { get; set; }
        public string AnalyticsTitle { get; set; }
    }
}
