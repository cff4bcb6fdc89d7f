using System.Globalization;
using CommunityToolkit.Maui.Converters;
using FluentValidation.Results;

namespace Retread.Mobile.Converters;

/// <summary>
/// Shows the message of the first of a property's validation failures (Errors[Name]); none gives
/// null.
/// </summary>
public class ValidationFailuresConverter : BaseConverterOneWay<IEnumerable<ValidationFailure>?, string?>
{
    public override string? DefaultConvertReturnValue { get; set; }

    public override string? ConvertFrom(IEnumerable<ValidationFailure>? value, CultureInfo? culture)
        => value?.FirstOrDefault()?.ErrorMessage;
}
