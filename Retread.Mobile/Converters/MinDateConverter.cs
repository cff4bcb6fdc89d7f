/*
 * Gives a date binding a non-null lower bound, falling back when the bound value is null.
 */
using System;
using System.Globalization;
using CommunityToolkit.Maui.Converters;

namespace Retread.Mobile.Converters;

public class MinDateConverter : BaseConverterOneWay<DateTime?, DateTime>
{
    public override DateTime ConvertFrom(DateTime? value, CultureInfo? culture)
    {
        return value ?? DefaultConvertReturnValue;
    }

    /// <summary>
    /// Zero-offset minimum, so this equals DateTime.MinValue with Utc kind.
    /// </summary>
    public override DateTime DefaultConvertReturnValue { get; set; } = DateTimeOffset.MinValue.UtcDateTime;
}
