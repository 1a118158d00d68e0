/*
 * Decides whether an address row can be selected, and what background it gets, when express
 * delivery limits which addresses fit. In modify mode the rule follows the order being modified,
 * looked up by id in the cached order history. Outside modify mode it follows whether the express
 * context is on. Under either rule, an address that is not express-eligible gets the light gray
 * background and is disabled. The parameter picks BGColor or RowEnabled, and the value must be an
 * Address.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class ExpressDisableAddressConverter : IValueConverter
    {
        #region Constructors

        public ExpressDisableAddressConverter()
        {
        }

        #endregion

        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The order is looked up once, before the branches. It stays null outside modify mode
            // or when the cache lacks that id.
            Order order = null;
           
            if(OrderService.Instance.InModifyMode)
                order= OrderService.Instance.orderHistoryCache?.Orders?.Find(o => o?.Id == OrderService.Instance.CurrentModifyingOrderId);                        
                        
            var context = ExpressService.Instance.ExpressContextEnabled;            
            
            if(parameter.ToString().Equals("BGColor"))
            {
                if(value!=null)
                {
                    var address = (Address)value;
                    // In modify mode, BGColor returns a color only for an express order; a
                    // non-express or missing order reaches the final return of 0.
                    if (OrderService.Instance.InModifyMode)
                    {

                        if (order != null)
                        {
                            if(order.ExpressOrder)
                            {
                                if (address.ExpressEligible)
                                    return Color.White;
                                else
                                    return Color.LightGray;
                            }
                            
                        }
                        
                    }
                    else
                    {
                        if (context)
                        {
                            if (address.ExpressEligible)
                                return Color.White;
                            else
                                return Color.LightGray;
                        }
                        
                        return Color.White;
                    }                    
                }
            } else if(parameter.ToString().Equals("RowEnabled"))                    
                if(value != null) {
                    var address = (Address)value;
                    // Unlike BGColor, RowEnabled defaults to true in modify mode when the order is
                    // missing or not an express order.
                    if (OrderService.Instance.InModifyMode)
                    {
                        if(order != null)
                        {
                            if(order.ExpressOrder)
                            {
                                return address.ExpressEligible;
                            }
                            
                        }
                        return true;
                    }
                    else
                    {
                        if(context)
                        {
                            return address.ExpressEligible;                           
                        }                        
                        return true;                        
                    }                    
                }
            
            // Reached for a null value, an unknown parameter, or the BGColor modify-mode cases
            // noted above.
            return 0;        
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
