using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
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
        itemTemplateLoader._scope0 = nameScope;
        itemTemplateLoader._scope1 = nameScope;
        itemTemplateLoader._scope2 = nameScope;
        itemTemplateLoader._scope3 = nameScope;
        itemTemplateLoader._scope4 = nameScope;
        itemTemplateLoader._scope5 = nameScope;
        itemTemplateLoader._scope6 = nameScope;
        itemTemplateLoader._scope7 = nameScope;
        itemTemplateLoader._scope8 = nameScope;
        itemTemplateLoader._scope9 = nameScope;
        itemTemplateLoader._scope10 = nameScope;
        itemTemplateLoader._scope11 = nameScope;
        itemTemplateLoader._scope12 = nameScope;
        itemTemplateLoader._scope13 = nameScope;
        itemTemplateLoader._scope14 = nameScope;
        itemTemplateLoader._scope15 = nameScope;
        itemTemplateLoader._scope16 = nameScope;
        itemTemplateLoader._scope17 = nameScope;
        itemTemplateLoader._scope18 = nameScope;
        itemTemplateLoader._scope19 = nameScope;
        itemTemplateLoader._scope20 = nameScope;
        itemTemplateLoader._scope21 = nameScope;
        itemTemplateLoader._scope22 = nameScope;
        itemTemplateLoader._scope23 = nameScope;
        itemTemplateLoader._scope24 = nameScope;
        itemTemplateLoader._scope25 = nameScope;
        itemTemplateLoader._scope26 = nameScope;
        itemTemplateLoader._scope27 = nameScope;
        itemTemplateLoader._scope28 = nameScope;
        itemTemplateLoader._scope29 = nameScope;
        itemTemplateLoader._scope30 = nameScope;
        itemTemplateLoader._scope31 = nameScope;
        itemTemplateLoader._scope32 = nameScope;
        itemTemplateLoader._scope33 = nameScope;
        itemTemplateLoader._scope34 = nameScope;
        itemTemplateLoader._scope35 = nameScope;
        itemTemplateLoader._scope36 = nameScope;
        itemTemplateLoader._scope37 = nameScope;
        itemTemplateLoader._scope38 = nameScope;
        itemTemplateLoader._scope39 = nameScope;
        itemTemplateLoader._scope40 = nameScope;
        itemTemplateLoader._scope41 = nameScope;
        itemTemplateLoader._scope42 = nameScope;
        itemTemplateLoader._scope43 = nameScope;
        itemTemplateLoader._scope44 = nameScope;
        itemTemplateLoader._scope45 = nameScope;
        itemTemplateLoader._scope46 = nameScope;
        itemTemplateLoader._scope47 = nameScope;
        itemTemplateLoader._scope48 = nameScope;
        itemTemplateLoader._scope49 = nameScope;
        itemTemplateLoader._scope50 = nameScope;
        itemTemplateLoader._scope51 = nameScope;
        itemTemplateLoader._scope52 = nameScope;
        itemTemplateLoader._scope53 = nameScope;
        itemTemplateLoader._scope54 = nameScope;
        itemTemplateLoader._scope55 = nameScope;
        itemTemplateLoader._scope56 = nameScope;
        itemTemplateLoader._scope57 = nameScope;
        itemTemplateLoader._scope58 = nameScope;
        itemTemplateLoader._scope59 = nameScope;
        itemTemplateLoader._scope60 = nameScope;
        itemTemplateLoader._scope61 = nameScope;
        itemTemplateLoader._scope62 = nameScope;
        itemTemplateLoader._scope63 = nameScope;
        itemTemplateLoader._scope64 = nameScope;
        itemTemplateLoader._scope65 = nameScope;
        itemTemplateLoader._scope66 = nameScope;
        itemTemplateLoader._scope67 = nameScope;
        itemTemplateLoader._scope68 = nameScope;
        itemTemplateLoader._scope69 = nameScope;
        itemTemplateLoader._scope70 = nameScope;
        itemTemplateLoader._scope71 = nameScope;
        itemTemplateLoader._scope72 = nameScope;
        itemTemplateLoader._scope73 = nameScope;
        itemTemplateLoader._scope74 = nameScope;
        itemTemplateLoader._scope75 = nameScope;
        itemTemplateLoader._scope76 = nameScope;
        itemTemplateLoader._scope77 = nameScope;
        itemTemplateLoader._scope78 = nameScope;
        itemTemplateLoader._scope79 = nameScope;
        itemTemplateLoader._scope80 = nameScope;
        itemTemplateLoader._scope81 = nameScope;
        itemTemplateLoader._scope82 = nameScope;
        itemTemplateLoader._scope83 = nameScope;
        itemTemplateLoader._scope84 = nameScope;
        itemTemplateLoader._scope85 = nameScope;
        itemTemplateLoader._scope86 = nameScope;
        itemTemplateLoader._scope87 = nameScope;
        itemTemplateLoader._scope88 = nameScope;
        itemTemplateLoader._scope89 = nameScope;
        itemTemplateLoader._scope90 = nameScope;
        itemTemplateLoader._scope91 = nameScope;
        itemTemplateLoader._scope92 = nameScope;
        itemTemplateLoader._scope93 = nameScope;
        itemTemplateLoader._scope94 = nameScope;
        itemTemplateLoader._scope95 = nameScope;
        itemTemplateLoader._scope96 = nameScope;
        itemTemplateLoader._scope97 = nameScope;
        itemTemplateLoader._scope98 = nameScope;
        itemTemplateLoader._scope99 = nameScope;
        itemTemplateLoader._scope100 = nameScope;
        itemTemplateLoader._scope101 = nameScope;
        itemTemplateLoader._scope102 = nameScope;
        itemTemplateLoader._scope103 = nameScope;
        itemTemplateLoader._scope104 = nameScope;
        itemTemplateLoader._scope105 = nameScope;
        itemTemplateLoader._scope106 = nameScope;
        itemTemplateLoader._scope107 = nameScope;
        itemTemplateLoader._scope108 = nameScope;
        itemTemplateLoader._scope109 = nameScope;
        itemTemplateLoader._scope110 = nameScope;
        itemTemplateLoader._scope111 = nameScope;
        itemTemplateLoader._scope112 = nameScope;
        itemTemplateLoader._scope113 = nameScope;
        itemTemplateLoader._scope114 = nameScope;
        itemTemplateLoader._scope115 = nameScope;
        itemTemplateLoader._scope116 = nameScope;
        itemTemplateLoader._scope117 = nameScope;
        itemTemplateLoader._scope118 = nameScope;
        itemTemplateLoader._scope119 = nameScope;
        itemTemplateLoader._scope120 = nameScope;
        itemTemplateLoader._scope121 = nameScope;
        itemTemplateLoader._scope122 = nameScope;
        itemTemplateLoader._scope123 = nameScope;
        itemTemplateLoader._scope124 = nameScope;
        itemTemplateLoader._scope125 = nameScope;
        itemTemplateLoader._scope126 = nameScope;
        itemTemplateLoader._scope127 = nameScope;
        itemTemplateLoader._scope128 = nameScope;
        itemTemplateLoader._scope129 = nameScope;
        itemTemplateLoader._scope130 = nameScope;
        itemTemplateLoader._scope131 = nameScope;
        itemTemplateLoader._scope132 = nameScope;
        itemTemplateLoader._scope133 = nameScope;
        itemTemplateLoader._scope134 = nameScope;
        itemTemplateLoader._scope135 = nameScope;
        itemTemplateLoader._scope136 = nameScope;
        itemTemplateLoader._scope137 = nameScope;
        itemTemplateLoader._scope138 = nameScope;
        itemTemplateLoader._scope139 = nameScope;
        itemTemplateLoader._scope140 = nameScope;
        itemTemplateLoader._scope141 = nameScope;
        itemTemplateLoader._scope142 = nameScope;
        itemTemplateLoader._scope143 = nameScope;
        itemTemplateLoader._scope144 = nameScope;
        itemTemplateLoader._scope145 = nameScope;
        itemTemplateLoader._scope146 = nameScope;
        itemTemplateLoader._scope147 = nameScope;
        itemTemplateLoader._scope148 = nameScope;
        itemTemplateLoader._scope149 = nameScope;
        itemTemplateLoader._scope150 = nameScope;
        itemTemplateLoader._scope151 = nameScope;
        itemTemplateLoader._scope152 = nameScope;
        itemTemplateLoader._scope153 = nameScope;
        itemTemplateLoader._scope154 = nameScope;
        itemTemplateLoader._scope155 = nameScope;
        itemTemplateLoader._scope156 = nameScope;
        itemTemplateLoader._scope157 = nameScope;
        itemTemplateLoader._scope158 = nameScope;
        itemTemplateLoader._scope159 = nameScope;
        itemTemplateLoader._scope160 = nameScope;
        itemTemplateLoader._scope161 = nameScope;
        itemTemplateLoader._scope162 = nameScope;
        itemTemplateLoader._scope163 = nameScope;
        itemTemplateLoader._scope164 = nameScope;
        itemTemplateLoader._scope165 = nameScope;
        itemTemplateLoader._scope166 = nameScope;
        itemTemplateLoader._scope167 = nameScope;
        itemTemplateLoader._scope168 = nameScope;
        itemTemplateLoader._scope169 = nameScope;
        itemTemplateLoader._scope170 = nameScope;
        itemTemplateLoader._scope171 = nameScope;
        itemTemplateLoader._scope172 = nameScope;
        itemTemplateLoader._scope173 = nameScope;
        itemTemplateLoader._scope174 = nameScope;
        itemTemplateLoader._scope175 = nameScope;
        itemTemplateLoader._scope176 = nameScope;
        itemTemplateLoader._scope177 = nameScope;
        itemTemplateLoader._scope178 = nameScope;
        itemTemplateLoader._scope179 = nameScope;
        itemTemplateLoader._scope180 = nameScope;
        itemTemplateLoader._scope181 = nameScope;
        itemTemplateLoader._scope182 = nameScope;
        itemTemplateLoader._scope183 = nameScope;
        itemTemplateLoader._scope184 = nameScope;
        itemTemplateLoader._scope185 = nameScope;
        itemTemplateLoader._scope186 = nameScope;
        itemTemplateLoader._scope187 = nameScope;
        itemTemplateLoader._scope188 = nameScope;
        itemTemplateLoader._scope189 = nameScope;
        itemTemplateLoader._scope190 = nameScope;
        itemTemplateLoader._scope191 = nameScope;
        itemTemplateLoader._scope192 = nameScope;
        itemTemplateLoader._scope193 = nameScope;
        itemTemplateLoader._scope194 = nameScope;
        itemTemplateLoader._scope195 = nameScope;
        itemTemplateLoader._scope196 = nameScope;
        itemTemplateLoader._scope197 = nameScope;
        itemTemplateLoader._scope198 = nameScope;
        itemTemplateLoader._scope199 = nameScope;
        itemTemplateLoader._scope200 = nameScope;
        itemTemplateLoader._scope201 = nameScope;
        itemTemplateLoader._scope202 = nameScope;
        itemTemplateLoader._scope203 = nameScope;
        itemTemplateLoader._scope204 = nameScope;
        itemTemplateLoader._scope205 = nameScope;
        itemTemplateLoader._scope206 = nameScope;
        itemTemplateLoader._scope207 = nameScope;
        itemTemplateLoader._scope208 = nameScope;
        itemTemplateLoader._scope209 = nameScope;
        itemTemplateLoader._scope210 = nameScope;
        itemTemplateLoader._scope211 = nameScope;
        itemTemplateLoader._scope212 = nameScope;
        itemTemplateLoader._scope213 = nameScope;
        itemTemplateLoader._scope214 = nameScope;
        itemTemplateLoader._scope215 = nameScope;
        itemTemplateLoader._scope216 = nameScope;
        itemTemplateLoader._scope217 = nameScope;
        itemTemplateLoader._scope218 = nameScope;
        itemTemplateLoader._scope219 = nameScope;
        itemTemplateLoader._scope220 = nameScope;
        itemTemplateLoader._scope221 = nameScope;
        itemTemplateLoader._scope222 = nameScope;
        itemTemplateLoader._scope223 = nameScope;
        itemTemplateLoader._scope224 = nameScope;
        itemTemplateLoader._scope225 = nameScope;
        itemTemplateLoader._scope226 = nameScope;
        itemTemplateLoader._scope227 = nameScope;
        itemTemplateLoader._scope228 = nameScope;
        itemTemplateLoader._scope229 = nameScope;
        itemTemplateLoader._scope230 = nameScope;
        itemTemplateLoader._scope231 = nameScope;
        itemTemplateLoader._scope232 = nameScope;
        itemTemplateLoader._scope233 = nameScope;
        itemTemplateLoader._scope234 = nameScope;
        itemTemplateLoader._scope235 = nameScope;
        itemTemplateLoader._scope236 = nameScope;
        itemTemplateLoader._scope237 = nameScope;
        itemTemplateLoader._scope238 = nameScope;
        itemTemplateLoader._scope239 = nameScope;
        itemTemplateLoader._scope240 = nameScope;
        itemTemplateLoader._scope241 = nameScope;
        itemTemplateLoader._scope242 = nameScope;
        itemTemplateLoader._scope243 = nameScope;
        itemTemplateLoader._scope244 = nameScope;
        itemTemplateLoader._scope245 = nameScope;
        itemTemplateLoader._scope246 = nameScope;
        itemTemplateLoader._scope247 = nameScope;
        itemTemplateLoader._scope248 = nameScope;
        itemTemplateLoader._scope249 = nameScope;
        itemTemplateLoader._scope250 = nameScope;
        itemTemplateLoader._scope251 = nameScope;
        itemTemplateLoader._scope252 = nameScope;
        itemTemplateLoader._scope253 = nameScope;
        itemTemplateLoader._scope254 = nameScope;
        itemTemplateLoader._scope255 = nameScope;
        itemTemplateLoader._scope256 = nameScope;
        itemTemplateLoader._scope257 = nameScope;
        itemTemplateLoader._scope258 = nameScope;
        itemTemplateLoader._scope259 = nameScope;
        itemTemplateLoader._scope260 = nameScope;
        itemTemplateLoader._scope261 = nameScope;
        itemTemplateLoader._scope262 = nameScope;
        itemTemplateLoader._scope263 = nameScope;
        itemTemplateLoader._scope264 = nameScope;
        itemTemplateLoader._scope265 = nameScope;
        itemTemplateLoader._scope266 = nameScope;
        itemTemplateLoader._scope267 = nameScope;
        itemTemplateLoader._scope268 = nameScope;
        itemTemplateLoader._scope269 = nameScope;
        itemTemplateLoader._scope270 = nameScope;
        itemTemplateLoader._scope271 = nameScope;
        itemTemplateLoader._scope272 = nameScope;
        itemTemplateLoader._scope273 = nameScope;
        itemTemplateLoader._scope274 = nameScope;
        itemTemplateLoader._scope275 = nameScope;
        itemTemplateLoader._scope276 = nameScope;
        itemTemplateLoader._scope277 = nameScope;
        itemTemplateLoader._scope278 = nameScope;
        itemTemplateLoader._scope279 = nameScope;
        itemTemplateLoader._scope280 = nameScope;
        itemTemplateLoader._scope281 = nameScope;
        itemTemplateLoader._scope282 = nameScope;
        itemTemplateLoader._scope283 = nameScope;
        itemTemplateLoader._scope284 = nameScope;
        itemTemplateLoader._scope285 = nameScope;
        itemTemplateLoader._scope286 = nameScope;
        itemTemplateLoader._scope287 = nameScope;
        itemTemplateLoader._scope288 = nameScope;
        itemTemplateLoader._scope289 = nameScope;
        itemTemplateLoader._scope290 = nameScope;
        itemTemplateLoader._scope291 = nameScope;
        itemTemplateLoader._scope292 = nameScope;
        itemTemplateLoader._scope293 = nameScope;
        itemTemplateLoader._scope294 = nameScope;
        itemTemplateLoader.parentValues = new object[] { itemTemplate, resources, this };
        itemTemplateLoader.root = this;
        itemTemplate.LoadTemplate = itemTemplateLoader.LoadDataTemplate;
        resources.Add("InventoryListItemTemplate", itemTemplate);

        SetBinding(ShowActionButtonProperty, new Binding("ShowActionMenu"));
        SetBinding(ActionButtonCommandProperty, new Binding("ShowOptionsCommand"));
        SetValue(ActionButtonGlyphProperty, "\uF141");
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
            Glyph = "\uF2F9",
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
        addNewButton.SetValue(GlyphButton.GlyphProperty, "\uF067");
        addNewButton.SetBinding(GlyphButton.TextProperty, new Binding("AddNewLabel"));
        addNewButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Default);
        addNewButton.SetBinding(GlyphButton.CommandProperty, new Binding("AddNewCommand"));
        contentGrid.Children.Add(addNewButton);

        Content = contentGrid;
    }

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
