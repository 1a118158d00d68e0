/*
 * Serves two kinds of binding: an express flag for home-page and regular products, and a rating
 * check for decimals. The flag shows only when the user is express-eligible, the item is an
 * express item, and the express context is off. A positive decimal rating passes if it meets the
 * parameter as a minimum, or passes outright when no parameter is given. Any exception is logged
 * as a warning and turns into false.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;
using Talvador.Core;

namespace SharedForms.Converters
{
    public class ProductRatingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The exact type is compared, so a subclass of HomeProduct or Product matches
                // neither branch and falls through to the rating check or false.
                if(value is object && value.GetType() == typeof(HomeProduct))
                {
                    var rowKey = parameter.ToString();
                    var product = (HomeProduct)value;

                    if(rowKey == "ExpressFlagVisibility")
                    {
                        if(ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(product.ProductId) && !ExpressService.Instance.ExpressContextEnabled)
                            return true;

                        return false;
                    }

                    return false;
                }
      

                if(value is object && value.GetType() == typeof(Product))
                {
                    var rowKey = parameter.ToString();
                    var product = (Product)value;
                    
                    if(rowKey == "ExpressFlagVisibility")
                    {
                        if(ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(product.ProdId) && !ExpressService.Instance.ExpressContextEnabled)
                            return true;
                        
                        return false;
                    }
                    return false;
                }

               

                // Zero or negative ratings and non-decimal values, including boxed ints or
                // doubles, return false.
                if (value is object && value.GetType() == typeof(decimal) && (decimal)value > 0)
                {

                    var rating = (decimal)value;

                    if(parameter is object)
                    {
                        // The parameter must convert to decimal or the catch returns false; the
                        // rating is compared against the converted limit.
                        var limit = System.Convert.ToDecimal(parameter);
                        // A rating of 4.5 with a parameter of "4" gives true, and with "5" gives
                        // false.
                        return rating >= limit;
                    }

                    return true;
                }

                return false;
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e, null);
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
