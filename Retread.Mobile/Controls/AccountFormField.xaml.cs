/*
 * Shows a labelled account picker whose buttons and lock icon follow its bindable properties.
 * Every property is created through Create, which attaches the same change callback. So any
 * property change reruns UpdateParts, and UpdateParts recomputes which of the select button, the
 * clear button and the lock icon are visible. The constructor runs UpdateParts once, after
 * InitializeComponent, so the default values are applied from the start.
 */
using System.Windows.Input;

namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled account: the account chosen (shown as in the account search), a search button that
/// runs Command, and a clear button; a read-only field shows a lock instead of the buttons. An
/// account of the user's own shop is marked with LocalLabelText.
/// </summary>
public partial class AccountFormField : BaseFormField
{
    public static readonly BindableProperty LabelTextProperty = Create(nameof(LabelText), typeof(string));
    public static readonly BindableProperty LocalLabelTextProperty = Create(nameof(LocalLabelText), typeof(string));
    public static readonly BindableProperty SelectedAccountProperty = Create(nameof(SelectedAccount), typeof(object));
    public static readonly BindableProperty CommandProperty = Create(nameof(Command), typeof(ICommand));
    public static readonly BindableProperty ClearCommandProperty = Create(nameof(ClearCommand), typeof(ICommand));
    /// <summary>
    /// This default of true lets the clear button show. It still appears only when the field is
    /// editable and an account is chosen.
    /// </summary>
    public static readonly BindableProperty IsClearButtonVisibleProperty = Create(nameof(IsClearButtonVisible), typeof(bool), true);
    /// <summary>
    /// This default of true means a read-only field shows its lock unless the property is turned
    /// off.
    /// </summary>
    public static readonly BindableProperty IsLockIconVisibleProperty = Create(nameof(IsLockIconVisible), typeof(bool), true);
    public static readonly BindableProperty IsFieldReadOnlyProperty = Create(nameof(IsFieldReadOnly), typeof(bool), false);
    public static readonly BindableProperty IsRequiredProperty = Create(nameof(IsRequired), typeof(bool), false);
    public static readonly BindableProperty ErrorLabelProperty = Create(nameof(ErrorLabel), typeof(string));

    public AccountFormField()
    {
        InitializeComponent();
        // This first call applies the default values to the parts, because no property has changed
        // yet at this point.
        UpdateParts();
    }

    public string? LabelText { get => (string?)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
    public string? LocalLabelText { get => (string?)GetValue(LocalLabelTextProperty); set => SetValue(LocalLabelTextProperty, value); }
    public object? SelectedAccount { get => GetValue(SelectedAccountProperty); set => SetValue(SelectedAccountProperty, value); }
    public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public ICommand? ClearCommand { get => (ICommand?)GetValue(ClearCommandProperty); set => SetValue(ClearCommandProperty, value); }
    public bool IsClearButtonVisible { get => (bool)GetValue(IsClearButtonVisibleProperty); set => SetValue(IsClearButtonVisibleProperty, value); }
    public bool IsLockIconVisible { get => (bool)GetValue(IsLockIconVisibleProperty); set => SetValue(IsLockIconVisibleProperty, value); }
    public bool IsFieldReadOnly { get => (bool)GetValue(IsFieldReadOnlyProperty); set => SetValue(IsFieldReadOnlyProperty, value); }
    public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }
    public string? ErrorLabel { get => (string?)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }

    void UpdateParts()
    {
        // The named parts are null until InitializeComponent has set them. A property change that
        // arrives earlier is skipped, and the constructor's call catches up afterwards.
        if (selectButton is null)
            return;

        // The search button needs a Command and an editable field. For example, with a Command set
        // and IsFieldReadOnly true, only the lock shows.
        selectButton.IsVisible = Command is not null && !IsFieldReadOnly;
        // The clear button is hidden while no account is selected, so there is never anything to
        // clear.
        clearButton.IsVisible = IsClearButtonVisible && !IsFieldReadOnly && SelectedAccount is not null;
        lockIcon.IsVisible = IsLockIconVisible && IsFieldReadOnly;
    }

    /// <summary>
    /// All properties use this helper, so they all share the UpdateParts callback and have this
    /// class as their declaring type.
    /// </summary>
    static BindableProperty Create(string name, Type type, object? defaultValue = null)
        => BindableProperty.Create(name, type, typeof(AccountFormField), defaultValue,
            propertyChanged: (bindable, _, _) => ((AccountFormField)bindable).UpdateParts());
}
