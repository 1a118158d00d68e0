/*
 * Turns an image link from bound data into a loadable image source. A menu icon path becomes a
 * fixed lowercase local name, and a link containing "media" is rebased onto a fixed web host. A
 * null value gives null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class ImageURLConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var href = (string) value;
            if (href != null)
            {
                // Any link containing this path, whatever else it holds, maps to the same
                // constant, lowercased to "menuicons/fresh_deals_icon".
                if (href.Contains("MenuIcons/fresh_deals_icon"))
                {
                    return "MenuIcons/fresh_deals_icon".ToLower();
                }
                else
                {                                      
                    // A link without "media" is passed through as it is. Otherwise everything
                    // before "media" is dropped, so "/a/media/x.jpg" becomes the host plus
                    // "media/x.jpg".
                    var i = href.IndexOf("media", StringComparison.Ordinal);
                    if (i < 0) return href;
                    var str1 = href.Remove(0, i);
                    return "https://www.evderio.com/" + str1;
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
