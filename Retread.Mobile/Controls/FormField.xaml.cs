/*
 * Implements the general form field. It can edit typed text, act as a picker button, or host
 * custom content, with optional clear, lock, icon and chevron parts. Every bindable property is
 * made through Create, whose change callback reruns UpdateParts. UpdateParts derives which parts
 * are visible, plus the picker button's text and command, from all the properties together. The
 * clear button's click handler empties ValueText when no ClearCommand is set. The entry's
 * text-changed event is passed on through ValueTextChanged.
 */
using System.Windows.Input;

namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled value on a form. The value is typed, or, when the field has a Command, picked
/// elsewhere: it shows on a button that runs the command. Around it: a required mark, a suffix, a
/// clear button (ClearCommand, else the value is emptied), a lock when the field is read-only, an
/// icon button (IconCommand) and a chevron; the error text goes below.
/// </summary>
public partial class FormField : BaseFormField
{
    public static readonly BindableProperty LabelTextProperty = Create(nameof(LabelText), typeof(string));
    /// <summary>
    /// The binding defaults to TwoWay, so text typed into the entry flows back to the bound source.
    /// </summary>
    public static readonly BindableProperty ValueTextProperty = Create(nameof(ValueText), typeof(string), defaultBindingMode: BindingMode.TwoWay);
    public static readonly BindableProperty ValuePlaceholderProperty = Create(nameof(ValuePlaceholder), typeof(string));
    public static readonly BindableProperty ValueContentProperty = Create(nameof(ValueContent), typeof(View));
    public static readonly BindableProperty ErrorLabelProperty = Create(nameof(ErrorLabel), typeof(string));
    public static readonly BindableProperty IsRequiredProperty = Create(nameof(IsRequired), typeof(bool), false);
    public static readonly BindableProperty CommandProperty = Create(nameof(Command), typeof(ICommand));
    public static readonly BindableProperty ClearCommandProperty = Create(nameof(ClearCommand), typeof(ICommand));
    public static readonly BindableProperty IsClearButtonVisibleProperty = Create(nameof(IsClearButtonVisible), typeof(bool), true);
    public static readonly BindableProperty IsFieldReadOnlyProperty = Create(nameof(IsFieldReadOnly), typeof(bool), false);
    public static readonly BindableProperty IsLockIconVisibleProperty = Create(nameof(IsLockIconVisible), typeof(bool), true);
    /// <summary>
    /// Default value types are passed in explicitly for properties that need one other than the
    /// type's zero value.
    /// </summary>
    public static readonly BindableProperty KeyboardProperty = Create(nameof(Keyboard), typeof(Keyboard), Keyboard.Default);
    public static readonly BindableProperty ValidCharactersProperty = Create(nameof(ValidCharacters), typeof(string));
    /// <summary>
    /// A default of int.MaxValue leaves the length unlimited unless it is set.
    /// </summary>
    public static readonly BindableProperty MaxLengthProperty = Create(nameof(MaxLength), typeof(int), int.MaxValue);
    public static readonly BindableProperty ReturnTypeProperty = Create(nameof(ReturnType), typeof(ReturnType), ReturnType.Default);
    public static readonly BindableProperty IconProperty = Create(nameof(Icon), typeof(string));
    public static readonly BindableProperty IconCommandProperty = Create(nameof(IconCommand), typeof(ICommand));
    public static readonly BindableProperty IsIconVisibleProperty = Create(nameof(IsIconVisible), typeof(bool), true);
    public static readonly BindableProperty ChevronIconProperty = Create(nameof(ChevronIcon), typeof(string));
    public static readonly BindableProperty SuffixLabelTextProperty = Create(nameof(SuffixLabelText), typeof(string));

    public FormField()
    {
        InitializeComponent();
        // When a ClearCommand is set, this handler leaves ValueText alone. Clearing the value is
        // then up to whatever handles that command.
        clearButton.Clicked += (_, _) => { if (ClearCommand is null) ValueText = null; };
        // This first call applies the defaults to the parts, because no property has changed yet.
        UpdateParts();
    }

    /// <summary>
    /// Raised as the typed value changes.
    /// </summary>
    public event EventHandler<TextChangedEventArgs>? ValueTextChanged;

