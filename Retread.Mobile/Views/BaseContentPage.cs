/*
 * Wraps every page's content in a control template built in code: a grid with a border row, a
 * search bar row, and a content row where a round action button floats above the presenter. Every
 * part binds to the page's own bindable properties with the page as source, so it works whatever
 * BindingContext a view model supplies. Pages steer the parts by setting or binding those
 * properties. The single search entry is built in the constructor before the template and is
 * registered in the page's name scope once Content is assigned. Back presses go to the view model
 * first, then the navigation service, then the platform.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views;

/// <summary>
/// The base of the app's pages. Around the page's own content it shows, each when switched on: a
/// border line under the navigation bar, a search bar (its entry is named "searchEntry" in the
/// page), and a round action button over the content. It is the hardware scanner's target
/// (ISupportBarcodeScanning), and the back button goes through the view model's GoBackCommand or
/// the navigation service, so the view model may keep the user on the page.
/// </summary>
public class BaseContentPage : ContentPage, ISupportBarcodeScanning
{
    public static readonly BindableProperty EnableBarcodeScanProperty =
        BindableProperty.Create(nameof(EnableBarcodeScan), typeof(bool), typeof(BaseContentPage), false);

    public static readonly BindableProperty BarcodeScanCommandProperty =
        BindableProperty.Create(nameof(BarcodeScanCommand), typeof(ICommand), typeof(BaseContentPage));

    public static readonly BindableProperty ShowActionButtonProperty =
        BindableProperty.Create(nameof(ShowActionButton), typeof(bool), typeof(BaseContentPage), false);

    public static readonly BindableProperty ActionButtonCommandProperty =
        BindableProperty.Create(nameof(ActionButtonCommand), typeof(ICommand), typeof(BaseContentPage));

    public static readonly BindableProperty ActionButtonGlyphProperty =
        BindableProperty.Create(nameof(ActionButtonGlyph), typeof(string), typeof(BaseContentPage));

    /// <summary>
    /// Defaults to true, unlike the other Show flags, so the line appears unless a page turns it
    /// off.
    /// </summary>
    public static readonly BindableProperty ShowBottomBorderProperty =
        BindableProperty.Create(nameof(ShowBottomBorder), typeof(bool), typeof(BaseContentPage), true);

    public static readonly BindableProperty ShowSearchBarProperty =
        BindableProperty.Create(nameof(ShowSearchBar), typeof(bool), typeof(BaseContentPage), false);

    /// <summary>
    /// Two-way by default, so a page binding SearchText to its view model gets the entry's text
    /// back without naming a mode.
    /// </summary>
    public static readonly BindableProperty SearchTextProperty =
        BindableProperty.Create(nameof(SearchText), typeof(string), typeof(BaseContentPage), null, BindingMode.TwoWay);

    public static readonly BindableProperty SearchPlaceholderProperty =
        BindableProperty.Create(nameof(SearchPlaceholder), typeof(string), typeof(BaseContentPage));

    public static readonly BindableProperty SearchButtonCommandProperty =
        BindableProperty.Create(nameof(SearchButtonCommand), typeof(ICommand), typeof(BaseContentPage));

    public static readonly BindableProperty ShowSearchOptionsProperty =
        BindableProperty.Create(nameof(ShowSearchOptions), typeof(bool), typeof(BaseContentPage), false);

    public static readonly BindableProperty SearchOptionsCommandProperty =
        BindableProperty.Create(nameof(SearchOptionsCommand), typeof(ICommand), typeof(BaseContentPage));

    /// <summary>
    /// Defaults to int.MaxValue, which leaves the bound entry with no practical length limit.
    /// </summary>
    public static readonly BindableProperty MaxSearchLengthProperty =
        BindableProperty.Create(nameof(MaxSearchLength), typeof(int), typeof(BaseContentPage), int.MaxValue);

    /// <summary>
    /// The layout of one element of the page's list, for pages whose list the base builds.
    /// </summary>
    public static readonly BindableProperty ElementItemTemplateProperty =
        BindableProperty.Create(nameof(ElementItemTemplate), typeof(DataTemplate), typeof(BaseContentPage));

    /// <summary>
    /// Key under which the search entry is registered; an element the page itself names this way
    /// keeps the name, since registration is skipped when the name is already found.
    /// </summary>
    private const string SearchEntryName = "searchEntry";

    /// <summary>
    /// One instance for the page's lifetime, shared by the search bar and the name scope.
    /// </summary>
    private readonly Entry _searchEntry;

    public BaseContentPage()
    {
        // ReturnType.Search shows a search key. Pressing it runs ReturnCommand, which is bound
        // below to SearchButtonCommand, the same command as the search icon.
        _searchEntry = new Entry { ReturnType = ReturnType.Search };
        _searchEntry.SetDynamicResource(StyleProperty, "SecondaryHeaderEntryStyle");
        // The source is the page itself, not its BindingContext, so typed text flows into
        // SearchText and on to whatever the page bound SearchText to.
        _searchEntry.SetBinding(Entry.TextProperty, new Binding(nameof(SearchText), BindingMode.TwoWay, source: this));
        _searchEntry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(SearchPlaceholder), source: this));
        _searchEntry.SetBinding(InputView.MaxLengthProperty, new Binding(nameof(MaxSearchLength), source: this));
        _searchEntry.SetBinding(Entry.ReturnCommandProperty, new Binding(nameof(SearchButtonCommand), source: this));

        // Assigned after the entry is built and bound, because CreateFrame places _searchEntry
        // into the search bar.
        ControlTemplate = new ControlTemplate(CreateFrame);
    }

    public BaseContentPage(INavigationService navigationService) : this()
    {
        NavigationService = navigationService;
    }

    /// <summary>
    /// A BaseViewModel passed here makes back presses run its GoBackCommand.
    /// </summary>
    public BaseContentPage(object viewModel) : this()
    {
        BindingContext = viewModel;
    }

    /// <summary>
    /// Null unless the navigation-service constructor was used; without it, back falls through to
    /// the platform.
    /// </summary>
    protected INavigationService? NavigationService { get; }

    public bool EnableBarcodeScan
    {
        get => (bool)GetValue(EnableBarcodeScanProperty);
        set => SetValue(EnableBarcodeScanProperty, value);
    }

    /// <summary>
    /// The scanner's keystrokes gathered so far.
    /// </summary>
    public string? ScannedBarcode { get; set; }

    public ICommand? BarcodeScanCommand
    {
        get => (ICommand?)GetValue(BarcodeScanCommandProperty);
        set => SetValue(BarcodeScanCommandProperty, value);
    }

    public bool ShowActionButton
    {
        get => (bool)GetValue(ShowActionButtonProperty);
        set => SetValue(ShowActionButtonProperty, value);
    }

    public ICommand? ActionButtonCommand
    {
        get => (ICommand?)GetValue(ActionButtonCommandProperty);
        set => SetValue(ActionButtonCommandProperty, value);
    }

    /// <summary>
    /// A Font Awesome code point.
    /// </summary>
    public string? ActionButtonGlyph
    {
        get => (string?)GetValue(ActionButtonGlyphProperty);
        set => SetValue(ActionButtonGlyphProperty, value);
    }

    public bool ShowBottomBorder
    {
        get => (bool)GetValue(ShowBottomBorderProperty);
        set => SetValue(ShowBottomBorderProperty, value);
    }

    public bool ShowSearchBar
    {
        get => (bool)GetValue(ShowSearchBarProperty);
        set => SetValue(ShowSearchBarProperty, value);
    }

    public string? SearchText
    {
        get => (string?)GetValue(SearchTextProperty);
        set => SetValue(SearchTextProperty, value);
    }

    public string? SearchPlaceholder
    {
        get => (string?)GetValue(SearchPlaceholderProperty);
        set => SetValue(SearchPlaceholderProperty, value);
    }

    public ICommand? SearchButtonCommand
    {
        get => (ICommand?)GetValue(SearchButtonCommandProperty);
        set => SetValue(SearchButtonCommandProperty, value);
    }

    public bool ShowSearchOptions
    {
        get => (bool)GetValue(ShowSearchOptionsProperty);
        set => SetValue(ShowSearchOptionsProperty, value);
    }

    public ICommand? SearchOptionsCommand
    {
        get => (ICommand?)GetValue(SearchOptionsCommandProperty);
        set => SetValue(SearchOptionsCommandProperty, value);
    }

    public int MaxSearchLength
    {
        get => (int)GetValue(MaxSearchLengthProperty);
        set => SetValue(MaxSearchLengthProperty, value);
    }

    public DataTemplate? ElementItemTemplate
    {
        get => (DataTemplate?)GetValue(ElementItemTemplateProperty);
        set => SetValue(ElementItemTemplateProperty, value);
    }

    /// <summary>
    /// Back goes through the view model's GoBackCommand; else, with a navigation service, back asks
    /// it to leave the page, which the view model may refuse.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // A BaseViewModel context always takes back. Returning true stops the platform pop even
        // when GoBackCommand keeps the user on the page, and NavigationService is not consulted.
        if (BindingContext is BaseViewModel viewModel)
        {
            viewModel.GoBackCommand.Execute(null);
            return true;
        }

        if (NavigationService is null)
            return base.OnBackButtonPressed();

        // The pop is started and not awaited; returning true keeps the platform from popping a
        // second time.
        _ = NavigationService.PopAsync();
        return true;
    }

    /// <summary>
    /// The page's content sets up its name scope, so the search entry joins it once content is set.
    /// </summary>
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // Base handling runs first, so the new Content is already stored before the name scope is
        // checked.
        base.OnPropertyChanged(propertyName);

        // Registers only on a Content change, only when the page has a name scope, and only while
        // the name is free, so setting Content again never registers twice, and a page without a
        // name scope gets no entry by name.
        if (propertyName == ContentProperty.PropertyName
            && NameScope.GetNameScope(this) is INameScope nameScope
            && nameScope.FindByName(SearchEntryName) is null)
        {
            nameScope.RegisterName(SearchEntryName, _searchEntry);
        }
    }

    private Grid CreateFrame()
    {
        // A one-unit line in black at 16% opacity, shown only while ShowBottomBorder is true.
        var border = new BoxView { HeightRequest = 1, Color = Colors.Black.WithAlpha(0.16f) };
        border.SetBinding(IsVisibleProperty, new Binding(nameof(ShowBottomBorder), source: this));

        var searchButton = CreateIconButton(FontAwesomeIcons.SEARCH, nameof(SearchButtonCommand));
        var optionsButton = CreateIconButton(FontAwesomeIcons.SLIDERS, nameof(SearchOptionsCommand));
        // The options button hides on its own flag, so the search bar can show without it.
        optionsButton.SetBinding(IsVisibleProperty, new Binding(nameof(ShowSearchOptions), source: this));

        // Columns star, auto, auto: the entry takes whatever width the two icon buttons leave.
        var searchBar = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new(GridLength.Star), new(GridLength.Auto), new(GridLength.Auto)),
            Padding = new Thickness(10, 0),
        };
        searchBar.SetDynamicResource(StyleProperty, "SecondaryHeaderGridStyle");
        searchBar.SetBinding(IsVisibleProperty, new Binding(nameof(ShowSearchBar), source: this));
        searchBar.Add(_searchEntry, 0);
        searchBar.Add(searchButton, 1);
        searchBar.Add(optionsButton, 2);

        // Width and height of 60 with corner radius 30 make a circle, and End/End with a 20 margin
        // anchors it at the bottom right of the content row.
        var actionButton = new Button
        {
            FontFamily = "FontAwesomeSolid",
            FontSize = 24,
            WidthRequest = 60,
            HeightRequest = 60,
            CornerRadius = 30,
            Margin = new Thickness(20),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End,
        };
        // Dynamic resources, so the colours follow a theme or resource change made after the
        // button is built.
        actionButton.SetDynamicResource(Button.BackgroundColorProperty, "YellowButtonBackgroundColor");
        actionButton.SetDynamicResource(Button.TextColorProperty, "YellowButtonTextColor");
        actionButton.SetBinding(Button.TextProperty, new Binding(nameof(ActionButtonGlyph), source: this));
        actionButton.SetBinding(Button.CommandProperty, new Binding(nameof(ActionButtonCommand), source: this));
        actionButton.SetBinding(IsVisibleProperty, new Binding(nameof(ShowActionButton), source: this));

        // The border and search bar rows size to fit, so hiding them hands their space to the
        // content row, which takes the rest.
        var frame = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(new(GridLength.Auto), new(GridLength.Auto), new(GridLength.Star)),
        };
        frame.Add(border, 0, 0);
        frame.Add(searchBar, 0, 1);
        // The presenter and the action button share row 2; the button, added later, is drawn on
        // top and floats over the page content.
        frame.Add(new ContentPresenter(), 0, 2);
        frame.Add(actionButton, 0, 2);
        return frame;
    }

    /// <summary>
    /// Icon buttons share the secondary header style and take their command by name from the page's
    /// own property, so a null command leaves the button doing nothing.
    /// </summary>
    private Button CreateIconButton(string glyph, string commandPropertyName)
    {
        var button = new Button { Text = glyph };
        button.SetDynamicResource(StyleProperty, "SecondaryHeaderIconButtonStyle");
        button.SetBinding(Button.CommandProperty, new Binding(commandPropertyName, source: this));
        return button;
    }
}
