// Stand-in for CommunityToolkit.Maui: the ready-made converters that the app's XAML and views use.
using System.Collections;
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

public class InvertedBoolConverter : BaseConverter<bool, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool DefaultConvertBackReturnValue { get; set; }
    public override bool ConvertFrom(bool value, CultureInfo? culture) => !value;
    public override bool ConvertBackTo(bool value, CultureInfo? culture) => !value;
}

public class IntToBoolConverter : BaseConverter<int, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override int DefaultConvertBackReturnValue { get; set; }
    public override bool ConvertFrom(int value, CultureInfo? culture) => value != 0;
    public override int ConvertBackTo(bool value, CultureInfo? culture) => value ? 1 : 0;
}

public class IsNullConverter : BaseConverterOneWay<object?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(object? value, CultureInfo? culture) => value is null;
}

public class IsNotNullConverter : BaseConverterOneWay<object?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(object? value, CultureInfo? culture) => value is not null;
}

public class IsStringNullOrWhiteSpaceConverter : BaseConverterOneWay<string?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(string? value, CultureInfo? culture) => string.IsNullOrWhiteSpace(value);
}

public class IsStringNotNullOrWhiteSpaceConverter : BaseConverterOneWay<string?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(string? value, CultureInfo? culture) => !string.IsNullOrWhiteSpace(value);
}

public class IsStringNotNullOrEmptyConverter : BaseConverterOneWay<string?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(string? value, CultureInfo? culture) => !string.IsNullOrEmpty(value);
}

public class IsListNullOrEmptyConverter : BaseConverterOneWay<IEnumerable?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(IEnumerable? value, CultureInfo? culture) => value is null || !value.GetEnumerator().MoveNext();
}

public class IsListNotNullOrEmptyConverter : BaseConverterOneWay<IEnumerable?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }
    public override bool ConvertFrom(IEnumerable? value, CultureInfo? culture) => value is not null && value.GetEnumerator().MoveNext();
}

/// <summary>
/// The item that was tapped in a ListView.
/// </summary>
public class ItemTappedEventArgsConverter : BaseConverterOneWay<ItemTappedEventArgs?, object?>
{
    public override object? DefaultConvertReturnValue { get; set; }
    public override object? ConvertFrom(ItemTappedEventArgs? value, CultureInfo? culture) => value?.Item;
}

/// <summary>
/// True when the value equals the ConverterParameter; numbers of different types compare by value.
/// </summary>
public class IsEqualConverter : IValueConverter, IMarkupExtension<IValueConverter>
{
    /// <summary>
    /// The toolkit's IsEqualConverter is one-way, and its ConvertBack throws NotSupportedException.
    /// This stub's ConvertBack returns Binding.DoNothing instead.
    /// </summary>
    public virtual object? Convert(object? value, Type targetType, object? parameter, CultureInfo? culture) => AreEqual(value, parameter);

    /// <summary>One way only: a two-way binding leaves its source as it is.</summary>
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo? culture) => Binding.DoNothing;

    public IValueConverter ProvideValue(IServiceProvider serviceProvider) => this;

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;

    /// <summary>
    /// Unlike the toolkit, which compares with Equals alone, this stub compares numbers of
    /// different types by decimal value. For example, an int 0 against a long 0 gives true here but
    /// false in the toolkit.
    /// </summary>
    protected static bool AreEqual(object? value, object? parameter)
    {
        if (Equals(value, parameter))
        {
            return true;
        }

        return IsNumber(value) && IsNumber(parameter)
            && System.Convert.ToDecimal(value, CultureInfo.InvariantCulture) == System.Convert.ToDecimal(parameter, CultureInfo.InvariantCulture);
    }

    static bool IsNumber(object? value) => value is byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal;
}

public class IsNotEqualConverter : IsEqualConverter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo? culture) => !AreEqual(value, parameter);
}

public enum MultiBindingCondition
{
    All,
    Any
}

/// <summary>
/// Combines bool values: true when all of them, or any of them, are true.
/// </summary>
public class VariableMultiValueConverter : IMultiValueConverter, IMarkupExtension<IMultiValueConverter>
{
    public MultiBindingCondition ConditionType { get; set; }

    public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo? culture)
    {
        var flags = (values ?? []).Select(v => v is true);
        return ConditionType == MultiBindingCondition.All ? flags.All(f => f) : flags.Any(f => f);
    }

    /// <summary>One way only: a two-way binding leaves its sources as they are (null).</summary>
    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo? culture) => null!;

    public IMultiValueConverter ProvideValue(IServiceProvider serviceProvider) => this;

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;
}
