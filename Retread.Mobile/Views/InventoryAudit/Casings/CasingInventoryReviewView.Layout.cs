/*
 * Builds the casing review page in code. The variance color converter and the item template go
 * into page resources before any lookup. Seven rows then stack the site title, snapshot totals,
 * sort header, variance filter and review list. Caption labels reach the
 * CasingInventoryReviewViewModel through an ancestor binding context.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingInventoryReviewView : BaseContentPage
{
    private CasingInventoryReviewView view;
    private AlternatingColorListView reviewItemsListView;

    /// <summary>
    /// Builds the page in code, so the view-local resources are added first and later lookups can
    /// find them before application resources.
    /// </summary>
    [MemberNotNull(nameof(view), nameof(reviewItemsListView))]
    private void InitializeComponent()
    {
        view = this;
        Resources = new ResourceDictionary();

        var varianceToColorConverter = new VarianceToColorConverter();
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.ZeroColorProperty, GetResource<Color>("Black"), GetResource<Color>("White"));
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.PositiveColorProperty, GetResource<Color>("Green"), GetResource<Color>("LightGreen"));
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.NegativeColorProperty, GetResource<Color>("Red"), GetResource<Color>("Pink"));
        Resources.Add("VarianceToColorConverter", varianceToColorConverter);
        Resources.Add("CasingInventoryReviewListItemTemplate", new DataTemplate(LoadReviewListItemTemplate));

        SetValue(ShowActionButtonProperty, true);
        SetValue(ActionButtonGlyphProperty, FontAwesomeIcons.CHECK);
        SetBinding(ActionButtonCommandProperty, new Binding("CompleteReviewCommand"));
        SetValue(ShowBottomBorderProperty, false);

        var contentGrid = new Grid
        {
            Style = GetResource<Style>("ContentStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            }
        };

        // Shop title
        var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
        siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: GetResource<IValueConverter>("RetreadShopToIconConverter")));
        var siteNameSpan = new Span();
        siteNameSpan.SetBinding(Span.TextProperty, "Site.UniqueName");
        var siteLabel = new Label
        {
            Style = GetResource<Style>("NavigationBarSubtitleStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Center,
            FormattedText = new FormattedString
            {
                Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan }
            }
        };
        contentGrid.Add(siteLabel, 0, 0);

        var siteDivider = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill,
            BackgroundColor = GetResource<Color>("Yellow"),
            Margin = new Thickness(0)
        };
        contentGrid.Add(siteDivider, 0, 1);

        // Snapshot header
        var headerGrid = new Grid
        {
            Padding = new Thickness(20, 11),
            RowSpacing = 0,
            Style = GetResource<Style>("HeaderGridStyle"),
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var viewModelSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryReviewViewModel));

        var typeLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 5),
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("ListItemInfoLabelStyle")
        };
        typeLabel.SetBinding(Label.TextProperty, "TypeLabel");
        headerGrid.Add(typeLabel, 0, 0);

        var startDateLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 5),
            HorizontalOptions = LayoutOptions.End,
            Style = GetResource<Style>("ListItemInfoLabelStyle")
        };
        startDateLabel.SetBinding(Label.TextProperty, new Binding("StartDateLabel", source: viewModelSource));
        headerGrid.Add(startDateLabel, 1, 0);

        var referenceCaptionSpan = new Span { FontAttributes = FontAttributes.Bold };
        referenceCaptionSpan.SetBinding(Span.TextProperty, new Binding("ReferenceNumberLabel", source: viewModelSource));
        var referenceNumberSpan = new Span { FontAttributes = FontAttributes.Bold };
        referenceNumberSpan.SetBinding(Span.TextProperty, "Snapshot.ReferenceNumber");
        var referenceNumberLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 6),
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            FormattedText = new FormattedString
            {
                Spans =
                {
                    referenceCaptionSpan,
                    new Span { Text = " ", FontAttributes = FontAttributes.Bold },
                    referenceNumberSpan
                }
            }
        };
        headerGrid.Add(referenceNumberLabel, 0, 1);

        var updatedAtLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 6),
            HorizontalOptions = LayoutOptions.End,
            Style = GetResource<Style>("ListItemLabelStyle")
        };
        updatedAtLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.UpdatedAt", stringFormat: "{0:d}"));
        headerGrid.Add(updatedAtLabel, 1, 1);

        var scannedGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 10
        };

        var scannedLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("ListItemLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        scannedLabel.SetBinding(Label.TextProperty, "ScannedLabel");
        scannedGrid.Add(scannedLabel, 0, 0);

        var scannedQuantityLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        scannedQuantityLabel.SetBinding(Label.TextProperty, new Binding("TotalScannedQuantity", stringFormat: "{0:#,##0}"));
        scannedGrid.Add(scannedQuantityLabel, 1, 0);
        headerGrid.Add(scannedGrid, 0, 2);

        var notScannedGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            ColumnSpacing = 10
        };

        var notScannedLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            Style = GetResource<Style>("ListItemLabelStyle"),
            Margin = new Thickness(20, 0, 0, 0),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        notScannedLabel.SetBinding(Label.TextProperty, "NotScannedLabel");
        notScannedGrid.Add(notScannedLabel, 0, 0);

        var notScannedQuantityLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            Style = GetResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        notScannedQuantityLabel.SetBinding(Label.TextProperty, new Binding("NotScannedQuantity", stringFormat: "{0:#,##0}"));
        notScannedQuantityLabel.SetAppThemeColor(Label.TextColorProperty, GetResource<Color>("Red"), GetResource<Color>("Pink"));
        notScannedGrid.Add(notScannedQuantityLabel, 1, 0);
        headerGrid.Add(notScannedGrid, 1, 2);

        contentGrid.Add(headerGrid, 0, 2);

        // Sorting header
        var sortGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            Style = GetResource<Style>("SecondaryHeaderGridStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = 50
        };

        var sortByLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Style = GetResource<Style>("SecondaryHeaderLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(20, 5)
        };
        sortByLabel.SetBinding(Label.TextProperty, "SortByLabel");
        sortGrid.Add(sortByLabel, 0, 0);

        var sortOptionLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Style = GetResource<Style>("SecondaryHeaderLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(5)
        };
        sortOptionLabel.SetBinding(Label.TextProperty, "SelectedCasingSortOption.Label");
        sortGrid.Add(sortOptionLabel, 1, 0);

        var sortButton = new Button
        {
            Margin = new Thickness(5, 5, 20, 5),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(3),
            Style = GetResource<Style>("SecondaryHeaderIconButtonStyle"),
            Text = FontAwesomeIcons.SORT_DOWN
        };
        sortButton.SetBinding(Button.CommandProperty, "ShowSortOptionsCommand");
        sortGrid.Add(sortButton, 2, 0);

        contentGrid.Add(sortGrid, 0, 3);

        var sortDivider = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill
        };
        sortDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResource<Color>("Gray2"), GetResource<Color>("LightBlue"));
        contentGrid.Add(sortDivider, 0, 4);

        // Variance filter
        var varianceFilter = new SegmentedControl
        {
            Margin = new Thickness(20),
            HeightRequest = 45,
            Style = GetResource<Style>("SegmentedControlTypeSelectorStyle"),
            IsVisible = true
        };
        varianceFilter.SetBinding(SegmentedControl.ItemsSourceProperty, "VarianceFilterOptions");
        varianceFilter.SetBinding(SegmentedControl.SelectedItemProperty, new Binding("SelectedVarianceFilterOption", BindingMode.TwoWay));
        varianceFilter.SetBinding(SegmentedControl.ItemSelectedCommandProperty, "FilterAndSortCommand");
        contentGrid.Add(varianceFilter, 0, 5);

        // Review items
        reviewItemsListView = new AlternatingColorListView
        {
            ItemTemplate = GetResource<DataTemplate>("CasingInventoryReviewListItemTemplate")
        };
        reviewItemsListView.SetBinding(ListView.ItemsSourceProperty, "ReviewItems");

        var itemTappedBehavior = new EventToCommandBehavior
        {
            EventName = "ItemTapped",
            EventArgsConverter = GetResource<IValueConverter>("ItemTappedEventArgsConverter")
        };
        itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "GoToCasingInventoryDetailsCommand");
        reviewItemsListView.Behaviors.Add(itemTappedBehavior);
        contentGrid.Add(reviewItemsListView, 0, 6);

        Content = contentGrid;
    }

    private T GetResource<T>(string key)
    {
        // Page resources win over application resources with the same key; a missing key throws
        // rather than returning default.
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            // A value of another type throws InvalidCastException here.
            return (T)value;
        }

        throw new KeyNotFoundException($"Resource '{key}' was not found.");
    }
}
