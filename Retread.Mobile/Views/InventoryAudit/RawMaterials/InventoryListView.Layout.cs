/*
 * Builds the audit list page in code. It registers the page name, puts the item template in
 * Resources, binds the action and scan buttons, and lays out an eight-row grid with a header, an
 * unsynced banner hidden when the count is 0, and the scanned list.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Resources.Fonts;
using System.Diagnostics.CodeAnalysis;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryListView : BaseContentPage
{
    /// <summary>
    /// Builds the page in code; the template loader shares this page's name scope, and
    /// "InventoryListItemTemplate" must be in Resources before the list looks it up.
    /// </summary>
    [MemberNotNull("view")]
    private void InitializeComponent()
    {
        var nameScope = (NameScope)(NameScope.GetNameScope(this) ?? new NameScope());
        NameScope.SetNameScope(this, nameScope);
        ((INameScope)nameScope).RegisterName("view", this);
        if (StyleId == null)
        {
            StyleId = "view";
        }
        view = this;

        var resources = new ResourceDictionary();
        Resources = resources;
        var itemTemplate = new DataTemplate();
        var itemTemplateLoader = new ScannedItemTemplateLoader();
        itemTemplateLoader.parentValues = new object[] { itemTemplate, resources, this };
        itemTemplateLoader.root = this;
        itemTemplate.LoadTemplate = itemTemplateLoader.LoadDataTemplate;
        resources.Add("InventoryListItemTemplate", itemTemplate);

        SetBinding(ShowActionButtonProperty, new Binding("ShowActionMenu"));
        SetBinding(ActionButtonCommandProperty, new Binding("ShowOptionsCommand"));
        SetValue(ActionButtonGlyphProperty, FontAwesomeIcons.HORIZONTAL_ELLIPSIS);
        SetValue(ShowBottomBorderProperty, false);
        SetBinding(EnableBarcodeScanProperty, new Binding("IsBusy", converter: FindResource<IValueConverter>("InvertedBoolConverter")));
        SetBinding(BarcodeScanCommandProperty, new Binding("HandleBarcodeScannedCommand"));

        var contentGrid = new Grid
        {
            Style = FindResource<Style>("ContentStyle"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
        };

        // Shop title
        var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
        siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: FindResource<IValueConverter>("RetreadShopToIconConverter")));
        var siteNameSpan = new Span();
        siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));
        var siteLabel = new Label
        {
            Style = FindResource<Style>("NavigationBarSubtitleStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Center,
            FormattedText = new FormattedString
            {
                Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan },
            },
        };
        Grid.SetRow(siteLabel, 0);
        contentGrid.Children.Add(siteLabel);

        var siteUnderline = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill,
            BackgroundColor = FindResource<Color>("Yellow"),
            Margin = new Thickness(0),
        };
        Grid.SetRow(siteUnderline, 1);
        contentGrid.Children.Add(siteUnderline);

        // Audit header
        var headerGrid = new Grid
        {
            Padding = new Thickness(20, 11),
            RowSpacing = 0,
            Style = FindResource<Style>("HeaderGridStyle"),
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
        };
        Grid.SetRow(headerGrid, 2);

        var typeLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 5),
            HorizontalOptions = LayoutOptions.Start,
            Style = FindResource<Style>("ListItemInfoLabelStyle"),
        };
        typeLabel.SetBinding(Label.TextProperty, new Binding("TypeLabel"));
        Grid.SetColumn(typeLabel, 0);
        Grid.SetRow(typeLabel, 0);
        headerGrid.Children.Add(typeLabel);

        var startDateLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 5),
            HorizontalOptions = LayoutOptions.End,
            Style = FindResource<Style>("ListItemInfoLabelStyle"),
        };
        startDateLabel.SetBinding(Label.TextProperty, new Binding("StartDateLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryListViewModel))));
        Grid.SetColumn(startDateLabel, 1);
        Grid.SetRow(startDateLabel, 0);
        headerGrid.Children.Add(startDateLabel);

        var referenceNumberCaptionSpan = new Span { FontAttributes = FontAttributes.Bold };
        referenceNumberCaptionSpan.SetBinding(Span.TextProperty, new Binding("ReferenceNumberLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryListViewModel))));
        var referenceNumberSpan = new Span { FontAttributes = FontAttributes.Bold };
        referenceNumberSpan.SetBinding(Span.TextProperty, new Binding("Snapshot.ReferenceNumber"));
        var referenceNumberLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 6),
            HorizontalOptions = LayoutOptions.Start,
            Style = FindResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            FormattedText = new FormattedString
            {
                Spans =
                {
                    referenceNumberCaptionSpan,
                    new Span { Text = ": ", FontAttributes = FontAttributes.Bold },
                    referenceNumberSpan,
                },
            },
        };
        Grid.SetColumn(referenceNumberLabel, 0);
        Grid.SetRow(referenceNumberLabel, 1);
        headerGrid.Children.Add(referenceNumberLabel);

        var updatedAtLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 6),
            HorizontalOptions = LayoutOptions.End,
            Style = FindResource<Style>("ListItemLabelStyle"),
        };
        updatedAtLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.UpdatedAt", stringFormat: "{0:d}"));
        Grid.SetColumn(updatedAtLabel, 1);
        Grid.SetRow(updatedAtLabel, 1);
        headerGrid.Children.Add(updatedAtLabel);

        var createdByCaptionSpan = new Span();
        createdByCaptionSpan.SetBinding(Span.TextProperty, new Binding("CreatedByLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryListViewModel))));
        var createdByNameSpan = new Span();
        createdByNameSpan.SetBinding(Span.TextProperty, new Binding("Snapshot.CreatedByName"));
        var createdByLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = FindResource<Style>("ListItemInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            FormattedText = new FormattedString
            {
                Spans = { createdByCaptionSpan, new Span { Text = ": " }, createdByNameSpan },
            },
        };
        Grid.SetColumn(createdByLabel, 0);
        Grid.SetRow(createdByLabel, 3);
        Grid.SetColumnSpan(createdByLabel, 2);
        headerGrid.Children.Add(createdByLabel);

        contentGrid.Children.Add(headerGrid);

        var headerUnderline = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill,
        };
        headerUnderline.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
        Grid.SetRow(headerUnderline, 3);
        contentGrid.Children.Add(headerUnderline);

        // Unsynced entries banner
        var syncGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto)),
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto)),
            Padding = new Thickness(20, 5),
        };
        Grid.SetRow(syncGrid, 4);
        syncGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Blue"), FindResource<Color>("LightBlue"));
        syncGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("UnsyncedEntryCount", converter: FindResource<IValueConverter>("IsNotEqualConverter"), converterParameter: 0));

        var connectionStatusLabel = new Label
        {
            Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
        };
        Grid.SetRow(connectionStatusLabel, 0);
        Grid.SetColumn(connectionStatusLabel, 0);
        connectionStatusLabel.SetBinding(Label.TextProperty, new Binding("ConnectionStatusLabel"));
        connectionStatusLabel.SetAppThemeColor(Label.TextColorProperty, FindResource<Color>("White"), FindResource<Color>("Black"));
        syncGrid.Children.Add(connectionStatusLabel);

        var unsyncedEntriesCaptionSpan = new Span();
        unsyncedEntriesCaptionSpan.SetBinding(Span.TextProperty, new Binding("UnsyncedEntriesLabel"));
        var unsyncedEntryCountSpan = new Span { FontAttributes = FontAttributes.Bold };
        unsyncedEntryCountSpan.SetBinding(Span.TextProperty, new Binding("UnsyncedEntryCount"));
        var unsyncedEntriesLabel = new Label
        {
            Style = FindResource<Style>("ListItemInfoLabelStyle"),
            FormattedText = new FormattedString
            {
                Spans = { unsyncedEntriesCaptionSpan, new Span { Text = ": " }, unsyncedEntryCountSpan },
            },
        };
        Grid.SetRow(unsyncedEntriesLabel, 1);
        Grid.SetColumn(unsyncedEntriesLabel, 0);
        unsyncedEntriesLabel.SetAppThemeColor(Label.TextColorProperty, FindResource<Color>("White"), FindResource<Color>("Black"));
        syncGrid.Children.Add(unsyncedEntriesLabel);

        var retryIcon = new FontImageSource
        {
            FontFamily = "FontAwesomeSolid",
            Size = 15,
            Glyph = FontAwesomeIcons.RETRY,
        };
        retryIcon.SetAppThemeColor(FontImageSource.ColorProperty, FindResource<Color>("White"), FindResource<Color>("Black"));
        var retryButton = new Button
        {
            TextTransform = TextTransform.Uppercase,
            FontSize = 13,
            BackgroundColor = Colors.Transparent,
            BorderColor = Colors.Transparent,
            ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Top, 2),
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            ImageSource = retryIcon,
        };
        Grid.SetRow(retryButton, 0);
        Grid.SetColumn(retryButton, 1);
        Grid.SetRowSpan(retryButton, 2);
        retryButton.SetBinding(Button.TextProperty, new Binding("RetryLabel"));
        retryButton.SetBinding(Button.CommandProperty, new Binding("RetrySyncCommand"));
        retryButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSyncing", converter: FindResource<IValueConverter>("InvertedBoolConverter")));
        syncGrid.Children.Add(retryButton);

        var syncIndicator = new ActivityIndicator
        {
            WidthRequest = 20,
            HeightRequest = 20,
        };
        Grid.SetRow(syncIndicator, 0);
        Grid.SetColumn(syncIndicator, 1);
        Grid.SetRowSpan(syncIndicator, 2);
        syncIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsSyncing"));
        syncIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSyncing"));
        syncIndicator.SetAppThemeColor(ActivityIndicator.ColorProperty, FindResource<Color>("White"), FindResource<Color>("Black"));
        syncGrid.Children.Add(syncIndicator);

        contentGrid.Children.Add(syncGrid);

        // Scanned items
        var scannedItemsList = new AlternatingColorListView
        {
            ItemTemplate = FindResource<DataTemplate>("InventoryListItemTemplate"),
        };
        Grid.SetRow(scannedItemsList, 5);
        scannedItemsList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("ScannedItems"));
        contentGrid.Children.Add(scannedItemsList);

        var emptyListLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("ListItemLargeLabelStyle"),
        };
        Grid.SetRow(emptyListLabel, 5);
        emptyListLabel.SetBinding(Label.TextProperty, new Binding("ScanOrAddItemLabel"));
        emptyListLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ScannedItems.Count", converter: FindResource<IValueConverter>("IsEqualConverter"), converterParameter: 0));
        contentGrid.Children.Add(emptyListLabel);

        var footerLine = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill,
        };
        footerLine.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
        Grid.SetRow(footerLine, 6);
        contentGrid.Children.Add(footerLine);

        var footerBackground = new BoxView
        {
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill,
        };
        footerBackground.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray3"), FindResource<Color>("BlueGray"));
        Grid.SetRow(footerBackground, 7);
        contentGrid.Children.Add(footerBackground);

        var addNewButton = new GlyphButton
        {
            Margin = new Thickness(10, 10),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Fill,
        };
        Grid.SetRow(addNewButton, 7);
        addNewButton.SetValue(GlyphButton.GlyphProperty, FontAwesomeIcons.PLUS);
        addNewButton.SetBinding(GlyphButton.TextProperty, new Binding("AddNewLabel"));
        addNewButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Default);
        addNewButton.SetBinding(GlyphButton.CommandProperty, new Binding("AddNewCommand"));
        contentGrid.Children.Add(addNewButton);

        Content = contentGrid;
    }

    /// <summary>
    /// Also resolves InventoryListItemTemplate, which the page puts into its own Resources earlier
    /// in InitializeComponent.
    /// </summary>
    private T FindResource<T>(string key)
    {
        // Page resources win over application resources with the same key; a missing key throws,
        // and a wrong type fails the cast.
        if (Resources.TryGetValue(key, out var value))
        {
            return (T)value;
        }
        return (T)Application.Current!.Resources[key];
    }
}
