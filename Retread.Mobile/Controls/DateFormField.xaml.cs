/*
 * Holds the bindable values for a labelled, optional date picker with bounds, an error text and a
 * lock state. Only the two lock-related properties have change callbacks. Each callback raises a
 * change notice for ShowsLock, a computed property, so bindings to ShowsLock refresh whenever
 * either input changes.
 */
namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled date, picked between MinimumDate and MaximumDate; empty until one is chosen. A
/// read-only date shows a lock unless IsLockIconVisible is off.
/// </summary>
public partial class DateFormField : BaseFormField
{
    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(DateFormField));

    /// <summary>
    /// The binding defaults to TwoWay, so a date picked here flows back to the bound source. The
    /// null default means the field starts with no date.
    /// </summary>
    public static readonly BindableProperty SelectedDateProperty =
        BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(DateFormField), defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// Both bounds are nullable and have no default, so by default the dates are unbounded here.
    /// </summary>
    public static readonly BindableProperty MinimumDateProperty =
        BindableProperty.Create(nameof(MinimumDate), typeof(DateTime?), typeof(DateFormField));

    public static readonly BindableProperty MaximumDateProperty =
        BindableProperty.Create(nameof(MaximumDate), typeof(DateTime?), typeof(DateFormField));

    public static readonly BindableProperty ErrorLabelProperty =
        BindableProperty.Create(nameof(ErrorLabel), typeof(string), typeof(DateFormField));

    /// <summary>
    /// ShowsLock is computed rather than bindable, so a change to either input has to announce it
    /// by hand. Without this, the lock would keep its old visibility.
    /// </summary>
    public static readonly BindableProperty IsFieldReadOnlyProperty =
        BindableProperty.Create(nameof(IsFieldReadOnly), typeof(bool), typeof(DateFormField), false,
            propertyChanged: (bindable, _, _) => ((DateFormField)bindable).OnPropertyChanged(nameof(ShowsLock)));

    public static readonly BindableProperty IsLockIconVisibleProperty =
        BindableProperty.Create(nameof(IsLockIconVisible), typeof(bool), typeof(DateFormField), true,
            propertyChanged: (bindable, _, _) => ((DateFormField)bindable).OnPropertyChanged(nameof(ShowsLock)));

    public DateFormField()
    {
        InitializeComponent();
    }

    public string? LabelText { get => (string?)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
    public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
    public DateTime? MinimumDate { get => (DateTime?)GetValue(MinimumDateProperty); set => SetValue(MinimumDateProperty, value); }
    public DateTime? MaximumDate { get => (DateTime?)GetValue(MaximumDateProperty); set => SetValue(MaximumDateProperty, value); }
    public string? ErrorLabel { get => (string?)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }
    public bool IsFieldReadOnly { get => (bool)GetValue(IsFieldReadOnlyProperty); set => SetValue(IsFieldReadOnlyProperty, value); }
    public bool IsLockIconVisible { get => (bool)GetValue(IsLockIconVisibleProperty); set => SetValue(IsLockIconVisibleProperty, value); }

    /// <summary>
    /// The lock shows only when the field is read-only and IsLockIconVisible is true. Read-only
    /// with the icon turned off shows nothing.
    /// </summary>
    public bool ShowsLock => IsFieldReadOnly && IsLockIconVisible;
}
