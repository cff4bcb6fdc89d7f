/*
 * Holds the bindable values for a labelled multi-line text field with a placeholder, an error
 * text, an info text and a length limit. None of these properties has a change callback, so the
 * class only stores the values for the page's bindings.
 */
namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled text of several lines, with a hint and an error text below it.
/// </summary>
public partial class MultiLineTextFormField : BaseFormField
{
    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(MultiLineTextFormField));

    /// <summary>
    /// The binding defaults to TwoWay, so typed text flows back to the bound source.
    /// </summary>
    public static readonly BindableProperty ValueTextProperty =
        BindableProperty.Create(nameof(ValueText), typeof(string), typeof(MultiLineTextFormField), defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty ValuePlaceholderProperty =
        BindableProperty.Create(nameof(ValuePlaceholder), typeof(string), typeof(MultiLineTextFormField));

    public static readonly BindableProperty ErrorLabelProperty =
        BindableProperty.Create(nameof(ErrorLabel), typeof(string), typeof(MultiLineTextFormField));

    /// <summary>
    /// This is the hint shown below the text, separate from ErrorLabel.
    /// </summary>
    public static readonly BindableProperty InfoLabelProperty =
        BindableProperty.Create(nameof(InfoLabel), typeof(string), typeof(MultiLineTextFormField));

    /// <summary>
    /// A default of int.MaxValue leaves the length unlimited unless it is set.
    /// </summary>
    public static readonly BindableProperty MaxLengthProperty =
        BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(MultiLineTextFormField), int.MaxValue);

    public MultiLineTextFormField()
    {
        InitializeComponent();
    }

    public string? LabelText { get => (string?)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
    public string? ValueText { get => (string?)GetValue(ValueTextProperty); set => SetValue(ValueTextProperty, value); }
    public string? ValuePlaceholder { get => (string?)GetValue(ValuePlaceholderProperty); set => SetValue(ValuePlaceholderProperty, value); }
    public string? ErrorLabel { get => (string?)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }
    public string? InfoLabel { get => (string?)GetValue(InfoLabelProperty); set => SetValue(InfoLabelProperty, value); }
    public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
}
