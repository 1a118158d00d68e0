/*
 * Styles order-history rows from two kinds of bound value, chosen by the value's runtime type. A
 * long order id yields the Modify/Exit button's text and colors, which depend on whether modify
 * mode is on and whether this id is the one being modified. An Order yields the visibility of the
 * single and multiple button views, plus the status text and color; the order under modification
 * is shown as Modifying. Unknown keys and other value types return null.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class OrderStatusColorConverter : IValueConverter
    {
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = parameter.ToString();
            if(value is long)
            {
                long id = (long)value;
                // There are three states. Outside modify mode the active Modify button shows,
                // modifying this order shows Exit, and modifying another order shows a grayed
                // Modify.
                if (OrderService.Instance.InModifyMode)
                {
                    if (OrderService.Instance.CurrentModifyingOrderId.HasValue && OrderService.Instance.CurrentModifyingOrderId.Value == id)
                    {
                        if (key == "ButtonText")
                            return "Exit";
                        if (key == "ButtonTextColor")
                            return Color.FromHex("#f38142");
                        if (key == "ButtonBackgroundColor")
                            return Color.White;
                        if (key == "ButtonBorderColor")
                            return Color.FromHex("#f38142");
                    }
                    else
                    {
                        if (key == "ButtonText")
                            return "Modify";
                        if (key == "ButtonTextColor")
                            return Color.FromHex("#7f7d7c");
                        if (key == "ButtonBackgroundColor")
                            return Color.FromHex("#e1e1e1");
                        if (key == "ButtonBorderColor")
                            return Color.FromHex("#e1e1e1");
                    }
                }
                else
                {
                    if (key == "ButtonText")
                        return "Modify";
                    if (key == "ButtonTextColor")
                        return Color.White;
                    if (key == "ButtonBackgroundColor")
                        return Color.FromHex("#f38142");
                    if (key == "ButtonBorderColor")
                        return Color.FromHex("#f38142");

                }
                
                
            }else if(value is Order)
            {
                var order = (Order)value;
                if (key == "SingleButtonViewVisiblity")
                    return !order.Modifiable || !order.Trackable;
                if (key == "MultipleButtonViewVisiblity")
                    return order.Modifiable;
               
                // This check does not consult InModifyMode; it only asks whether the id is set and
                // equal to this order's id.
                if (OrderService.Instance.CurrentModifyingOrderId.HasValue && OrderService.Instance.CurrentModifyingOrderId.Value == order.Id)
                {
                    if (key == "OrderStatusText")
                        return  "Modifying...";
                    if (key == "OrderStatusColor")
                        return Color.FromHex("#f38142");
                 
                }
                else {
                    if (key == "OrderStatusText")
                        return order.Status;
                    if (key == "OrderStatusColor")
                        return order.Status == "Canceled" ? Color.Red : Color.FromHex("#6da871");
                  
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
