/*
 * Builds the page in code: a site title, an item header comparing counted and on-hand quantity and
 * weight, and a bound item list.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Converters;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryDetailView : BaseContentPage
{
    private InventoryDetailView view;

    private void InitializeComponent()
    {
        view = this;
        Resources = new ResourceDictionary();

        var varianceToColorConverter = new VarianceToColorConverter();
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.ZeroColorProperty, (Color)GetStaticResource("Black"), (Color)GetStaticResource("White"));
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.PositiveColorProperty, (Color)GetStaticResource("Green"), (Color)GetStaticResource("LightGreen"));
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.NegativeColorProperty, (Color)GetStaticResource("Red"), (Color)GetStaticResource("Pink"));
        Resources.Add("VarianceToColorConverter", varianceToColorConverter);

        var listItemTemplate = new DataTemplate(LoadInventoryDetailListItem);
        Resources.Add("InventoryDetailListItemTemplate", listItemTemplate);

        SetValue(BaseContentPage.ShowBottomBorderProperty, false);

        var contentGrid = new Grid
        {
            Style = (Style)GetStaticResource("ContentStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            }
        };

        var siteLabel = new Label
        {
            Style = (Style)GetStaticResource("NavigationBarSubtitleStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Center
        };
        var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
        siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: (IValueConverter)GetStaticResource("RetreadShopToIconConverter")));
        var siteNameSpan = new Span();
        siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));
        siteLabel.FormattedText = new FormattedString
        {
            Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan }
        };
        contentGrid.Add(siteLabel, 0, 0);

        contentGrid.Add(new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill,
            BackgroundColor = (Color)GetStaticResource("Yellow"),
            Margin = new Thickness(0)
        }, 0, 1);

        var headerGrid = new Grid
        {
            Padding = new Thickness(20, 11),
            RowSpacing = 0,
            Style = (Style)GetStaticResource("HeaderGridStyle"),
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var descriptionLabel = CreateLabel("ItemViewModel.Description", "ListItemStrongLabelStyle", LayoutOptions.Start);
        descriptionLabel.Margin = new Thickness(0, 0, 0, 6);
        headerGrid.Add(descriptionLabel, 0, 0);
        Grid.SetColumnSpan(descriptionLabel, 5);

        var barcodeLabel = CreateLabel("ItemViewModel.Barcode", "ListItemLabelStyle", LayoutOptions.Start);
        barcodeLabel.Margin = new Thickness(0, 0, 0, 10);
        headerGrid.Add(barcodeLabel, 0, 1);
        Grid.SetColumnSpan(barcodeLabel, 5);

        headerGrid.Add(CreateCaptionLabel("CountQtyLabel", 0), 0, 2);
        headerGrid.Add(CreateDivider(), 1, 2);
        headerGrid.Add(CreateCaptionLabel("OhQtyLabel", 0), 2, 2);
        headerGrid.Add(CreateDivider(), 3, 2);
        headerGrid.Add(CreateCaptionLabel("QtyVarLabel", 0), 4, 2);

        headerGrid.Add(CreateValueLabel("ItemViewModel.Quantity"), 0, 3);
        headerGrid.Add(CreateValueLabel("ItemViewModel.OnHandQuantity"), 2, 3);
        headerGrid.Add(CreateVarianceLabel("ItemViewModel.QuantityVariance"), 4, 3);

        headerGrid.Add(CreateCaptionLabel("CountWeightLabel", 10), 0, 4);
        headerGrid.Add(CreateCaptionLabel("OhWeightLabel", 10), 2, 4);
        headerGrid.Add(CreateCaptionLabel("WeightVarLabel", 10), 4, 4);

        headerGrid.Add(CreateValueLabel("ItemViewModel.Weight"), 0, 5);
        headerGrid.Add(CreateValueLabel("ItemViewModel.OnHandWeight"), 2, 5);
        headerGrid.Add(CreateVarianceLabel("ItemViewModel.WeightVariance"), 4, 5);

        contentGrid.Add(headerGrid, 0, 2);

        var separator = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill
        };
        separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray2"), (Color)GetStaticResource("LightBlue"));
        contentGrid.Add(separator, 0, 3);

        var itemsListView = new AlternatingColorListView
        {
            ItemTemplate = (DataTemplate)GetStaticResource("InventoryDetailListItemTemplate")
        };
        itemsListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Items"));
        contentGrid.Add(itemsListView, 0, 4);

        Content = contentGrid;

        Label CreateLabel(string path, string styleKey, LayoutOptions horizontalOptions, string? stringFormat = null)
        {
            var label = new Label
            {
                HorizontalOptions = horizontalOptions,
                Style = (Style)GetStaticResource(styleKey)
            };
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            return label;
        }

        Label CreateCaptionLabel(string path, double topMargin)
        {
            var label = CreateLabel(path, "ListItemInfoLabelStyle", LayoutOptions.End);
            label.Margin = new Thickness(0, topMargin, 0, 5);
            label.FontSize = 13;
            return label;
        }

        Label CreateValueLabel(string path) =>
            CreateLabel(path, "ListItemStrongInfoLabelStyle", LayoutOptions.End, "{0:#,##0.00}");

        Label CreateVarianceLabel(string path)
        {
            var label = CreateValueLabel(path);
            label.SetBinding(Label.TextColorProperty, new Binding(path, converter: (IValueConverter)GetStaticResource("VarianceToColorConverter")));
            return label;
        }

        BoxView CreateDivider()
        {
            var divider = new BoxView
            {
                Margin = new Thickness(10, 0),
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Fill
            };
            divider.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("Gray3"));
            Grid.SetRowSpan(divider, 4);
            return divider;
        }
    }

    /// <summary>
    /// Page resources are checked first, so the converter and template added in InitializeComponent
    /// take precedence over application-wide keys.
    /// </summary>
    private object GetStaticResource(string key) =>
        Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key];
}
