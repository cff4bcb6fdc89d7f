/*
 * Turns a bool into an app color resource: the "Green" resource for false and the "Red" resource
 * for true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Retread.Mobile.Converters;

public class ReverseBooleanToRedGreenConverter : IValueConverter
{
    public object Convert(object value, Type? targetType, object parameter, CultureInfo? culture)
    {
        if (value is bool booleanValue)
        {
            // Both keys are read from Application.Current on every call. If either key is missing,
            // the converter throws instead of returning a fallback.
            if (Application.Current!.Resources.TryGetValue("Green", out var green) &&
                Application.Current.Resources.TryGetValue("Red", out var red))
            {
                return booleanValue == false ? green : red;
            }

            throw new KeyNotFoundException(
                $"The '{nameof(ReverseBooleanToRedGreenConverter)}' could not find a resource it was looking for.");
        }

        // Input that is not a bool, including null, yields null.
        return null;
    }

    public object ConvertBack(object value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        throw new NotImplementedException();
    }
}
