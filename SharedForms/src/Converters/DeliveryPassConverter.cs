/*
 * Maps a binding's value to colors, booleans, text or null for delivery-pass and promo-code views,
 * chosen by the string in the binding parameter. The parameter also decides how the value is cast:
 * a string for the navigation color, a bool for the trial title, a cart view model for the two
 * delivery-charge flags, a product list for the pass-option flags, and a promo-code response for
 * every other key. A key that its branch does not match falls through to null. ConvertBack is not
 * supported and throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BELLERIA.Data;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class DeliveryPassConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be non-null, because its string form selects every branch below.
            var key = parameter.ToString();
            if (key == "NavigationTextColor")
            {
                var dataString = (string)value;
                // Any string other than these two yields null.
                if(dataString == "FDGreen")
                    return Color.FromHex("#418244");
                if(dataString == "FDGray")
                    return Color.FromHex("#53514C");
                return null;
            }
            if(key == "FreeTrialTitleTextColor")
            {   
                // True gives the first color and false the second; the value must be a bool, since
                // the unboxing cast cannot take null.
                return (bool)value ? Color.FromHex("#53514C"): Color.FromHex("#418244");
            }
            else if(key == "DeliveryChargeDescriptionVisibility" || key == "GetFreeDeliveryVisibility")
            {
                var cartVm = (CartViewModel)value;
                if(cartVm is object)
                {
                    // With the delivery pass enabled, the charge description shows and the
                    // free-delivery prompt hides.
                    if(cartVm?.CartSummaryViewModel?.DeliveryPassEnabled() == true)
                    {
                        if (key == "GetFreeDeliveryVisibility")
                            return false;
                        if (key == "DeliveryChargeDescriptionVisibility")
                            return true;
                    }
                    else
                    {
                        // The free-delivery prompt shows only when no pass is applied, the pass is
                        // not blocked by a timeslot mismatch, and the current address is not a
                        // school address. A null CartDetail makes both comparisons false and takes
                        // the else branch, which hides both views. A missing current address
                        // counts as not a school.
                        if(cartVm?.CartDetail?.DlvPassApplied == false && cartVm?.CartDetail?.DlvPassTimeslotNotMatched == false &&
                           AddressService.Instance.CurrentAddress?.AddressType != AddressType.SCHOOL)
                        {
                            if (key == "DeliveryChargeDescriptionVisibility")
                                return false;
                            if (key == "GetFreeDeliveryVisibility")
                                return true;
                        } 
                        else
                            return false;
                    }
                }
                // Reached only when the cart view model is null, since every path inside the check
                // returns for these two keys.
                return null;
            }
            else if(key == "DPAnytimeVisibility" || key == "DPMidweekVisibility")
            {
                var dpProducts = (List<DeliveryPassProduct>)value;
                // Both pass-option keys give the same answer: visible when the list holds at least
                // one product, hidden when it is null or empty.
                if (dpProducts != null && dpProducts.Count > 0)
                {
                    return true;       
                }
                else
                {
                    return false;
                }    
            }


            // Every key not handled above lands here, so the value must be a promo-code response
            // or null. Null selects the last branch, which shows the Apply state with the message
            // hidden.
            var dpPromoResponse = (CartApplyPromoCodeResponse)value;

            if (dpPromoResponse is object && !dpPromoResponse.HasErrors)
            {
                if(key == "PromoCodeButtonText")
                    return "Applied";
                if(key == "PromoCodeButtonTextColor" || key == "PromoCodeButtonBorderColor")
                    return Color.FromHex("#E1E1E1");
                if(key == "PromoCodeButtonEnability" || key == "PromoCodeEntryEnability")
                    return false;
                if(key == "PromoCodeError")
                    return "Code Applied!";
                if(key == "PromoCodeErrorColor")
                    return Color.Black;
                if(key == "PromoCodeErrorVisibility")
                    return true;
            }
            else if(dpPromoResponse is object && dpPromoResponse.HasErrors)
            {
                if(key == "PromoCodeButtonText")
                    return "Apply";
                if(key == "PromoCodeButtonTextColor" || key == "PromoCodeButtonBorderColor")
                    return Color.FromHex("#458D4E");
                if(key == "PromoCodeButtonEnability" || key == "PromoCodeEntryEnability")
                    return true;
                if (key == "PromoCodeError")
                {
                    // Matching is case-sensitive on the response's error text, and ErrorString
                    // must be non-null here. An error containing none of these phrases leaves
                    // PromoCodeError to fall through to null.
                    if (dpPromoResponse.ErrorString.Contains("expired"))
                        return "Code Expired";
                    if (dpPromoResponse.ErrorString.Contains("not valid") || dpPromoResponse.ErrorString.Contains("not eligible"))
                        return "Code Invalid";
                }
                if(key == "PromoCodeErrorColor")
                    return Color.FromHex("#D92340");
                if(key == "PromoCodeErrorVisibility")
                    return true;
            }
            else
            {
                if(key == "PromoCodeButtonText")
                    return "Apply";
                if(key == "PromoCodeButtonTextColor" || key == "PromoCodeButtonBorderColor")
                    return Color.FromHex("#458D4E");
                if(key == "PromoCodeButtonEnability" || key == "PromoCodeEntryEnability")
                    return true;
                // With no response there is no message, so PromoCodeError and PromoCodeErrorColor
                // fall through to null.
                if(key == "PromoCodeErrorVisibility")
                    return false;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
