namespace Retread.Mobile.Controls;

/// <summary>
/// A tick box in the form-field frame (with its separator). IsChecked sets the tick, and follows
/// it when the user ticks the box.
/// </summary>
public class CheckboxFormField : BaseFormField
{
    public static readonly BindableProperty IsCheckedProperty =
        BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckboxFormField), false, BindingMode.TwoWay,
            propertyChanged: (bindable, _, newValue) => ((CheckboxFormField)bindable)._box.IsChecked = (bool)newValue);

    readonly CheckBox _box = new();

    public CheckboxFormField()
    {
        Content = _box;
        _box.CheckedChanged += (_, e) => IsChecked = e.Value;
    }

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }
}
