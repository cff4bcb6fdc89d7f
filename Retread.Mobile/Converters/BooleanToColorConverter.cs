/*
 * Maps a bound bool to one of two colors set from XAML: TrueColor for true, FalseColor for false.
 */
using System.Globalization;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Graphics;

namespace Retread.Mobile.Converters;

public class BooleanToColorConverter : BaseConverterOneWay<bool, Color>
{
    /// <summary>
    /// All three colors start as null until they are assigned.
    /// </summary>
    public override Color DefaultConvertReturnValue { get; set; } = null!;
    public Color TrueColor { get; set; } = null!;
    public Color FalseColor { get; set; } = null!;

    public override Color ConvertFrom(bool value, CultureInfo? culture)
    {
        return value ? TrueColor : FalseColor;
    }
}
