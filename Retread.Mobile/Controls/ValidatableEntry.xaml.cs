/*
 * Holds the bindable properties of a labelled entry control, which pages set or bind on it; the
 * constructor loads its XAML-declared children through InitializeComponent.
 */
namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled entry with its validation message below it.
/// </summary>
public partial class ValidatableEntry : ContentView
{
    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(ValidatableEntry));

    /// <summary>
    /// Two-way by default, so a page binding without a mode still carries what the user types back
    /// to its source, while the other properties stay one-way.
    /// </summary>
    public static readonly BindableProperty ValueTextProperty =
        BindableProperty.Create(nameof(ValueText), typeof(string), typeof(ValidatableEntry), defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty ValuePlaceholderProperty =
        BindableProperty.Create(nameof(ValuePlaceholder), typeof(string), typeof(ValidatableEntry));

    public static readonly BindableProperty ErrorLabelProperty =
        BindableProperty.Create(nameof(ErrorLabel), typeof(string), typeof(ValidatableEntry));

    public static readonly BindableProperty IsRequiredProperty =
        BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(ValidatableEntry), false);

    /// <summary>
    /// Defaults to int.MaxValue, so a control left unset puts no practical limit on length.
    /// </summary>
    public static readonly BindableProperty MaxLengthProperty =
        BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(ValidatableEntry), int.MaxValue);

    /// <summary>
    /// Defaults to TextAlignment.Start, the leading edge of the text direction.
    /// </summary>
    public static readonly BindableProperty HorizontalTextAlignmentProperty =
        BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(ValidatableEntry), TextAlignment.Start);

    public ValidatableEntry()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each wrapper casts GetValue to its own type; the string ones are nullable because those
    /// properties declare no default and start as null.
    /// </summary>
    public string? LabelText { get => (string?)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
    public string? ValueText { get => (string?)GetValue(ValueTextProperty); set => SetValue(ValueTextProperty, value); }
    public string? ValuePlaceholder { get => (string?)GetValue(ValuePlaceholderProperty); set => SetValue(ValuePlaceholderProperty, value); }
    public string? ErrorLabel { get => (string?)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }
    public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }
    public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
    public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
}
