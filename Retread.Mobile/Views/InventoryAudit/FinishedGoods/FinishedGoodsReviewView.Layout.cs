/*
 * Builds the finished goods review page in code. It registers a theme-aware variance converter and
 * the row template in page resources, then lays out the site subtitle, header counts, sort bar,
 * variance filter and review list, all bound to view model properties.
 */
using CommunityToolkit.Maui.Behaviors;
using Retread.Mobile.Controls;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsReviewView : BaseContentPage
{
    private FinishedGoodsReviewView view = null!;
    private AlternatingColorListView reviewItemsListView = null!;

    /// <summary>The review rows (the list's item template).</summary>
    private object LoadReviewListItemTemplate() => new ReviewListItemTemplateLoader().LoadDataTemplate();

    /// <summary>
    /// The resources must be added first, because the list later fetches its template by key
    /// through FindStaticResource.
    /// </summary>
    private void InitializeComponent()
    {
        view = this;
        Resources = new ResourceDictionary();

        var varianceToColorConverter = new VarianceToColorConverter();
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.ZeroColorProperty, FindStaticResource<Color>("Black"), FindStaticResource<Color>("White"));
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.PositiveColorProperty, FindStaticResource<Color>("Green"), FindStaticResource<Color>("LightGreen"));
        varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.NegativeColorProperty, FindStaticResource<Color>("Red"), FindStaticResource<Color>("Pink"));
        Resources.Add("VarianceToColorConverter", varianceToColorConverter);
        Resources.Add("FinishedGoodsReviewListItemTemplate", new DataTemplate(LoadReviewListItemTemplate));

        SetValue(BaseContentPage.ShowActionButtonProperty, true);
        SetBinding(BaseContentPage.ActionButtonCommandProperty, new Binding("CompleteReviewCommand"));
        SetValue(BaseContentPage.ActionButtonGlyphProperty, FontAwesomeIcons.CHECK);
        SetValue(BaseContentPage.ShowBottomBorderProperty, false);

        var contentGrid = new Grid
        {
            Style = FindStaticResource<Style>("ContentStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star))
        };

        // Site subtitle
        var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
        siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: FindStaticResource<IValueConverter>("RetreadShopToIconConverter")));
        var siteNameSpan = new Span();
        siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));
        var siteFormattedString = new FormattedString();
        siteFormattedString.Spans.Add(siteIconSpan);
        siteFormattedString.Spans.Add(new Span { Text = " " });
        siteFormattedString.Spans.Add(siteNameSpan);

        var siteLabel = new Label
        {
            Style = FindStaticResource<Style>("NavigationBarSubtitleStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Center,
            FormattedText = siteFormattedString
        };
        Grid.SetRow(siteLabel, 0);
        contentGrid.Children.Add(siteLabel);

        var siteBorder = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill,
            BackgroundColor = FindStaticResource<Color>("Yellow"),
            Margin = new Thickness(0)
        };
        Grid.SetRow(siteBorder, 1);
        contentGrid.Children.Add(siteBorder);

        // Header
        var headerGrid = new Grid
        {
            Padding = new Thickness(20, 11),
            RowSpacing = 0,
            Style = FindStaticResource<Style>("HeaderGridStyle")
        };
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        Grid.SetRow(headerGrid, 2);

        var typeLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 5),
            HorizontalOptions = LayoutOptions.Start,
            Style = FindStaticResource<Style>("ListItemInfoLabelStyle")
        };
        typeLabel.SetBinding(Label.TextProperty, new Binding("TypeLabel"));
        Grid.SetColumn(typeLabel, 0);
        Grid.SetRow(typeLabel, 0);
        headerGrid.Children.Add(typeLabel);

        var startDateLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 5),
            HorizontalOptions = LayoutOptions.End,
            Style = FindStaticResource<Style>("ListItemInfoLabelStyle")
        };
        startDateLabel.SetBinding(Label.TextProperty, new Binding("StartDateLabel",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsReviewViewModel))));
        Grid.SetColumn(startDateLabel, 1);
        Grid.SetRow(startDateLabel, 0);
        headerGrid.Children.Add(startDateLabel);

        var referenceLabelSpan = new Span { FontAttributes = FontAttributes.Bold };
        referenceLabelSpan.SetBinding(Span.TextProperty, new Binding("ReferenceNumberLabel",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsReviewViewModel))));
        var referenceNumberSpan = new Span { FontAttributes = FontAttributes.Bold };
        referenceNumberSpan.SetBinding(Span.TextProperty, new Binding("Snapshot.ReferenceNumber"));
        var referenceFormattedString = new FormattedString();
        referenceFormattedString.Spans.Add(referenceLabelSpan);
        referenceFormattedString.Spans.Add(new Span { Text = " ", FontAttributes = FontAttributes.Bold });
        referenceFormattedString.Spans.Add(referenceNumberSpan);

        var referenceLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 6),
            HorizontalOptions = LayoutOptions.Start,
            Style = FindStaticResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            FormattedText = referenceFormattedString
        };
        Grid.SetColumn(referenceLabel, 0);
        Grid.SetRow(referenceLabel, 1);
        headerGrid.Children.Add(referenceLabel);

        var updatedAtLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 6),
            HorizontalOptions = LayoutOptions.End,
            Style = FindStaticResource<Style>("ListItemLabelStyle")
        };
        updatedAtLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.UpdatedAt", stringFormat: "{0:d}"));
        Grid.SetColumn(updatedAtLabel, 1);
        Grid.SetRow(updatedAtLabel, 1);
        headerGrid.Children.Add(updatedAtLabel);

        var scannedGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            ColumnSpacing = 10
        };
        Grid.SetColumn(scannedGrid, 0);
        Grid.SetRow(scannedGrid, 2);

        var scannedLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = FindStaticResource<Style>("ListItemLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        scannedLabel.SetBinding(Label.TextProperty, new Binding("ScannedLabel"));
        Grid.SetColumn(scannedLabel, 0);
        Grid.SetRow(scannedLabel, 2);
        scannedGrid.Children.Add(scannedLabel);

        var scannedQuantityLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = FindStaticResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        scannedQuantityLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.ScannedDetailQuantity", stringFormat: "{0:#,##0}"));
        Grid.SetColumn(scannedQuantityLabel, 1);
        scannedGrid.Children.Add(scannedQuantityLabel);
        headerGrid.Children.Add(scannedGrid);

        var notScannedGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            ColumnSpacing = 10
        };
        Grid.SetColumn(notScannedGrid, 1);
        Grid.SetRow(notScannedGrid, 2);

        var notScannedLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            Style = FindStaticResource<Style>("ListItemLabelStyle"),
            Margin = new Thickness(20, 0, 0, 0),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        notScannedLabel.SetBinding(Label.TextProperty, new Binding("NotScannedLabel"));
        Grid.SetColumn(notScannedLabel, 0);
        notScannedGrid.Children.Add(notScannedLabel);

        var notScannedQuantityLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            Style = FindStaticResource<Style>("ListItemStrongLabelStyle")
        };
        notScannedQuantityLabel.SetBinding(Label.TextProperty, new Binding("NotScannedQuantity", stringFormat: "{0:#,##0}"));
        notScannedQuantityLabel.SetAppThemeColor(Label.TextColorProperty, FindStaticResource<Color>("Red"), FindStaticResource<Color>("Pink"));
        notScannedQuantityLabel.LineBreakMode = LineBreakMode.TailTruncation;
        Grid.SetColumn(notScannedQuantityLabel, 1);
        notScannedGrid.Children.Add(notScannedQuantityLabel);
        headerGrid.Children.Add(notScannedGrid);
        contentGrid.Children.Add(headerGrid);

        // Sort header
        var sortGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            Style = FindStaticResource<Style>("SecondaryHeaderGridStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = 50
        };
        Grid.SetRow(sortGrid, 3);

        var sortByLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Style = FindStaticResource<Style>("SecondaryHeaderLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(20, 5)
        };
        sortByLabel.SetBinding(Label.TextProperty, new Binding("SortByLabel"));
        Grid.SetColumn(sortByLabel, 0);
        sortGrid.Children.Add(sortByLabel);

        var sortOptionLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Style = FindStaticResource<Style>("SecondaryHeaderLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(5)
        };
        sortOptionLabel.SetBinding(Label.TextProperty, new Binding("SelectedCasingSortOption.Label"));
        Grid.SetColumn(sortOptionLabel, 1);
        sortGrid.Children.Add(sortOptionLabel);

        var sortButton = new Button
        {
            Margin = new Thickness(5, 5, 20, 5),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(3),
            Style = FindStaticResource<Style>("SecondaryHeaderIconButtonStyle"),
            Text = FontAwesomeIcons.SORT_DOWN
        };
        sortButton.SetBinding(Button.CommandProperty, new Binding("ShowSortOptionsCommand"));
        Grid.SetColumn(sortButton, 2);
        sortGrid.Children.Add(sortButton);
        contentGrid.Children.Add(sortGrid);

        var sortBorder = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill
        };
        sortBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindStaticResource<Color>("Gray2"), FindStaticResource<Color>("LightBlue"));
        Grid.SetRow(sortBorder, 4);
        contentGrid.Children.Add(sortBorder);

        // Variance filter
        var varianceFilter = new SegmentedControl
        {
            Margin = new Thickness(20),
            HeightRequest = 45
        };
        varianceFilter.SetBinding(SegmentedControl.ItemsSourceProperty, new Binding("VarianceFilterOptions"));
        varianceFilter.SetBinding(SegmentedControl.SelectedItemProperty, new Binding("SelectedVarianceFilterOption", BindingMode.TwoWay));
        varianceFilter.SetBinding(SegmentedControl.ItemSelectedCommandProperty, new Binding("FilterAndSortCommand"));
        varianceFilter.Style = FindStaticResource<Style>("SegmentedControlTypeSelectorStyle");
        varianceFilter.IsVisible = true;
        Grid.SetRow(varianceFilter, 5);
        contentGrid.Children.Add(varianceFilter);

        // Review items
        reviewItemsListView = new AlternatingColorListView();
        Grid.SetRow(reviewItemsListView, 6);
        reviewItemsListView.ItemTemplate = FindStaticResource<DataTemplate>("FinishedGoodsReviewListItemTemplate");
        reviewItemsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("ReviewItems"));

        var itemTappedBehavior = new EventToCommandBehavior { EventName = "ItemTapped" };
        itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("GoToDetailCommand"));
        itemTappedBehavior.EventArgsConverter = FindStaticResource<IValueConverter>("ItemTappedEventArgsConverter");
        reviewItemsListView.Behaviors.Add(itemTappedBehavior);
        contentGrid.Children.Add(reviewItemsListView);

        Content = contentGrid;
    }

    private T FindStaticResource<T>(string key)
    {
        // Page resources are checked before application resources, so an entry added here wins
        // over an application-wide one with the same key.
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value)))
        {
            // A value of another type throws InvalidCastException here, not default.
            return (T)value;
        }

        // A missing key yields default, which is null for styles, colors and templates, rather
        // than throwing.
        return default;
    }
}
