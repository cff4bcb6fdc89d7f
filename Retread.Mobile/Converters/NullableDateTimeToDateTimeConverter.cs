/*
 * Bridges a nullable date property and a control that needs a plain DateTime. Null shows as
 * today's date, and the picked date always goes back as a non-null value.
 */
using System;
using System.Globalization;
using CommunityToolkit.Maui.Converters;

namespace Retread.Mobile.Converters;

public class NullableDateTimeToDateTimeConverter : BaseConverter<DateTime?, DateTime>
{
    /// <summary>
    /// DateTime.Today is read once, when the instance is created, not on each conversion.
    /// </summary>
    public override DateTime DefaultConvertReturnValue { get; set; } = DateTime.Today;
    public override DateTime? DefaultConvertBackReturnValue { get; set; } = DateTime.Today;

    public override DateTime ConvertFrom(DateTime? value, CultureInfo? culture)
    {
        return value ?? DefaultConvertReturnValue;
    }

    public override DateTime? ConvertBackTo(DateTime value, CultureInfo? culture)
    {
        return new DateTime?(value);
    }
}
