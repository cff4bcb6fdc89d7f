/*
 * Maps a number to one of three bindable colours by its sign, for one-way bindings only.
 */
using System.Globalization;

namespace Retread.Mobile.Converters;

/// <summary>
/// Colours a variance by its sign. The colours are bindable, so that a page can set them by
/// theme (SetAppThemeColor).
/// </summary>
public class VarianceToColorConverter : BindableObject, IValueConverter
{
    public static readonly BindableProperty ZeroColorProperty = BindableProperty.Create(nameof(ZeroColor), typeof(Color), typeof(VarianceToColorConverter));
    public static readonly BindableProperty PositiveColorProperty = BindableProperty.Create(nameof(PositiveColor), typeof(Color), typeof(VarianceToColorConverter));
    public static readonly BindableProperty NegativeColorProperty = BindableProperty.Create(nameof(NegativeColor), typeof(Color), typeof(VarianceToColorConverter));

    public Color ZeroColor { get => (Color)GetValue(ZeroColorProperty); set => SetValue(ZeroColorProperty, value); }
    public Color PositiveColor { get => (Color)GetValue(PositiveColorProperty); set => SetValue(PositiveColorProperty, value); }
    public Color NegativeColor { get => (Color)GetValue(NegativeColorProperty); set => SetValue(NegativeColorProperty, value); }

    /// <summary>
    /// Null becomes 0m and anything else goes through Convert.ToDecimal in the binding's culture,
    /// so -2 gives NegativeColor, 0 or null gives ZeroColor, and a numeric string is parsed first;
    /// text that is not a number throws. A colour property never set returns null.
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => System.Convert.ToDecimal(value ?? 0m, culture) switch
        {
            > 0 => PositiveColor,
            < 0 => NegativeColor,
            _ => ZeroColor,
        };

    /// <summary>
    /// There is no way back from a colour to a number, so this converter cannot serve a two-way
    /// binding.
    /// </summary>
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
