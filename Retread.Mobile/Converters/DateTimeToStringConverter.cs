/*
 * Formats a nullable date one way for display. Null becomes an empty string. Other values can
 * first be shifted to local time, then show as a short time if they fall on today and
 * ShowOnlyTimeIfToday is set, else as a short date.
 */
using System;
using System.Globalization;
using CommunityToolkit.Maui.Converters;

namespace Retread.Mobile.Converters;

public class DateTimeToStringConverter : BaseConverterOneWay<DateTime?, string>
{
    public override string DefaultConvertReturnValue { get; set; } = null!;
    public bool ShowOnlyTimeIfToday { get; set; }
    public bool EnableUtcConversion { get; set; } = true;

    public override string ConvertFrom(DateTime? value, CultureInfo? culture)
    {
        if (value is null)
        {
            return string.Empty;
        }

        if (EnableUtcConversion)
        {
            // ToLocalTime treats an Unspecified-kind value as UTC.
            value = value.Value.ToLocalTime();
        }

        if (ShowOnlyTimeIfToday)
        {
            if (value.Value.Date == DateTime.Now.Date)
            {
                return value.Value.ToString("t");
            }
        }

        // The "t" and "d" formats use the thread's current culture, not the culture argument.
        return value.Value.ToString("d");
    }
}
