/*
 * Builds the product return summary page in code: the title and the action and barcode-scan
 * commands come from view-model bindings, then a header, an error banner shown while
 * ScanningErrorCount is not zero, and the barcode list, overlaid by a label shown while the list
 * is empty.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckProductReturnSummaryView : BaseContentPage
{
    private LoadTruckProductReturnSummaryView view;
    private AlternatingColorListView ProductReturnListView;

    private void InitializeComponent()
    {
        view = this;
        // The cells look their styles up in the page's resources, which thus hold the app's.
        Resources.MergedDictionaries.Add(Application.Current!.Resources);

        this.SetBinding(TitleProperty, "PageTitle");
        SetValue(ShowActionButtonProperty, true);
        this.SetBinding(ActionButtonCommandProperty, "ShowPageOptionsCommand");
        SetValue(EnableBarcodeScanProperty, true);
        this.SetBinding(BarcodeScanCommandProperty, "BarcodeScannedCommand");

        Resources.Add("CasingListItem", LoadDataTemplate);

        var contentGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star))
        };
        contentGrid.Style = GetStaticResource<Style>("ContentStyle");

        var headerGrid = new Grid
        {
            Padding = new Thickness(20, 12, 20, 12),
            RowSpacing = 0
        };
        headerGrid.Style = GetStaticResource<Style>("HeaderGridStyle");
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var titleLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Margin = new Thickness(0, 0, 0, 6)
        };
        titleLabel.SetBinding(Label.TextProperty, "Title");
        titleLabel.Style = GetStaticResource<Style>("ListItemInfoLabelStyle");
        headerGrid.Children.Add(titleLabel);

        var storeLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 8)
        };
        storeLabel.SetBinding(Label.TextProperty, "StoreDisplay");
        Grid.SetColumn(storeLabel, 0);
        Grid.SetRow(storeLabel, 1);
        Grid.SetColumnSpan(storeLabel, 2);
        storeLabel.Style = GetStaticResource<Style>("ListItemStrongLabelStyle");
        storeLabel.LineBreakMode = LineBreakMode.WordWrap;
        headerGrid.Children.Add(storeLabel);

        var dateLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start
        };
        dateLabel.SetBinding(Label.TextProperty, "RequestedDocDateDisplay");
        Grid.SetColumn(dateLabel, 0);
        Grid.SetRow(dateLabel, 2);
        dateLabel.Style = GetStaticResource<Style>("ListItemInfoLabelStyle");
        headerGrid.Children.Add(dateLabel);

        var casingCountLabel = new CasingCountLabel
        {
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Start,
            IsVisible = false
        };
        Grid.SetColumn(casingCountLabel, 1);
        Grid.SetRow(casingCountLabel, 0);
        Grid.SetRowSpan(casingCountLabel, 2);
        casingCountLabel.SetBinding(CasingCountLabel.TotalCountProperty, "ScannedCasingCount");
        headerGrid.Children.Add(casingCountLabel);

        contentGrid.Children.Add(headerGrid);

        var errorLabel = new Label
        {
            Padding = new Thickness(15, 10, 15, 10)
        };
        Grid.SetRow(errorLabel, 1);
        errorLabel.Style = GetStaticResource<Style>("ListItemStrongLabelStyle");
        errorLabel.BackgroundColor = GetStaticResource<Color>("Red");
        errorLabel.TextColor = GetStaticResource<Color>("White");
        errorLabel.HorizontalOptions = LayoutOptions.Fill;
        errorLabel.HorizontalTextAlignment = TextAlignment.Center;
        errorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
            "ScanningErrorCount",
            converter: GetStaticResource<IValueConverter>("IsNotEqualConverter"),
            converterParameter: 0));

        var errorText = new FormattedString();
        errorText.Spans.Add(new Span { Text = FontAwesomeIcons.EXCLAMATION_CIRCLE, FontFamily = "FontAwesomeSolid", FontAttributes = FontAttributes.Bold });
        errorText.Spans.Add(new Span { Text = "  ", FontAttributes = FontAttributes.Bold });
        var errorLabelSpan = new Span { FontAttributes = FontAttributes.Bold };
        errorLabelSpan.SetBinding(Span.TextProperty, "ScanningErrorLabel");
        errorText.Spans.Add(errorLabelSpan);
        errorText.Spans.Add(new Span { Text = " (", FontAttributes = FontAttributes.Bold });
        var errorCountSpan = new Span { FontAttributes = FontAttributes.Bold };
        errorCountSpan.SetBinding(Span.TextProperty, "ScanningErrorCount");
        errorText.Spans.Add(errorCountSpan);
        errorText.Spans.Add(new Span { Text = ")", FontAttributes = FontAttributes.Bold });
        errorLabel.FormattedText = errorText;
        contentGrid.Children.Add(errorLabel);

        ProductReturnListView = new AlternatingColorListView
        {
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(ProductReturnListView, 2);
        ProductReturnListView.SetBinding(ListView.ItemsSourceProperty, "BarcodeList");
        ProductReturnListView.ItemTemplate = GetStaticResource<DataTemplate>("CasingListItem");
        ProductReturnListView.IsVisible = true;

        var itemTappedBehavior = new EventToCommandBehavior
        {
            EventName = "ItemTapped"
        };
        itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ShowItemErrorCommand");
        itemTappedBehavior.EventArgsConverter = GetStaticResource<IValueConverter>("ItemTappedEventArgsConverter");
        ProductReturnListView.Behaviors.Add(itemTappedBehavior);
        contentGrid.Children.Add(ProductReturnListView);

        var emptyLabel = new Label();
        Grid.SetRow(emptyLabel, 2);
        emptyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
            "BarcodeList.Count",
            converter: GetStaticResource<IValueConverter>("IsEqualConverter"),
            converterParameter: 0));
        emptyLabel.SetBinding(Label.TextProperty, "ScanToStart");
        emptyLabel.HorizontalOptions = LayoutOptions.Fill;
        emptyLabel.VerticalOptions = LayoutOptions.Fill;
        emptyLabel.HorizontalTextAlignment = TextAlignment.Center;
        emptyLabel.VerticalTextAlignment = TextAlignment.Center;
        emptyLabel.Style = GetStaticResource<Style>("EmptyLabelStyle");
        contentGrid.Children.Add(emptyLabel);

        Content = contentGrid;
    }

    private T GetStaticResource<T>(string key)
    {
        // Page resources are checked before application resources, so a page key shadows an
        // app-wide one; the same lookup serves the template registered below.
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            // The direct cast throws InvalidCastException when the stored value is not a T.
            return (T)value;
        }

        // A missing key fails at page construction instead of silently leaving a style or
        // converter unset.
        throw new KeyNotFoundException($"Resource '{key}' not found.");
    }
}
