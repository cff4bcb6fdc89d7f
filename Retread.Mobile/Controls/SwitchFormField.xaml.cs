using System.Windows.Input;

namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled switch. IsToggled sets the switch; when the user flips it, IsToggled follows and
/// ToggledCommand runs with the new state.
/// </summary>
public partial class SwitchFormField : BaseFormField
{
    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(SwitchFormField));

    public static readonly BindableProperty IsToggledProperty =
        BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(SwitchFormField), false, BindingMode.TwoWay,
            propertyChanged: (bindable, _, newValue) => ((SwitchFormField)bindable).SetSwitch((bool)newValue));

    public static readonly BindableProperty ToggledCommandProperty =
        BindableProperty.Create(nameof(ToggledCommand), typeof(ICommand), typeof(SwitchFormField));

    bool _isSetting;

    public SwitchFormField()
    {
        InitializeComponent();
    }

    public string? LabelText
    {
        get => (string?)GetValue(LabelTextProperty);
        set => SetValue(LabelTextProperty, value);
    }

    public bool IsToggled
    {
        get => (bool)GetValue(IsToggledProperty);
        set => SetValue(IsToggledProperty, value);
    }

    public ICommand? ToggledCommand
    {
        get => (ICommand?)GetValue(ToggledCommandProperty);
        set => SetValue(ToggledCommandProperty, value);
    }

    /// <summary>
    /// A value set from outside moves the switch without running the command.
    /// </summary>
    void SetSwitch(bool isToggled)
    {
        _isSetting = true;
        toggle.IsToggled = isToggled;
        _isSetting = false;
    }

    void OnToggled(object? sender, ToggledEventArgs e)
    {
        if (_isSetting)
            return;

        IsToggled = e.Value;
        if (ToggledCommand?.CanExecute(e.Value) == true)
            ToggledCommand.Execute(e.Value);
    }
}
