/*
 * Builds the casing list page in code, binding its header, sign-off buttons, sort bar, tappable
 * casing list, empty-state text and add button to the view model.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.Collection;

public partial class CasingListView : BaseContentPage
{
	private void InitializeComponent()
	{
		this.SetBinding(TitleProperty, nameof(CasingListViewModel.PageTitle));
		this.SetValue(ShowActionButtonProperty, true);

        this.SetBinding(ActionButtonCommandProperty,
          nameof(CasingListViewModel.ShowOptionsCommand));

        this.SetBinding(EnableBarcodeScanProperty,
          nameof(CasingListViewModel.EnableBarcodeScanning));

        this.SetBinding(BarcodeScanCommandProperty,
          nameof(CasingListViewModel.BarcodeScannedCommand));

        Resources.Add("CasingListItem", new DataTemplate(new CasingListItemTemplate { root = this }.LoadDataTemplate));

        Content = new Grid
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions = Rows.Define(Auto, Auto, Auto, Star, Auto),
            Style = (Style)FindResource("ContentStyle"),

            Children =
            {
                new ScrollView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    Content = new Grid
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        RowDefinitions = Rows.Define(Auto, Auto, Auto, Auto, Auto),
                        ColumnDefinitions = Columns.Define(Star, Auto),
                        Padding = new Thickness(20, 12),
                        Style = (Style)FindResource("HeaderGridStyle"),

                        Children =
                        {
                            new Label
                            {
                                Style = (Style)FindResource("ListItemInfoLabelStyle"),
                            }
                            .Column(0)
                            .Row(0)
                            .Start()
                            .Bind(Label.TextProperty, nameof(CasingListViewModel.WorkOrderLabel)),

                            new Label
                            {
                                Style = (Style)FindResource("ListItemTitleLabelStyle"),

                                LineBreakMode = LineBreakMode.TailTruncation,
                            }
                            .Column(0)
                            .Row(1)
                            .Start()
                            .Bind(Label.TextProperty, nameof(CasingListViewModel.WorkOrderNumber)),

                            new Label
                            {
                                Style = (Style)FindResource("ListItemInfoLabelStyle"),

                                LineBreakMode = LineBreakMode.TailTruncation,
                             }
                            .Column(0)
                            .Row(2)
                            .Start()
                            .Bind(Label.TextProperty, nameof(CasingListViewModel.AccountName))
                            .Margins(0, 0, 0, 3),

                            new Label
                            {
                                Style = (Style)FindResource("ListItemStrongLabelStyle"),

                                LineBreakMode = LineBreakMode.WordWrap,
                            }
                            .Column(0)
                            .Row(3)
                            .Bind(Label.TextProperty, nameof(CasingListViewModel.AccountLocationName))
                            .ColumnSpan(2)
                            .Margins(0, 0, 0, 8),

                            new HorizontalStackLayout
                            {
                                new Label
                                {
                                    Style = (Style)FindResource("ListItemInfoLabelStyle"),
                                }
                                .Start()
                                .Bind(Label.TextProperty, nameof(CasingListViewModel.ReqDeliveryLabel)),


                                new Label
                                {
                                    Style = (Style)FindResource("ListItemInfoLabelStyle"),
                                }
                                .Bind(Label.TextProperty, nameof(CasingListViewModel.RequestedDate), stringFormat: "{0:d}")
                                .Margins(3,0,0,0),
                            }
                            .Column(0)
                            .Row(4)
                            .Bind(Label.IsVisibleProperty, nameof(CasingListViewModel.RequestedDate), converter: (IValueConverter?)FindResource("IsNotNullConverter")),

                            new Label
                            {
                                Style = (Style)FindResource("ListItemInfoLabelStyle"),
                            }
                            .Column(1)
                            .Row(4)
                            .End()
                            .Bind(Label.TextProperty, nameof(CasingListViewModel.AccountTypeLabel)),

                            new CasingCountLabel
                            {
                            }
                            .Column(1)
                            .Row(0)
                            .RowSpan(2)
                            .Margins(0)
                            .End()
                            .Top()
                            .Bind(CasingCountLabel.CountProperty, nameof(CasingListViewModel.CollectedCasingCount))
                            .Bind(CasingCountLabel.TotalCountProperty, nameof(CasingListViewModel.CasingCount)),
                        }
                    }
                    .Row(0)
                }
                .Row(0),

                new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions = Columns.Define(Star, Star),

                    Children =
                    {
                        new BoxView
                        {
                            HeightRequest = 3,
                            HorizontalOptions = LayoutOptions.Fill,
                            VerticalOptions = LayoutOptions.Start,
                        }
                        .ColumnSpan(2)
                        .AppThemeColorBinding(BackgroundColorProperty,
                                (Color)FindResource("Gray1"),
                                (Color)FindResource("LightBlue")),

                        new GlyphButton
                        {
                            Style = new Style(typeof(GlyphButton))
                            {
                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = GlyphButton.GlyphProperty,
                                        Value = FontAwesomeIcons.SIGNATURE
                                    },
                                    new Setter
                                    {
                                        Property = GlyphButton.ButtonTypeProperty,
                                        Value = GlyphButtonType.Neutral
                                    }
                                },
                                Triggers =
                                {
                                    new DataTrigger(typeof(GlyphButton))
                                    {
                                        Binding = new Binding("DidCollectorSignOff"),
                                        Value = "True",
                                        Setters =
                                        {
                                            new Setter
                                            {
                                                Property = GlyphButton.GlyphProperty,
                                                Value = FontAwesomeIcons.CHECK,
                                            },
                                            new Setter
                                            {
                                                Property = GlyphButton.ButtonTypeProperty,
                                                Value = GlyphButtonType.Active,
                                            },
                                        }
                                    }
                                }
                            },

                            Glyph = FontAwesomeIcons.SIGNATURE,
                            ButtonType = GlyphButtonType.Neutral,
                        }
                        .Margins(20, 10, 10, 10)
                        .FillHorizontal()
                        .Bind(GlyphButton.TextProperty, nameof(CasingListViewModel.CollectorSignOffLabel))
                        .Bind(GlyphButton.CommandProperty, nameof(CasingListViewModel.ShowCollectorSignoffCommand)),

                        new GlyphButton
                        {
                            Style = new Style(typeof(GlyphButton))
                            {
                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = GlyphButton.GlyphProperty,
                                        Value = FontAwesomeIcons.SIGNATURE
                                    },
                                    new Setter
                                    {
                                        Property = GlyphButton.ButtonTypeProperty,
                                        Value = GlyphButtonType.Neutral
                                    }
                                },
                                Triggers =
                                {
                                    new DataTrigger(typeof(GlyphButton))
                                    {
                                        Binding = new Binding("DidCustomerSignOff"),
                                        Value = "True",
                                        Setters =
                                        {
                                            new Setter
                                            {
                                        Property = GlyphButton.GlyphProperty,
                                        Value = FontAwesomeIcons.CHECK,
                                            },
                                            new Setter
                                            {
                                                Property = GlyphButton.ButtonTypeProperty,
                                                Value = GlyphButtonType.Active,
                                            }
                                        }
                                    }
                                }
                            },

                            Glyph = FontAwesomeIcons.SIGNATURE,
                            ButtonType = GlyphButtonType.Neutral,
                        }
                        .Column(1)
                        .Margins(10, 10, 20, 10)
                        .FillHorizontal()
                        .Bind(GlyphButton.TextProperty, nameof(CasingListViewModel.CustomerSignOffLabel))
                        .Bind(GlyphButton.CommandProperty, nameof(CasingListViewModel.ShowCustomerSignoffCommand)),
                    }
                }
                .Row(1)
                .AppThemeColorBinding(BackgroundColorProperty,
                        (Color)FindResource("Gray3"),
                        (Color)FindResource("BlueGray")),

                new Grid
                {
                    ColumnDefinitions = Columns.Define(Auto, Star, Auto),
                    Style = (Style)FindResource("SecondaryHeaderGridStyle"),
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.Fill,

                    Children =
                    {
                        new Label
                        {
                            Style = (Style)FindResource("SecondaryHeaderLabelStyle"),

                            LineBreakMode = LineBreakMode.TailTruncation,
                            Margin = new Thickness(20, 5),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                        }
                        .Column(0)
                        .CenterVertical()
                        .Bind(Label.TextProperty, nameof(CasingListViewModel.SortByLabel)),

                        new Label
                        {
                            Style = (Style)FindResource("SecondaryHeaderLabelStyle"),

                            LineBreakMode = LineBreakMode.TailTruncation,
                            Margin = 5,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                        }
                        .Column(1)
                        .End()
                        .Bind(Label.TextProperty, "SelectedCasingSortOption.Label"),

                        new Button
                        {
                            Style = (Style)FindResource("SecondaryHeaderIconButtonStyle"),
                            Text = FontAwesomeIcons.SORT_DOWN,
                            Padding = 3,
                        }
                        .Column(2)
                        .Margins(5 , 5 , 20, 5 )
                        .End()
                        .CenterVertical()
                        .Bind(Button.CommandProperty, nameof(CasingListViewModel.ShowSortOptionsCommand))
                    }
                }.Row(2),

                new AlternatingColorListView
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    ItemTemplate = (DataTemplate)Resources["CasingListItem"],
                    IsVisible = true,
                }
                .Bind(ListView.ItemsSourceProperty, nameof(CasingListViewModel.CasingList))
                .Behaviors(new EventToCommandBehavior
                {
                    EventName = nameof(ListView.ItemTapped),
                    EventArgsConverter = (IValueConverter?)FindResource("ItemTappedEventArgsConverter"),
                }.Bind(EventToCommandBehavior.CommandProperty, nameof(CasingListViewModel.GoToCasingEditCommand)))
                .Row(3),


                new Label
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,

                    Style = (Style)FindResource("EmptyLabelStyle"),
                }
                .Row(3)
                .Bind(Label.IsVisibleProperty, nameof(CasingListViewModel.CasingList), converter: (IValueConverter?)FindResource("IsCollectionNullOrEmptyConverter"))
                .Bind(Label.TextProperty, nameof(CasingListViewModel.ScanToStart)),

                new BoxView
                {
                    HeightRequest = 3,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.End,
                }
                .Row(3)
                .AppThemeColorBinding(BackgroundColorProperty,
                        (Color)FindResource("Gray1"),
                        (Color)FindResource("LightBlue")),

                new BoxView
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                }
                .Row(4)
                .AppThemeColorBinding(BackgroundColorProperty,
                        (Color)FindResource("Gray3"),
                        (Color)FindResource("BlueGray")),

                new GlyphButton
                {
                    Glyph = FontAwesomeIcons.PLUS,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Fill,
                    ButtonType = GlyphButtonType.Default,
                }
                .Row(4)
                .Margins(10, 10, 10, 10)
                .Bind(GlyphButton.TextProperty, nameof(CasingListViewModel.AddNewLabel))
                .Bind(GlyphButton.CommandProperty, nameof(CasingListViewModel.GoToCasingAddCommand))
            }
        };
	}

    /// <summary>
    /// Checks this page's resources first, then falls back to the application-wide dictionary.
    /// </summary>
    private object FindResource(string key) =>
        Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key];
}
