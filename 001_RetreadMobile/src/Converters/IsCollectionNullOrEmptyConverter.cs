using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Retread.Mobile.Converters;

public class IsCollectionNullOrEmptyConverter : IValueConverter
{
    public object Convert(object value, Type? targetType, object parameter, CultureInfo? culture)
    {
        // Anything that is not an ICollection, including null, counts as not empty and gives
        // false.
        if (value is ICollection col)
        {
            return col.Count == 0;
        }

        return false;
    }

    public object ConvertBack(object value, Type? targetType, object parameter, CultureInfo? culture)
    {
        throw new NotImplementedException();
    }
}
