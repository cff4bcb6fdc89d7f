/*
 * Shows a text count inside a bordered, rounded badge. Each bindable property's change callback
 * copies the new value straight onto the inner Label or Border. Nothing is copied until a property
 * is first set, so unset colours keep the defaults of the inner controls.
 */
namespace Retread.Mobile.Controls;

/// <summary>
/// A count in a rounded badge: Stroke is the badge's outline, FillColor its inside and TextColor
/// the count's colour (set by the CountLabelStyles).
/// </summary>
public class CountLabel : ContentView
{
    /// <summary>
    /// The label's text changes only through this callback, so setting Text is the only way to
    /// change the shown count.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(CountLabel), null,
            propertyChanged: (bindable, _, newValue) => ((CountLabel)bindable)._label.Text = (string)newValue);

    public static readonly BindableProperty StrokeProperty =
        BindableProperty.Create(nameof(Stroke), typeof(Color), typeof(CountLabel), null,
            propertyChanged: (bindable, _, newValue) => ((CountLabel)bindable)._border.Stroke = (Color)newValue);

    /// <summary>
    /// FillColor becomes the border's BackgroundColor, which paints inside the outline drawn by
    /// Stroke.
    /// </summary>
    public static readonly BindableProperty FillColorProperty =
        BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(CountLabel), null,
            propertyChanged: (bindable, _, newValue) => ((CountLabel)bindable)._border.BackgroundColor = (Color)newValue);

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CountLabel), null,
            propertyChanged: (bindable, _, newValue) => ((CountLabel)bindable)._label.TextColor = (Color)newValue);

    readonly Border _border;
    readonly Label _label;

    public CountLabel()
    {
        _label = new Label { HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
        // The padding is 8 horizontally and 2 vertically, and the corner radius is 10, so the
        // badge reads as a pill around short counts.
        _border = new Border { Content = _label, Padding = new Thickness(8, 2), StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = 10 } };
        Content = _border;
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public Color Stroke
    {
        get => (Color)GetValue(StrokeProperty);
        set => SetValue(StrokeProperty, value);
    }

    public Color FillColor
    {
        get => (Color)GetValue(FillColorProperty);
        set => SetValue(FillColorProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }
}
