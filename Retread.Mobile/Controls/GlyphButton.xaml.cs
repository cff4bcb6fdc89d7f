/*
 * Provides a reusable button view that shows a glyph beside its text and changes its look by
 * button type. Five bindable properties back the public properties. Changing ButtonType or
 * IsCommandEnabled, or tapping through the generated TappedCommand, runs one shared routine that
 * sets the inner button's enabled flag and moves it to the visual state named by the type. The
 * inner button is created by the XAML loaded in the constructor, so that routine relies on
 * InitializeComponent having already run.
 */
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace Retread.Mobile.Controls;

public partial class GlyphButton : ContentView
{
    public delegate void ClickedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Each property here defaults to TwoWay binding, so a value written on the control flows back
    /// to whatever source it is bound to.
    /// </summary>
    public static readonly BindableProperty TextProperty = BindableProperty.Create(
                                                                nameof(Text),
                                                                typeof(string),
                                                                typeof(GlyphButton),
                                                                defaultValue: string.Empty,
                                                                defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty GlyphProperty = BindableProperty.Create(
                                                                nameof(Glyph),
                                                                typeof(string),
                                                                typeof(GlyphButton),
                                                                defaultValue: string.Empty,
                                                                defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// Changing the type re-applies the enabled flag and visual state at once. MAUI raises
    /// propertyChanged only when the new value differs, so setting the current type again does
    /// nothing. The handler is registered with GlyphButton as owner, which is why the forced cast
    /// is expected to hold.
    /// </summary>
    public static readonly BindableProperty ButtonTypeProperty = BindableProperty.Create(
                                                                nameof(ButtonType),
                                                                typeof(GlyphButtonType),
                                                                typeof(GlyphButton),
                                                                defaultValue: GlyphButtonType.Default,
                                                                propertyChanged: (bindable, oldValue, newValue) =>
                                                                {
                                                                    (bindable as GlyphButton)!.HandleStateBasedOnButtonType((bindable as GlyphButton)!);
                                                                },
                                                                defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
                                                                nameof(Command),
                                                                typeof(ICommand),
                                                                typeof(GlyphButton),
                                                                defaultValue: null,
                                                                defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// Toggling this flag runs the same routine, so the inner button's IsEnabled follows it. The
    /// default of true leaves the button enabled.
    /// </summary>
    public static readonly BindableProperty IsCommandEnabledProperty = BindableProperty.Create(
                                                                nameof(IsCommandEnabled),
                                                                typeof(bool),
                                                                typeof(GlyphButton),
                                                                defaultValue: true,
                                                                propertyChanged: (bindable, oldValue, newValue) =>
                                                                {
                                                                    (bindable as GlyphButton)!.HandleStateBasedOnButtonType((bindable as GlyphButton)!);
                                                                },
                                                                defaultBindingMode: BindingMode.TwoWay);

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// A Font Awesome code point, shown before the text.
    /// </summary>
    public string Glyph
    {
        get => (string)GetValue(GlyphProperty);
        set => SetValue(GlyphProperty, value);
    }

    public GlyphButtonType ButtonType
    {
        get => (GlyphButtonType)GetValue(ButtonTypeProperty);
        set => SetValue(ButtonTypeProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public bool IsCommandEnabled
    {
        get => (bool)GetValue(IsCommandEnabledProperty);
        set => SetValue(IsCommandEnabledProperty, value);
    }

    /// <summary>
    /// Loads the XAML, which creates the inner button that HandleStateBasedOnButtonType writes to.
    /// This must happen before any property change reaches that routine.
    /// </summary>
    public GlyphButton() => InitializeComponent();

    /// <summary>
    /// The toolkit's source generator turns this method into a TappedCommand property for the XAML
    /// to bind to. Each tap re-applies the current type and enabled state.
    /// </summary>
    [RelayCommand]
    private async Task Tapped()
    {
        // The awaited task is already completed, so this await finishes synchronously.
        await HandleStateBasedOnButtonType(this).ConfigureAwait(false);
    }

    /// <summary>
    /// The button takes the look named after its type (a visual state of GlyphButtonStyle) and is
    /// enabled only while IsCommandEnabled; the Default look is the style's own.
    /// </summary>
    private Task HandleStateBasedOnButtonType(GlyphButton glyphButton)
    {
        glyphButton.button.IsEnabled = glyphButton.IsCommandEnabled;
        // The enum member's name is used directly as the state name; for example,
        // GlyphButtonType.Default goes to the state "Default".
        VisualStateManager.GoToState(glyphButton.button, glyphButton.ButtonType.ToString());

        return Task.CompletedTask;
    }
}
