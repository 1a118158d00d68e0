/*
 * Turns a CartDetail into the grouped rows a cart screen shows. Assigning CartDetail rebuilds
 * CartItems through UpdateCartItems, which walks each affiliate's line items. "DEPT" entries
 * become one section per department. "PRODUCT" entries from every affiliate are pooled into one
 * section that is placed last. An item that reports a substitution may be followed by an extra row
 * describing the substitute, built from the item's substitute fields and a product lookup. When
 * showSubtotal is set, a "Subtotal" marker section is inserted before the last section, and each
 * new CartDetail assignment replaces CartItems entirely.
 */
using Talvador.Core;
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELLERIA.Data
{
    public class CartViewModel
    {
        public CartViewState ViewState { get; set; }
        public decimal? OriginalQuantityPlaceholder { get; set; }
        /// <summary>
        /// Backing store for CartDetail; writing it directly would skip the rebuild of CartItems
        /// that the public setter performs.
        /// </summary>
        private CartDetail _cartDetail { get; set; }
        public CartDetail CartDetail
        {
            get
            {
                return _cartDetail;
            }
            // Every assignment, including null, rebuilds CartItems. For null, UpdateCartItems
            // returns an empty list, so CartItems ends up empty rather than null.
            set
            {
                _cartDetail = value;

                if (CartItems == null)
                {
                    CartItems = new List<CartLineItemSection>();
                }

                CartItems = UpdateCartItems(value);

                // Count() - 1 puts the marker before the last section. For example, [Produce,
                // Dairy, wines] becomes [Produce, Dairy, Subtotal, wines], and a lone [Produce]
                // becomes [Subtotal, Produce].
                if (showSubtotal && CartItems.Count > 0)
                {
                    // Skipped when CartItems is empty, because Count() - 1 would be -1 and Insert
                    // rejects a negative index.
                    CartItems.Insert(CartItems.Count() - 1, new CartLineItemSection()
                    {
                        DepartmentName = "Subtotal"
                    });
                }
            }
        }

        /// <summary>
        /// Callers may replace this list, but the next CartDetail assignment overwrites it.
        /// </summary>
        public List<CartLineItemSection> CartItems
        {
            get;
            set;
        }

        public CartSummaryViewModel CartSummaryViewModel { get; set; }

        public const string FD_WINES_AFFILIATE_NAME = "BELLERIA WINES & SPIRITS";
        public const string FD_WINES = "BELLERIA WINES";

        /// <summary>
        /// Read only inside the CartDetail setter, so a change made after CartDetail is assigned
        /// has no effect until CartDetail is assigned again.
        /// </summary>
        public bool showSubtotal;

        /// <summary>
        /// With a null cartDetail nothing is assigned: ViewState, CartItems and
        /// CartSummaryViewModel keep their default values, so CartItems stays null.
        /// </summary>
        public CartViewModel(CartDetail cartDetail, bool hideStoreCredit = false, bool showSubtotal = false)
        {
            if (cartDetail != null)
            {
                ViewState = CartViewState.Default;
                // Must be set before CartDetail, because the CartDetail setter reads showSubtotal
                // to decide whether to insert the Subtotal marker.
                this.showSubtotal = showSubtotal;
                this.CartDetail = cartDetail;
                // hideStoreCredit affects only the summary, not the line item sections.
                this.CartSummaryViewModel = new CartSummaryViewModel(cartDetail, hideStoreCredit);
            }
        }

        /// <summary>
        /// Builds a fresh list on every call. Department sections appear in the order they are met
        /// across affiliates, and the pooled product section is appended last, but only if it
        /// received at least one row.
        /// </summary>
        private static List<CartLineItemSection> UpdateCartItems(CartDetail cartDetail)
        {
            List<CartLineItemSection> cartLineItemSections = new List<CartLineItemSection>();

            // Created once before the loops, so "PRODUCT" rows from different affiliates all land
            // in this single section.
            CartLineItemSection fdWinesLineItemSection = new CartLineItemSection()
            {
                DepartmentName = FD_WINES_AFFILIATE_NAME
            };

            // The flattened list from GetAllSections is used only as an emptiness check; the
            // sections themselves are built from Affiliates.
            List<LineItem> items = cartDetail != null ? cartDetail.GetAllSections() : null;

            if (cartDetail != null && items != null && items.Count > 0)
            {
                if (cartDetail != null && cartDetail.Affiliates != null)
                {
                    foreach (var affiliate in cartDetail.Affiliates)
                    {
                        if (affiliate.LineItems != null)
                        {
                            foreach (var outerLineItem in affiliate.LineItems)
                            {
                                // Entries whose Type is neither "DEPT" nor "PRODUCT" are ignored.
                                if (outerLineItem.Type == "DEPT")
                                {
                                    // A department with null LineItems yields no section, while
                                    // one with an empty list still yields an empty section.
                                    if (outerLineItem.LineItems != null)
                                    {
                                        CartLineItemSection cartLineItemSection = new CartLineItemSection();

                                        cartLineItemSection.DepartmentName = outerLineItem.Name;

                                        foreach (var lineItem in outerLineItem.LineItems)
                                        {
                                            var lineItemModel = new CartLineItem()
                                            {
                                                Item = lineItem,
                                                IsSubstitutionItem = false,
                                                WasSubstituted = false
                                            };

                                            // The original row is added before the try, so a
                                            // failure while building its substitute never drops
                                            // the item itself.
                                            cartLineItemSection.Add(lineItemModel);

                                            try
                                            {
                                                // In the department branch only these two statuses
                                                // count as substituted.
                                                if (lineItem.SubSkuStatus == "SB" || lineItem.SubSkuStatus == "SS")
                                                {
                                                    // Set before the price formatting and product
                                                    // lookup, so the original row stays marked even when
                                                    // no substitute row follows it.
                                                    lineItemModel.WasSubstituted = true;

                                                    // A price that already contains "$" is only
                                                    // lowercased. Otherwise the text is built as "$" +
                                                    // price + "/" + sales unit name, so "2.99" with unit
                                                    // "EA" gives "$2.99/ea". A null price throws here,
                                                    // and the catch below handles it.
                                                    var defaultPrice = lineItem.SusbtituteProductDefaultPrice.Contains("$") ? lineItem.SusbtituteProductDefaultPrice.ToLower() : "$" + lineItem.SusbtituteProductDefaultPrice + "/" + (lineItem.ProductConfiguration.SalesUnit.Name).ToString().ToLower();

                                                    // The default price is kept only if it differs from
                                                    // the lowercased UnitPrice, has no "$0/" and is
                                                    // non-empty. For example, "$2.99/ea" against
                                                    // UnitPrice "$2.99/EA" gives "". The quantity goes
                                                    // through Convert.ToUInt16, so a value it cannot
                                                    // convert, such as one outside 0 to 65535, throws
                                                    // into the catch.
                                                    var subLineItemModel = new SubstituteLineItem()
                                                    {
                                                        ProductName = lineItem.SubstituteProductName ?? "",
                                                        Quantity = Convert.ToUInt16(lineItem.SubstituteSkuQuantity).ToString() ?? "",
                                                        Price = lineItem.Price.ToString("C") ?? "",
                                                        UnitPrice = lineItem.UnitPrice ?? "",
                                                        DiscountMessage = "",
                                                        SubstituteDefaultPrice = (defaultPrice != lineItem.UnitPrice.ToLower() && !defaultPrice.Contains("$0/") && defaultPrice != "") ? defaultPrice ?? "" : ""
                                                    };

                                                    Product substituteProduct;

                                                    // When the substitute product is not found, continue
                                                    // moves on to the next line item without adding a
                                                    // substitute row.
                                                    if ((substituteProduct = ProductService.Instance.GetProductById(lineItem.SubstituteProduct)) == null)
                                                    {
                                                        continue;
                                                    }
                                                    subLineItemModel.ImageURL = substituteProduct != null ? substituteProduct.PrimaryImage : "";

                                                    cartLineItemSection.Add(new CartLineItem()
                                                    {
                                                        SubstituteItem = subLineItemModel,
                                                        IsSubstitutionItem = true,
                                                        WasSubstituted = false
                                                    });
                                                }
                                            }
                                            catch(Exception ex)
                                            {
                                                // The error is logged and swallowed, so one bad line
                                                // item does not stop the rest of the cart from being
                                                // built.
                                                Log.Exception(ex);
                                            }
                                        }
                                        // The section is added once all of its items, and any
                                        // substitute rows, have been processed.
                                        cartLineItemSections.Add(cartLineItemSection);
                                    }
                                }
                                else if (outerLineItem.Type == "PRODUCT")
                                {
                                    CartLineItem cartLineItem = new CartLineItem()
                                    {
                                        Item = outerLineItem,
                                        IsSubstitutionItem = false,
                                        WasSubstituted = false
                                    };
                                    fdWinesLineItemSection.Add(cartLineItem);

                                    // Unlike the department branch, any non-empty status counts
                                    // here. A failure while building the substitute row is logged
                                    // and only that row is skipped.
                                    if (outerLineItem.SubSkuStatus != "" && outerLineItem.SubSkuStatus != null)
                                    {
                                        // Here the product lookup comes first, so WasSubstituted
                                        // is set only when the substitute product exists.
                                        Product substituteProduct = ProductService.Instance.GetProductById(outerLineItem.SubstituteProduct);

                                        if (substituteProduct != null)
                                        {
                                            cartLineItem.WasSubstituted = true;

                                            try
                                            {
                                            var defaultPrice = outerLineItem.SusbtituteProductDefaultPrice.Contains("$") ? outerLineItem.SusbtituteProductDefaultPrice.ToLower() : "$" + outerLineItem.SusbtituteProductDefaultPrice + "/" + (outerLineItem.ProductConfiguration.SalesUnit.Name).ToString().ToLower();

                                            // These fields are not defaulted to empty strings, so
                                            // null values pass through as they are. A null
                                            // UnitPrice throws at ToLower and is logged, and only
                                            // the substitute row is lost.
                                            var subLineItemModel = new SubstituteLineItem()
                                            {
                                                ProductName = outerLineItem.SubstituteProductName,
                                                ImageURL = substituteProduct.PrimaryImage,
                                                Quantity = Convert.ToUInt16(outerLineItem.SubstituteSkuQuantity).ToString(),
                                                Price = outerLineItem.Price.ToString("C"),
                                                UnitPrice = outerLineItem.UnitPrice,
                                                DiscountMessage = "",
                                                SubstituteDefaultPrice = (defaultPrice == outerLineItem.UnitPrice.ToLower() || defaultPrice.Contains("$0/")) ? "" : defaultPrice
                                            };

                                            fdWinesLineItemSection.Add(new CartLineItem()
                                            {
                                                SubstituteItem = subLineItemModel,
                                                IsSubstitutionItem = true,
                                                WasSubstituted = false
                                            });
                                            }
                                            catch (Exception ex)
                                            {
                                                Log.Exception(ex);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Appended after all department sections, which is why the Subtotal marker lands just
            // before this section whenever it is present.
            if (fdWinesLineItemSection.Count > 0)
            {
                cartLineItemSections.Add(fdWinesLineItemSection);
            }

            return cartLineItemSections;
        }
    }

    /// <summary>
    /// A list type whose type parameter is named LineItem. Items returns the instance itself, so
    /// reading or changing Items is the same as using the list directly.
    /// </summary>
    public class CartSection<LineItem> : List<LineItem>
    {
        public string Heading { get; set; }

        public List<LineItem> Items
        {
            get
            {
                return (this);
            }
        }
    }

    /// <summary>
    /// One titled group of rows. DepartmentName holds a department name, the pooled product
    /// section's name, or "Subtotal" for the marker section, which has no rows.
    /// </summary>
    public class CartLineItemSection : List<CartLineItem>
    {
        public string DepartmentName { get; set; }

    }

    /// <summary>
    /// A row is either an original item (Item set, IsSubstitutionItem false) or a substitute
    /// description (SubstituteItem set, IsSubstitutionItem true); UpdateCartItems never fills both
    /// fields.
    /// </summary>
    public class CartLineItem
    {
        public LineItem Item
        {
            get;
            set;
        }

        public SubstituteLineItem SubstituteItem
        {
            get;
            set;
        }

        public bool WasSubstituted { get; set; }
        public bool IsSubstitutionItem { get; set; }
        public bool IsSelectedForDeletion { get; set; }
        public bool IsWaitingForApiResponse { get; set; }

        public CartLineItemViewState LineItemViewState { get; set; }
    }

    /// <summary>
    /// All fields are display-ready strings; Price is formatted with the "C" currency format of the
    /// current culture.
    /// </summary>
    public class SubstituteLineItem
    {
        public string ProductName { get; set; }
        public string ImageURL { get; set; }
        public string DiscountMessage { get; set; }
        public string Quantity { get; set; }
        public string Price { get; set; }        
        public string UnitPrice { get; set; }
        public string SubstituteDefaultPrice { get; set; }
    }
}
