// Stand-in for CommunityToolkit.Maui.Markup: the fluent setters for layout, fonts, text and
// resources that the views built in code call.
using Microsoft.Maui.Controls.Internals;

namespace CommunityToolkit.Maui.Markup;

/// <summary>
/// Fluent setters that change one property of a MAUI element and return that same element, so that
/// calls chain. The alignment helpers all go through Align, which leaves an axis alone when it is
/// passed null. The padding, font and text setters go through SetNamed. SetNamed uses reflection to
/// find the public static field named after the property on the element's type, and it throws
/// ArgumentException when the type has none.
/// </summary>
public static class ElementExtensions
{
    public static TView Center<TView>(this TView view) where TView : View => view.Align(LayoutOptions.Center, LayoutOptions.Center);

    public static TView CenterHorizontal<TView>(this TView view) where TView : View => view.Align(LayoutOptions.Center, null);

    public static TView CenterVertical<TView>(this TView view) where TView : View => view.Align(null, LayoutOptions.Center);

    public static TView Start<TView>(this TView view) where TView : View => view.Align(LayoutOptions.Start, null);

    public static TView End<TView>(this TView view) where TView : View => view.Align(LayoutOptions.End, null);

    public static TView Top<TView>(this TView view) where TView : View => view.Align(null, LayoutOptions.Start);

    public static TView Fill<TView>(this TView view) where TView : View => view.Align(LayoutOptions.Fill, LayoutOptions.Fill);

    public static TView FillHorizontal<TView>(this TView view) where TView : View => view.Align(LayoutOptions.Fill, null);

    public static TView FillVertical<TView>(this TView view) where TView : View => view.Align(null, LayoutOptions.Fill);

    public static TView Margin<TView>(this TView view, Thickness margin) where TView : View
    {
        view.Margin = margin;
        return view;
    }

    public static TView Margins<TView>(this TView view, double left = 0, double top = 0, double right = 0, double bottom = 0) where TView : View =>
        view.Margin(new Thickness(left, top, right, bottom));

    public static TElement Padding<TElement>(this TElement element, Thickness padding) where TElement : BindableObject, IPaddingElement =>
        element.SetNamed("Padding", padding);

    public static TElement Paddings<TElement>(this TElement element, double left = 0, double top = 0, double right = 0, double bottom = 0)
        where TElement : BindableObject, IPaddingElement =>
        element.Padding(new Thickness(left, top, right, bottom));

    public static TElement FontSize<TElement>(this TElement element, double size) where TElement : BindableObject, IFontElement =>
        element.SetNamed("FontSize", size);

    /// <summary>
    /// Sets only what is given; bold and italic switch their own attribute on or off.
    /// </summary>
    public static TElement Font<TElement>(this TElement element, string? family = null, double? size = null, bool? bold = null, bool? italic = null)
        where TElement : BindableObject, IFontElement
    {
        if (family is not null)
        {
            element.SetNamed("FontFamily", family);
        }

        if (size is not null)
        {
            element.SetNamed("FontSize", size.Value);
        }

        var attributes = element.FontAttributes;
        if (bold is not null)
        {
            attributes = bold.Value ? attributes | FontAttributes.Bold : attributes & ~FontAttributes.Bold;
        }

        if (italic is not null)
        {
            attributes = italic.Value ? attributes | FontAttributes.Italic : attributes & ~FontAttributes.Italic;
        }

        return element.SetNamed("FontAttributes", attributes);
    }

    public static TElement Text<TElement>(this TElement element, string? text) where TElement : BindableObject, IText =>
        element.SetNamed("Text", text);

    public static TElement TextColor<TElement>(this TElement element, Color? color) where TElement : BindableObject, ITextElement =>
        element.SetNamed("TextColor", color);

    public static TBindable AppThemeColorBinding<TBindable>(this TBindable bindable, BindableProperty property, Color light, Color dark)
        where TBindable : BindableObject
    {
        bindable.SetAppThemeColor(property, light, dark);
        return bindable;
    }

    public static TElement DynamicResource<TElement>(this TElement element, BindableProperty property, string key) where TElement : Element
    {
        element.SetDynamicResource(property, key);
        return element;
    }

    public static T Invoke<T>(this T target, Action<T> action)
    {
        action(target);
        return target;
    }

    public static TElement Behaviors<TElement>(this TElement element, params Behavior[] behaviors) where TElement : VisualElement
    {
        foreach (var behavior in behaviors)
        {
            element.Behaviors.Add(behavior);
        }

        return element;
    }

    public static TElement AutomationId<TElement>(this TElement element, string id) where TElement : Element
    {
        element.AutomationId = id;
        return element;
    }

    static TView Align<TView>(this TView view, LayoutOptions? horizontal, LayoutOptions? vertical) where TView : View
    {
        if (horizontal is not null)
        {
            view.HorizontalOptions = horizontal.Value;
        }

        if (vertical is not null)
        {
            view.VerticalOptions = vertical.Value;
        }

        return view;
    }

    /// <summary>
    /// Sets the bindable property of that name that the element's own type declares (Label,
    /// Button, Entry and the others each declare their own TextProperty, FontSizeProperty...).
    /// </summary>
    static TElement SetNamed<TElement>(this TElement element, string name, object? value) where TElement : BindableObject
    {
        var property = element.GetType().GetField(name + "Property", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty
            ?? throw new ArgumentException($"{element.GetType().Name} has no {name} property.");
        element.SetValue(property, value);
        return element;
    }
}
