/*
 * Gives a date binding a non-null upper bound, falling back when the bound value is null.
 */
using System;
using System.Globalization;
using CommunityToolkit.Maui.Converters;

namespace Retread.Mobile.Converters;

public class MaxDateConverter : BaseConverterOneWay<DateTime?, DateTime>
{
    public override DateTime ConvertFrom(DateTime? value, CultureInfo? culture)
    {
        return value ?? DefaultConvertReturnValue;
    }

    /// <summary>
    /// Zero-offset maximum, so this equals DateTime.MaxValue with Utc kind.
    /// </summary>
    public override DateTime DefaultConvertReturnValue { get; set; } = DateTimeOffset.MaxValue.UtcDateTime;
}
