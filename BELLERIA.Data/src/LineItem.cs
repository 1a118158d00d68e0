/*
 * Holds one cart line as received in cart and order data: its identity, display and pricing flags,
 * an optional product configuration and substitute-product details. Nested lines sit in LineItems.
 */
using BELLERIA.Data;
using System;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class LineItem
    {
        public string Type { get; set; }
        public string GroupName { get; set; }
        public string Id { get; set; }
        public string CartLineId { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Child lines nested under this one. It is a public field that starts as an empty list, so
        /// a new item has no children rather than null.
        /// </summary>
        public List<LineItem> LineItems = new List<LineItem>();
        public bool Platter { get; set; }
        /// <summary>
        /// A public field, unlike the auto-properties around it.
        /// </summary>
        public bool DlvPassProduct;
        public double GroupScaleSavings { get; set; }
        public string UnitPrice { get; set; }
        public bool EstimatedPrice { get; set; }
        public bool HasKosherRestriction { get; set; }
        public bool KosherProduction { get; set; }
        public bool ModifiedLineItem { get; set; }
        public bool HasDepositValue { get; set; }
        public bool HasScaledPricing { get; set; }
        public bool HasTax { get; set; }
        public string DiscountMsg { get; set; }
        public double DiscountSavings { get; set; }
        public ProductConfiguration ProductConfiguration { get; set; }
        public string SubSkuStatus { get; set; }
        public string SubstituteSkuCode { get; set; }
        public string SubstituteProductName { get; set; }
        public string SubstituteProduct { get; set; }
        public Decimal SubstituteSkuQuantity { get; set; }
        public string SusbtituteProductDefaultPrice { get; set; }
        public bool NewItem { get; set; }

        /// <summary>
        /// Shows only Id, CartLineId and ProductConfiguration. String.Format prints a null
        /// configuration as empty text.
        /// </summary>
        public override string ToString()
        {
            return String.Format("[LineItem: Id={0}, CartLineId={1}, ProductConfiguration={2}]", Id, CartLineId, ProductConfiguration);
        }
    }
}
