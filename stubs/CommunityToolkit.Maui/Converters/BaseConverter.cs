// Stand-in for CommunityToolkit.Maui: the typed converter base classes that the app's own
// converters derive from. Each converter can also be written in XAML as a markup extension.
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

public abstract class BaseConverter<TFrom, TTo> : IValueConverter, IMarkupExtension<IValueConverter>
{
    /// <summary>
    /// What Convert gives for a value that is not a TFrom (or null where TFrom cannot be null).
    /// </summary>
    public abstract TTo DefaultConvertReturnValue { get; set; }

    /// <summary>
    /// What ConvertBack gives for a value that is not a TTo.
    /// </summary>
    public abstract TFrom DefaultConvertBackReturnValue { get; set; }

    public abstract TTo ConvertFrom(TFrom value, CultureInfo? culture);

    public abstract TFrom ConvertBackTo(TTo value, CultureInfo? culture);

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo? culture) =>
        TryUnwrap(value, out TFrom from) ? ConvertFrom(from, culture) : DefaultConvertReturnValue;

    public virtual object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo? culture) =>
        TryUnwrap(value, out TTo to) ? ConvertBackTo(to, culture) : DefaultConvertBackReturnValue;

    public IValueConverter ProvideValue(IServiceProvider serviceProvider) => this;

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;

    /// <summary>
    /// A null value passes as the type's default only where the type can hold null.
    /// </summary>
    static bool TryUnwrap<T>(object? value, out T result)
    {
        if (value is T typed)
        {
            result = typed;
            return true;
        }

        result = default!;
        return value is null && default(T) is null;
    }
}

/// <summary>
/// A converter that only converts towards the target; converting back is not supported, and a
/// binding that tries it (a two-way one) leaves the source as it is.
/// </summary>
public abstract class BaseConverterOneWay<TFrom, TTo> : BaseConverter<TFrom, TTo>
{
    public sealed override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo? culture) => Binding.DoNothing;

    public sealed override TFrom DefaultConvertBackReturnValue
    {
        get => throw new NotSupportedException($"{GetType().Name} converts one way only.");
        set => throw new NotSupportedException($"{GetType().Name} converts one way only.");
    }

    public sealed override TFrom ConvertBackTo(TTo value, CultureInfo? culture) =>
        throw new NotSupportedException($"{GetType().Name} converts one way only.");
}
