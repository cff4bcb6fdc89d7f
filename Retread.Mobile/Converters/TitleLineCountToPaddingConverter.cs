using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Retread.Mobile.Converters;

// This was added for Android because its default Title position ends up being cut off if the
// title is on 2 lines, add the padding if there are 2 lines to position it better.
public class TitleLineCountToPaddingConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        // Length stands in for the line count: titles over 25 characters get 8 units of bottom
        // padding.
        if (value is string title && !string.IsNullOrEmpty(title))
        {
            return title.Length > 25 ? new Thickness(0, 0, 0, 8) : new Thickness(0, 0, 0, 0);
        }

        return new Thickness(0, 0, 0, 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
