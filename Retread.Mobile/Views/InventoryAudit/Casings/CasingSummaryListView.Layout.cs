/*
 * Builds the scanning page in code, with header labels bound to the view model, an error banner
 * and a scanned-item list whose empty-state label shares its row.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingSummaryListView : BaseContentPage
{
    /// <summary>
    /// The item template is registered first because the list later reads it back from Resources by
    /// key.
    /// </summary>
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary
        {
            // Item templates
            { "CasingSummaryListItemTemplate", new DataTemplate(CreateCasingItemCell) },
        };

        ShowActionButton = true;
        ActionButtonGlyph = FontAwesomeIcons.HORIZONTAL_ELLIPSIS;
        SetBinding(ActionButtonCommandProperty, new Binding("ShowPageOptionsCommand"));
        ShowBottomBorder = false;
        SetBinding(EnableBarcodeScanProperty, new Binding("IsBusy", converter: (IValueConverter)GetResource("InvertedBoolConverter")));
        SetBinding(BarcodeScanCommandProperty, new Binding("BarcodeScannedCommand"));

        Content = new Grid
        {
            Style = (Style)GetResource("ContentStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions =
            {
                // Subtitle
                new RowDefinition { Height = GridLength.Auto },

                // Progress Bar
                new RowDefinition { Height = GridLength.Auto },

                // Header
                new RowDefinition { Height = GridLength.Auto },

                // Scanning Errors
                new RowDefinition { Height = GridLength.Auto },

                // Border
                new RowDefinition { Height = GridLength.Auto },

                // List
                new RowDefinition { Height = GridLength.Star },
            },
            Children =
            {
                new Label
                {
                    Style = (Style)GetResource("NavigationBarSubtitleStyle"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FormattedText = new FormattedString {
                        Spans = {
                            new Span
                            {
                                FontFamily = "FontAwesomeSolid",
                            }.Bind(Span.TextProperty, nameof(CasingSummaryListViewModel.Site), converter: (IValueConverter)GetResource("RetreadShopToIconConverter")),
                            new Span
                            {
                                Text = " ",
                            },
                            new Span
                            {
                            }.Bind(Span.TextProperty, static (CasingSummaryListViewModel x) => x.Site.UniqueName),
                        }
                    },
                }.Row(0),

                // Progress Bar
                new BoxView {
                    HeightRequest = 3,
                    HorizontalOptions = LayoutOptions.Fill,
                    BackgroundColor = (Color)GetResource("Yellow"),
                    Margin = new Thickness(0),
                }.Row(1),

                // Header
                new Grid
                {
                    Style = (Style)GetResource("HeaderGridStyle"),
                    Padding = new Thickness(20, 11),
                    RowSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    },
                    Children =
                    {
                        new Label {
                            Style = (Style)GetResource("ListItemInfoLabelStyle"),
                            Margin = new Thickness(0, 0, 0, 5),
                            HorizontalOptions = LayoutOptions.Start,
                        }.Column(0).Row(0)
                        .Bind(Label.TextProperty, static (CasingSummaryListViewModel x) => x.TypeLabel),
                        new Label {
                            Style = (Style)GetResource("ListItemInfoLabelStyle"),
                            Margin = new Thickness(0, 0, 0, 5),
                            HorizontalOptions = LayoutOptions.End,
                        }.Column(1).Row(0)
                        .Bind(
                            Label.TextProperty,
                            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingSummaryListViewModel)),
                            path: nameof(CasingSummaryListViewModel.StartDateLabel)),
                        new Label {
                            Style = (Style)GetResource("ListItemStrongLabelStyle"),
                            LineBreakMode = LineBreakMode.TailTruncation,
                            HorizontalOptions = LayoutOptions.Start,
                            FormattedText = new FormattedString {
                                Spans = {
                                    new Span
                                    {
                                        FontAttributes = FontAttributes.Bold,
                                    }.Bind(
                                        Span.TextProperty,
                                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingSummaryListViewModel)),
                                        path: nameof(CasingSummaryListViewModel.ReferenceNumberLabel)),
                                    new Span
                                    {
                                        Text = ": ",
                                        FontAttributes = FontAttributes.Bold,
                                    },
                                    new Span { FontAttributes = FontAttributes.Bold }
                                            .Bind(Span.TextProperty, static (CasingSummaryListViewModel x) => x.Snapshot.ReferenceNumber)
                                },
                            },
                        }
                        .Column(0).Row(1),
                        new Label {
                            Style = (Style)GetResource("ListItemLabelStyle"),
                            Margin = new Thickness(0, 0, 0, 6),
                            HorizontalOptions = LayoutOptions.End,
                        }.Column(1).Row(1)
                        .Bind(Label.TextProperty, "Snapshot.UpdatedAt", stringFormat: "{0:d}"),
                        new Label {
                            Style = (Style)GetResource("ListItemStrongLabelStyle"),
                            Margin = new Thickness(0, 0, 0, 6),
                            LineBreakMode = LineBreakMode.TailTruncation,
                            HorizontalOptions = LayoutOptions.Start,
                            FormattedText = new FormattedString {
                                Spans = {
                                    new Span
                                    {
                                        FontAttributes = FontAttributes.Bold,
                                    }.Bind(
                                        Span.TextProperty,
                                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingSummaryListViewModel)),
                                        path: nameof(CasingSummaryListViewModel.CustomerLabel)),
                                    new Span
                                    {
                                        Text = ": ",
                                        FontAttributes = FontAttributes.Bold,
                                    },
                                    new Span { FontAttributes = FontAttributes.Bold }
                                            .Bind(Span.TextProperty, static (CasingSummaryListViewModel x) => x.AccountName),
                                },
                            },
                        }
                        .Column(0).ColumnSpan(2).Row(2)
                        .Bind(Label.IsVisibleProperty, "Snapshot.AccountId", converter: (IValueConverter)GetResource("IsNotNullConverter")),
                        new Label {
                            Style = (Style)GetResource("ListItemInfoLabelStyle"),
                            Margin = new Thickness(0, 0, 0, 8),
                            LineBreakMode = LineBreakMode.TailTruncation,
                            HorizontalOptions = LayoutOptions.Start,
                            FormattedText = new FormattedString {
                                Spans = {
                                    new Span()
                                        .Bind(
                                            Span.TextProperty,
                                            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingSummaryListViewModel)),
                                            path: nameof(CasingSummaryListViewModel.CreatedByLabel)),
                                    new Span
                                    {
                                        Text = ": ",
                                    },
                                    new Span
                                    {
                                    }.Bind(Span.TextProperty, static (CasingSummaryListViewModel x) => x.Snapshot.CreatedByName)
                                }
                            },
                        }
                        .Column(0).ColumnSpan(2).Row(3),
                    }
                }.Row(2),

                // Scanning Errors
                new Label {
                    Style = (Style)GetResource("ListItemStrongLabelStyle"),
                    Padding = new Thickness(15, 10, 15, 10),
                    BackgroundColor = (Color)GetResource("Red"),
                    TextColor = (Color)GetResource("White"),
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FormattedText = new FormattedString {
                        Spans = {
                            new Span
                            {
                                Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
                                FontFamily = "FontAwesomeSolid",
                            },
                            new Span { Text = "  " },
                            new Span
                            {
                                FontAttributes = FontAttributes.Bold,
                            }.Bind(Span.TextProperty, static (CasingSummaryListViewModel x) => x.ScanningErrorLabel),
                            new Span
                            {
                                Text = " (",
                                FontAttributes = FontAttributes.Bold,
                            },
                            new Span
                            {
                                FontAttributes = FontAttributes.Bold,
                            }.Bind(Span.TextProperty, static (CasingSummaryListViewModel x) => x.ScanningErrorCount),
                            new Span
                            {
                                Text = ")",
                                FontAttributes = FontAttributes.Bold,
                            },
                        },
                    },
                }.Row(3)
                .Bind(
                    Label.IsVisibleProperty,
                    nameof(CasingSummaryListViewModel.ScanningErrorCount),
                    converter: (IValueConverter)GetResource("IsNotEqualConverter"),
                    converterParameter: 0),

                // Border
                new BoxView {
                        HeightRequest = 3,
                        HorizontalOptions = LayoutOptions.Fill,
                    }.Row(4)
                    .Invoke(b => b.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetResource("Gray2"), (Color)GetResource("LightBlue"))),

                // List
                new AlternatingColorListView {
                    Behaviors = {
                        new EventToCommandBehavior {
                            EventName = nameof(ListView.ItemTapped),
                            EventArgsConverter = (IValueConverter)GetResource("ItemTappedEventArgsConverter"),
                        }.Bind(EventToCommandBehavior.CommandProperty, static (CasingSummaryListViewModel x) => x.ShowItemErrorCommand),
                    },
                    ItemTemplate = (DataTemplate)Resources["CasingSummaryListItemTemplate"],
                }.Row(5)
                .Bind(ListView.ItemsSourceProperty, static (CasingSummaryListViewModel m) => m.ScannedItems),

                // Empty
                new Label
                {
                    Style = (Style)GetResource("ListItemLargeLabelStyle"),
                }
                .Row(5)
                .Center()
                .Bind(
                    Label.IsVisibleProperty,
                    "ScannedItems.Count",
                    converter: (IValueConverter)GetResource("IsEqualConverter"),
                    converterParameter: 0)
                .Bind(Label.TextProperty, static (CasingSummaryListViewModel m) => m.ScanToStartLabel),
            },
        };
    }

    /// <summary>
    /// Reads app-wide resources only, so styles and converters must be defined at application level
    /// before the page is built.
    /// </summary>
    private static object GetResource(string key) => Application.Current!.Resources[key];
}
