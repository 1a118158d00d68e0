/*
 * Gives the label of the first selected option in a filter group, to show the current choice. A
 * value that is not a FilterGroup, or a group with no selected option, gives null.
 */
using System;
using System.Globalization;
using BELLERIA.Data;

namespace SharedForms.Converters
{
    public class SelectedFilterOptionConverter: Xamarin.Forms.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var filterGroup = value as FilterGroup;
            if (filterGroup is object)
            {
                if (filterGroup is object)
                {
                    // Order matters: if several options are selected, only the earliest in
                    // FilterGroupItems is shown.
                    foreach (var option in filterGroup.FilterGroupItems)
                    {
                        if (option.Selected)
                            return option.Label;
                    }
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
