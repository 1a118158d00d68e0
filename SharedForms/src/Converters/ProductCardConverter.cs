/*
 * Answers product card bindings keyed by the parameter. These cover visibility flags for the group
 * sale, coupon, base price and scale price lines, the unit price and price texts, and the price
 * color. The value must be a Product, and a null value or an unlisted key returns false. The
 * coupon key also writes the coupon it finds onto the product, reading cached data from the
 * product and cart services, so the card's coupon line follows whatever those caches hold at
 * binding time.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class ProductCardConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is object)
            {
                var product = (Product)value;
                var rowKey = parameter.ToString();

                //line one
                if (rowKey == "GroupSaleInfoVisibility")
                    return product.GroupInfo is object && !string.IsNullOrEmpty(product.GroupInfo.Description) == true;
                if (rowKey == "CouponInfoVisibility")
                {
                    if (product is object)
                    {
                        // The coupon is assigned only when both a coupon and SkuInfo exist.
                        // Otherwise product.Coupon keeps its earlier value, which the return then
                        // reports.
                        var coupon = ProductService.Instance.GetCouponForProduct(product.ProdId);                        

                        if (coupon is object && product.SkuInfo is object)
                        {
                            if (CartService.Instance._cachedCartDetail.IsChosenProductForCoupon(coupon.Id, product.ProdId) == true) //if this product is actually eligible
                                product.Coupon = coupon;
                            else
                                product.Coupon = null; //ignore it if it's in the coupon's included disqualified items
                        }
                    }

                    return product.Coupon is object;
                }
                    

                //line two
                if (rowKey == "UnitPrice")
                {
                    // A non-empty unit price is wrapped as "($...)", so "1.25" becomes "($1.25)";
                    // null or empty text passes through unchanged.
                    if (product.UnitPriceText is object && product.UnitPriceText != "")
                    {
                        var promo = "($" + product.UnitPriceText + ")";
                        return promo;
                    }
                    else                     
                        return product.UnitPriceText;  
                }
                if (rowKey == "PriceText")
                {
                    // Without a promo price, zero shows FREE and any other price is formatted to
                    // two decimals in the current culture and followed by the sales unit text, so
                    // 2.5 with a unit of "/lb" gives "$2.50/lb". With a promo price, the product's
                    // combined price-with-unit text is used.
                    if (product.PromoPrice == null)
                    {
                        if (product.CurrentPrice == 0)
                            return "FREE";
                        else
                        {   
                            var currentPrice = product.CurrentPrice == 0 ? "FREE" : string.Format("{0:$0.00}", product.CurrentPrice);
                            var salesUnit = product.SalesUnitText; //price unit
                            if(currentPrice == "FREE")
                            {
                                return currentPrice;
                            }else
                            {
                                return currentPrice + salesUnit;
                            }
                            

                        }
                    }
                    else
                    {
                        return product.CurrentPriceWithUnit;
                    }
                }
                else if (rowKey == "PriceTextColor")
                {
                    // Red marks a free item or any promo price, and a regular nonzero price gets
                    // the other color.
                    if (product.PromoPrice == null)
                    {
                        if (product.CurrentPrice == 0)
                        {
                            return Color.Red;
                        }
                        else
                        {
                        var currentPrice = product.CurrentPrice == 0 ? "FREE" : string.Format("{0:$0.00}", product.CurrentPrice);
                            if(currentPrice == "FREE")
                            {
                                return Color.Red;
                            }else
                            {
                                return Color.FromHex("#706f6f");
                            }
                        }
                    }
                    else
                        return Color.Red;
                }
                if (rowKey == "BasePriceVisibility")
                    return product.PromoPrice != null && product.CurrentPriceWithUnit != null && product.BasePriceSimpleText != null;
                if (rowKey == "ScalePriceDescVisibility")
                    return (product.SkuInfo is object && product.SkuInfo.SalesUnit != "" && product.SkuInfo.SalesUnit != null);
                
            }
            
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
