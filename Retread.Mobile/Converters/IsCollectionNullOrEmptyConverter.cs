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
        // Null gives true; anything else that is not an ICollection counts as not empty and gives
        // false.
        if (value is null)
        {
            return true;
        }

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