    public string? LabelText { get => (string?)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
    public string? ValueText { get => (string?)GetValue(ValueTextProperty); set => SetValue(ValueTextProperty, value); }
    public string? ValuePlaceholder { get => (string?)GetValue(ValuePlaceholderProperty); set => SetValue(ValuePlaceholderProperty, value); }
    public View? ValueContent { get => (View?)GetValue(ValueContentProperty); set => SetValue(ValueContentProperty, value); }
    public string? ErrorLabel { get => (string?)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }
    public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }
    public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public ICommand? ClearCommand { get => (ICommand?)GetValue(ClearCommandProperty); set => SetValue(ClearCommandProperty, value); }
    public bool IsClearButtonVisible { get => (bool)GetValue(IsClearButtonVisibleProperty); set => SetValue(IsClearButtonVisibleProperty, value); }
    public bool IsFieldReadOnly { get => (bool)GetValue(IsFieldReadOnlyProperty); set => SetValue(IsFieldReadOnlyProperty, value); }
    public bool IsLockIconVisible { get => (bool)GetValue(IsLockIconVisibleProperty); set => SetValue(IsLockIconVisibleProperty, value); }
    public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }

    /// <summary>
    /// A regular expression of the characters that may be typed.
    /// </summary>
    public string? ValidCharacters { get => (string?)GetValue(ValidCharactersProperty); set => SetValue(ValidCharactersProperty, value); }
    public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
    public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }

    /// <summary>
    /// A Font Awesome code point.
    /// </summary>
    public string? Icon { get => (string?)GetValue(IconProperty); set => SetValue(IconProperty, value); }
    public ICommand? IconCommand { get => (ICommand?)GetValue(IconCommandProperty); set => SetValue(IconCommandProperty, value); }
    public bool IsIconVisible { get => (bool)GetValue(IsIconVisibleProperty); set => SetValue(IsIconVisibleProperty, value); }
    public string? ChevronIcon { get => (string?)GetValue(ChevronIconProperty); set => SetValue(ChevronIconProperty, value); }
    public string? SuffixLabelText { get => (string?)GetValue(SuffixLabelTextProperty); set => SetValue(SuffixLabelTextProperty, value); }

    /// <summary>
    /// Moves focus to the typed entry, which only helps while the field is in text mode.
    /// </summary>
    public void FocusOnEntry() => valueEntry.Focus();

    /// <summary>
    /// Passes the entry's event on with this field as the sender, so handlers see the form field
    /// rather than the inner entry.
    /// </summary>
    void OnValueTextChanged(object? sender, TextChangedEventArgs e) => ValueTextChanged?.Invoke(this, e);

    /// <summary>
    /// Which parts show follows from the properties together, so every change redraws them all.
    /// </summary>
    void UpdateParts()
    {
        // The named parts are null until InitializeComponent has set them. Changes that arrive
        // earlier are skipped, and the constructor's call afterwards catches up.
        if (valueEntry is null)
            return;

        // ValueContent wins over Command. With a Command and no content, the field becomes a
        // picker button. With content, only the content shows and neither the entry nor the button
        // is visible.
        var isPicker = Command is not null && ValueContent is null;
        valueEntry.IsVisible = !isPicker && ValueContent is null;
        valueButton.IsVisible = isPicker;
        // The picker button shows the placeholder while the value is null or empty, and the value
        // otherwise.
        valueButton.Text = string.IsNullOrEmpty(ValueText) ? ValuePlaceholder : ValueText;
        // A read-only picker still shows its button, but the command is removed so tapping does
        // nothing.
        valueButton.Command = IsFieldReadOnly ? null : Command;
        valueContent.IsVisible = ValueContent is not null;
        // Custom content always counts as something to clear. Text counts only when it is
        // non-empty. For example, an editable field holding "12" shows the clear button, but one
        // holding "" does not.
        clearButton.IsVisible = IsClearButtonVisible && !IsFieldReadOnly && (ValueContent is not null || !string.IsNullOrEmpty(ValueText));
        lockIcon.IsVisible = IsLockIconVisible && IsFieldReadOnly;
        // The icon button needs a non-empty Icon, IsIconVisible, and an editable field.
        iconButton.IsVisible = IsIconVisible && !IsFieldReadOnly && !string.IsNullOrEmpty(Icon);
        chevronIcon.IsVisible = !string.IsNullOrEmpty(ChevronIcon);
    }

    /// <summary>
    /// When no default is given, value types get their zero value (false or 0) and reference types
    /// get null. An explicit false passes through unchanged, because it is not null.
    /// </summary>
    static BindableProperty Create(string name, Type type, object? defaultValue = null, BindingMode defaultBindingMode = BindingMode.OneWay)
        => BindableProperty.Create(name, type, typeof(FormField), defaultValue ?? (type.IsValueType ? Activator.CreateInstance(type) : null), defaultBindingMode,
            propertyChanged: (bindable, _, _) => ((FormField)bindable).UpdateParts());
}
