/*
 * Two-way converter: a stored UTC date shows in local time, and an edited local date goes back as
 * UTC. Null passes through unchanged both ways.
 */
using System;
using System.Globalization;
using CommunityToolkit.Maui.Converters;

namespace Retread.Mobile.Converters;

public class DateTimeUtcConverter : BaseConverter<DateTime?, DateTime?>
{
    public override DateTime? DefaultConvertReturnValue { get; set; }
    public override DateTime? DefaultConvertBackReturnValue { get; set; }

    public override DateTime? ConvertBackTo(DateTime? value, CultureInfo? culture)
    {
        if (value is not null)
        {
            // ToUniversalTime keeps a Utc-kind value as is and treats Unspecified as local.
            value = value.Value.ToUniversalTime();
        }

        return value;
    }

    public override DateTime? ConvertFrom(DateTime? value, CultureInfo? culture)
    {
        if (value is not null)
        {
            value = value.Value.ToLocalTime();
        }

        return value;
    }
}
