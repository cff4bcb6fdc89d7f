using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.ViewModels;
using System.Windows.Input;

namespace Retread.Mobile.Controls;

public partial class GlyphButton : ContentView
{
    public delegate void ClickedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// TwoWay by default, so a binding written without an explicit mode also pushes changes from
    /// the control back to the source.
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
    /// A change of type re-runs the shared state handler, so the control stays in step when the
    /// type is set after creation or rebound later; the call is not awaited, and the setter returns
    /// before that work finishes.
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
    /// Shares the state handler with ButtonType so that toggling the flag updates the visual state
    /// the same way a type change does. The default of true leaves the control enabled when nothing
    /// is bound.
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

    /// <summary>
    /// Loads the controls declared in the XAML part of this partial class.
    /// </summary>
    public GlyphButton() => InitializeComponent();

    /// <summary>
    /// The toolkit generates a TappedCommand property from this method, which the markup can bind
    /// to; because the method is async, a tap is handled as an asynchronous command.
    /// </summary>
    [RelayCommand]
    private async Task Tapped()
    {
        // ConfigureAwait(false) lets anything after this await run off the UI thread, so code
        // added below must not touch views directly.
        await HandleStateBasedOnButtonType(this).ConfigureAwait(false);
    }
}
