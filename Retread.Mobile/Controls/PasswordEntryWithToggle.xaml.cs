/*
 * A content view that pairs a password entry with an icon that shows or hides the typed text. The
 * toggle command flips a private flag, sets the entry's masking to the flag's opposite, then
 * refreshes the icon, keeping all three in step. The label, placeholder and return command are
 * bindable.
 */
namespace Retread.Mobile.Controls;

using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Retread.Mobile.Resources.Fonts;

public partial class PasswordEntryWithToggle : ContentView
{
    /// <summary>
    /// Binds two-way by default, so edits made through the control reach the page's source.
    /// </summary>
    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(PasswordEntryWithToggle), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PlaceholderProperty =
        BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(PasswordEntryWithToggle), string.Empty);

    public string LabelText
    {
        get => (string)GetValue(LabelTextProperty);
        set => SetValue(LabelTextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    /// <summary>
    /// A plain property, not bindable, so replacing it raises no change notice.
    /// </summary>
    public ICommand TogglePasswordCommand { get; set; }

    public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(PasswordEntryWithToggle));
    
    public ICommand ReturnCommand
    {
        get => (ICommand)GetValue(ReturnCommandProperty);
        set => SetValue(ReturnCommandProperty, value);
    }

    private bool _isPasswordVisible;

    public PasswordEntryWithToggle()
    {
        InitializeComponent();

        _isPasswordVisible = false;
        this.TogglePasswordCommand = new RelayCommand(this.TogglePasswordVisibility);

        // Must follow InitializeComponent, since ToggleIcon exists only once the XAML is loaded.
        this.UpdateIcon();
    }

    private void TogglePasswordVisibility()
    {
        _isPasswordVisible = !_isPasswordVisible;
        this.PasswordEntry.IsPassword = !_isPasswordVisible;
        this.UpdateIcon();
    }

    private void UpdateIcon()
    {
        // Visible text shows the slashed eye, and masked text shows the plain eye.
        this.ToggleIcon.Text = _isPasswordVisible ? FontAwesomeIcons.EYE_SLASH : FontAwesomeIcons.EYE;
    }
}
