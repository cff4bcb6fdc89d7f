// Stand-in for CommunityToolkit.Maui.Markup: a value converter made from two functions.
using System.Globalization;

namespace CommunityToolkit.Maui.Markup;

/// <summary>
/// Calls the given function and passes default for a value of another type; a missing function
/// throws NotSupportedException.
/// </summary>
public class FuncConverter<TSource, TDest>(Func<TSource?, TDest>? convert = null, Func<TDest?, TSource>? convertBack = null) : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        convert is null ? throw new NotSupportedException("No convert function was given.") : convert(value is TSource source ? source : default);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        convertBack is null ? throw new NotSupportedException("No convertBack function was given.") : convertBack(value is TDest dest ? dest : default);
}
