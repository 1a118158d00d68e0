/*
 * Turns a cart LineItem into a binding value chosen by the converter parameter: a bool for showing
 * the base price, a bool for the express flag, or a legend marker string. Any other input yields
 * an empty string, and converting back is not supported.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;
namespace SharedForms.Converters
{
public class CartItemConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var result = "";

        // GetType() equality rejects null and LineItem subclasses, so both get the empty string.
        if(value != null && value.GetType() == typeof(LineItem))
        {
            var type = parameter.ToString();
            var lineItem = (LineItem)value;
            if(type == "BasePriceVisibility"){
                return lineItem.ProductConfiguration.CachedProduct.CurrentPrice < lineItem.ProductConfiguration.CachedProduct.BasePrice;
            }
            else if(type == "ExpressFlagVisibility")
            {
                if(ExpressService.Instance.ExpressEligible && ExpressService.Instance.CheckIfExpressItem(lineItem.ProductConfiguration.CachedProduct.ProdId) && !ExpressService.Instance.ExpressContextEnabled)
                    return true;
                else
                    return false;
            }
            else if(type == "LegendIndicator")
            {
                // The checks run in order with no else, so a later match replaces an earlier one:
                // deposit beats tax, and tax beats estimated price.
                if (lineItem.EstimatedPrice)
                    result = "*";
                if (lineItem.HasTax)
                    result = "ᵀ";
                if (lineItem.HasDepositValue)
                    result = "₫";
            }
        }
        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
}
