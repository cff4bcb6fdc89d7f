/*
 * Builds the receiving document page in code. InitializeComponent registers the page name scope
 * and the row template resource, then fills a five-row grid: the receiving-site title, a yellow
 * rule, two header grids in the same row of which the document type shows one, a filter bar shown
 * while ShowFilter holds, and a grouped casing list bound to FilteredCasings. Header parts come
 * from small factory helpers. The row template is rebuilt for each cell by
 * CreateReceivingBarcodeListItemTemplate, which resolves styles and converters through two
 * lookups: the untyped one returns null on a miss and the generic one returns default.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using Retread.Mobile.Resources.Fonts;
using CommunityToolkit.Mvvm.Messaging;

namespace Retread.Mobile.Views.Receiving;

[XamlFilePath("Views/Receiving/ReceivingDocumentView.xaml")]
public partial class ReceivingDocumentView : BaseContentPage
{
	/// <summary>
	/// Set to the page itself in InitializeComponent; the null! only covers the time before that
	/// call.
	/// </summary>
	private ReceivingDocumentView view = null!;

	/// <summary>
	/// The ScannedBarcodeListItem template must be added to Resources before the list view reads it
	/// through GetStaticResource.
	/// </summary>
	private void InitializeComponent()
	{
		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("view", this);
		StyleId ??= "view";
		view = this;

		SetValue(ShowBottomBorderProperty, false);
		Resources.Add("ScannedBarcodeListItem", new DataTemplate(LoadScannedBarcodeListItem));

		var content = new Grid
		{
			Style = (Style)GetStaticResource("ContentStyle"),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star))
		};

		// Receiving site title
		var titleLabel = new Label
		{
			Style = (Style)GetStaticResource("NavigationBarSubtitleStyle"),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center
		};
		Grid.SetRow(titleLabel, 0);
		var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
		siteIconSpan.SetBinding(Span.TextProperty, new Binding("ReceivingSite", converter: (IValueConverter)GetStaticResource("RetreadShopToIconConverter")));
		var siteNameSpan = new Span();
		siteNameSpan.SetBinding(Span.TextProperty, "ReceivingSite.UniqueName");
		titleLabel.FormattedText = new FormattedString { Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan } };
		content.Children.Add(titleLabel);

		var separator = new BoxView
		{
			HeightRequest = 3,
			HorizontalOptions = LayoutOptions.Fill,
			BackgroundColor = (Color)GetStaticResource("Yellow"),
			Margin = new Thickness(0)
		};
		Grid.SetRow(separator, 1);
		content.Children.Add(separator);

		// Header for account documents
		var accountHeader = CreateHeaderGrid("IsEqualConverter");

		var accountTypeLabelHeader = CreateLabel("ListItemInfoLabelStyle", 0, 0);
		accountTypeLabelHeader.HorizontalOptions = LayoutOptions.Start;
		accountTypeLabelHeader.SetBinding(Label.TextProperty, "DocumentTypeLabel");
		accountHeader.Children.Add(accountTypeLabelHeader);

		var accountNumberLabel = CreateLabel("ListItemTitleLabelStyle", 1, 0);
		accountNumberLabel.Margin = new Thickness(0, 0, 0, 6);
		accountNumberLabel.HorizontalOptions = LayoutOptions.Start;
		accountNumberLabel.LineBreakMode = LineBreakMode.TailTruncation;
		accountNumberLabel.SetBinding(Label.TextProperty, "Document.DocumentNumber");
		accountHeader.Children.Add(accountNumberLabel);

		var accountNameLabel = CreateLabel("ListItemInfoLabelStyle", 2, 0);
		accountNameLabel.Margin = new Thickness(0, 0, 0, 3);
		accountNameLabel.HorizontalOptions = LayoutOptions.Start;
		accountNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
		accountNameLabel.SetBinding(Label.TextProperty, "Document.AccountName");
		accountHeader.Children.Add(accountNameLabel);

		var accountLocationLabel = CreateLabel("ListItemStrongLabelStyle", 3, 0);
		Grid.SetColumnSpan(accountLocationLabel, 2);
		accountLocationLabel.Margin = new Thickness(0, 0, 0, 8);
		accountLocationLabel.LineBreakMode = LineBreakMode.WordWrap;
		accountLocationLabel.SetBinding(Label.TextProperty, "Document.AccountLocation");
		accountHeader.Children.Add(accountLocationLabel);

		var accountDateLabel = CreateLabel("ListItemInfoLabelStyle", 4, 0);
		accountDateLabel.HorizontalOptions = LayoutOptions.Start;
		accountDateLabel.SetBinding(Label.TextProperty, new Binding("Document.DocumentDate", stringFormat: "{0:d}"));
		accountHeader.Children.Add(accountDateLabel);

		var accountTypeLabel = CreateLabel("ListItemInfoLabelStyle", 4, 1);
		accountTypeLabel.HorizontalOptions = LayoutOptions.End;
		accountTypeLabel.SetBinding(Label.TextProperty, "Document.AccountType");
		accountHeader.Children.Add(accountTypeLabel);

		accountHeader.Children.Add(CreateCasingCountLabel());
		content.Children.Add(accountHeader);

		// Header for shop-to-shop documents
		var shopHeader = CreateHeaderGrid("IsNotEqualConverter");

		var shopTypeLabelHeader = CreateLabel("ListItemInfoLabelStyle", 0, 0);
		shopTypeLabelHeader.HorizontalOptions = LayoutOptions.Start;
		shopTypeLabelHeader.Margin = new Thickness(0);
		shopTypeLabelHeader.SetBinding(Label.TextProperty, "DocumentTypeLabel");
		shopHeader.Children.Add(shopTypeLabelHeader);

		var shopNumberLabel = CreateLabel("ListItemTitleLabelStyle", 1, 0);
		shopNumberLabel.HorizontalOptions = LayoutOptions.Start;
		shopNumberLabel.Margin = new Thickness(0, 0, 0, 6);
		shopNumberLabel.SetBinding(Label.TextProperty, "Document.DocumentNumber");
		shopHeader.Children.Add(shopNumberLabel);

		var fromLabel = CreateLabel("ListItemInfoLabelStyle", 2, 0);
		fromLabel.HorizontalOptions = LayoutOptions.Start;
		fromLabel.Margin = new Thickness(0, 0, 0, 3);
		fromLabel.LineBreakMode = LineBreakMode.WordWrap;
		var fromCaptionSpan = new Span();
		fromCaptionSpan.SetBinding(Span.TextProperty, "FromLabel");
		var originShopSpan = new Span();
		originShopSpan.SetBinding(Span.TextProperty, "Document.OriginShopName");
		fromLabel.FormattedText = new FormattedString { Spans = { fromCaptionSpan, new Span { Text = ": " }, originShopSpan } };
		shopHeader.Children.Add(fromLabel);

		var toLabel = CreateLabel("ListItemStrongLabelStyle", 3, 0);
		Grid.SetColumnSpan(toLabel, 2);
		toLabel.Margin = new Thickness(0, 0, 0, 8);
		toLabel.LineBreakMode = LineBreakMode.WordWrap;
		var toCaptionSpan = new Span { FontAttributes = FontAttributes.Bold };
		toCaptionSpan.SetBinding(Span.TextProperty, "ToLabel");
		var destinationShopSpan = new Span { FontAttributes = FontAttributes.Bold };
		destinationShopSpan.SetBinding(Span.TextProperty, "Document.DestinationShopName");
		toLabel.FormattedText = new FormattedString { Spans = { toCaptionSpan, new Span { Text = ": ", FontAttributes = FontAttributes.Bold }, destinationShopSpan } };
		shopHeader.Children.Add(toLabel);

		var shopDateLabel = CreateLabel("ListItemInfoLabelStyle", 4, 0);
		shopDateLabel.HorizontalOptions = LayoutOptions.Start;
		shopDateLabel.SetBinding(Label.TextProperty, new Binding("Document.DocumentDate", stringFormat: "{0:d}"));
		shopHeader.Children.Add(shopDateLabel);

		shopHeader.Children.Add(CreateCasingCountLabel());
		content.Children.Add(shopHeader);

		// Filter bar
		var filterBar = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto)),
			Style = (Style)GetStaticResource("SecondaryHeaderGridStyle"),
			HeightRequest = 50,
			Padding = new Thickness(20, 0)
		};
		Grid.SetRow(filterBar, 3);
		filterBar.SetBinding(IsVisibleProperty, "ShowFilter");

		var filterCaptionLabel = new Label
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)GetStaticResource("SecondaryHeaderLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		Grid.SetColumn(filterCaptionLabel, 0);
		filterCaptionLabel.SetBinding(Label.TextProperty, "FilterLabel");
		filterBar.Children.Add(filterCaptionLabel);

		var filterOptionLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)GetStaticResource("SecondaryHeaderLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
			Margin = new Thickness(0, 0, 12, 0)
		};
		Grid.SetColumn(filterOptionLabel, 1);
		filterOptionLabel.SetBinding(Label.TextProperty, "SelectedFilterOption");
		filterBar.Children.Add(filterOptionLabel);

		var filterButton = new Button
		{
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
			Padding = new Thickness(3),
			Style = (Style)GetStaticResource("SecondaryHeaderIconButtonStyle"),
			Text = FontAwesomeIcons.SLIDERS
		};
		Grid.SetColumn(filterButton, 2);
		filterButton.SetBinding(Button.CommandProperty, "SetFilterOptionCommand");
		filterBar.Children.Add(filterButton);

		content.Children.Add(filterBar);

		// Scanned casings
		var casingList = new AlternatingColorListView
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			ItemTemplate = (DataTemplate)GetStaticResource("ScannedBarcodeListItem"),
			HasUnevenRows = true,
			IsGroupingEnabled = true,
			GroupHeaderTemplate = new DataTemplate(LoadCasingGroupHeader)
		};
		Grid.SetRow(casingList, 4);
		casingList.SetBinding(ListView.ItemsSourceProperty, "FilteredCasings");
		content.Children.Add(casingList);

		Content = content;
	}

	/// <summary>
	/// Builds the shared frame for both document headers: a star column for text, an auto column
	/// for the casing count, and five auto rows that the callers fill by index.
	/// </summary>
	private Grid CreateHeaderGrid(string visibilityConverterKey)
	{
		var grid = new Grid
		{
			Padding = new Thickness(20, 12, 14, 12),
			RowSpacing = 0,
			Style = (Style)GetStaticResource("HeaderGridStyle"),
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto)),
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto))
		};
		Grid.SetRow(grid, 2);
		// Both header grids sit in row 2. The account header passes IsEqualConverter and the shop
		// header IsNotEqualConverter, so comparing against WorkOrder shows one or the other.
		grid.SetBinding(IsVisibleProperty, new Binding(
			"Document.DocumentType",
			converter: (IValueConverter)GetStaticResource(visibilityConverterKey),
			converterParameter: ReceivingDocumentType.WorkOrder));
		return grid;
	}

	/// <summary>
	/// Creates a styled label already placed in the given grid cell; callers add alignment, margins
	/// and bindings before adding it to a header. For example, row 4 and column 1 put the account
	/// type at the right end of the date line.
	/// </summary>
	private Label CreateLabel(string styleKey, int row, int column)
	{
		var label = new Label { Style = (Style)GetStaticResource(styleKey) };
		Grid.SetRow(label, row);
		Grid.SetColumn(label, column);
		return label;
	}

	/// <summary>
	/// Called once per header, so the account and shop headers each get their own instance rather
	/// than sharing one view.
	/// </summary>
	private static CasingCountLabel CreateCasingCountLabel()
	{
		var label = new CasingCountLabel
		{
			Margin = new Thickness(0),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Start
		};
		Grid.SetRow(label, 0);
		Grid.SetColumn(label, 1);
		// Spans two rows so the count sits beside the type and number lines in the right column.
		Grid.SetRowSpan(label, 2);
		// Count follows ReceivedCasings and TotalCount follows TotalCasings on the binding context
		// the header inherits from the page.
		label.SetBinding(CasingCountLabel.CountProperty, "ReceivedCasings");
		label.SetBinding(CasingCountLabel.TotalCountProperty, "TotalCasings");
		return label;
	}

	/// <summary>
	/// Page resources win over application resources. A key found in neither returns null, and
	/// casting that to a value type such as Color throws.
	/// </summary>
	private object GetStaticResource(string key)
	{
		// Page resources hold the templates added in InitializeComponent, such as
		// ScannedBarcodeListItem, so those keys resolve here first.
		if (Resources.TryGetValue(key, out var value))
			return value;

		// The null-forgiving Application.Current assumes a running application; without one this
		// line throws instead of returning null.
		Application.Current!.Resources.TryGetValue(key, out value);
		return value;
	}

	/// <summary>
	/// Factory for the ScannedBarcodeListItem resource: every cell the list creates builds a fresh
	/// inner template and takes its content, an AlternatingColorViewCell, so no row shares views
	/// with another.
	/// </summary>
	private object LoadScannedBarcodeListItem() => CreateReceivingBarcodeListItemTemplate().CreateContent();

	/// <summary>
	/// Group header factory: each header creation constructs a new CasingGroupHeaderLoader over
	/// this page and returns what its LoadDataTemplate produces.
	/// </summary>
	private object LoadCasingGroupHeader() => new CasingGroupHeaderLoader(this).LoadDataTemplate();

    /// <summary>
    /// The resource lookups run inside the lambda, so styles, colors and converters are resolved
    /// each time a cell is created, not when the template is built.
    /// </summary>
    private DataTemplate CreateReceivingBarcodeListItemTemplate()
    {
        return new DataTemplate(() =>
        {
            // Four rows: barcode beside item code, tire description, retread pattern width, then
            // DOT age beside times retreaded; the two star columns are equal.
            var grid = new Grid
            {
                Margin = new Thickness(20, 12),
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                },
            };
            // A row is visible only when it is not processing and is valid. Both bindings must be
            // true for AllAreTrueConverter.
            grid.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
            {
                Converter = GetStaticResource<IMultiValueConverter>("AllAreTrueConverter"),
                Bindings =
                {
                    new Binding("IsProcessing", converter: GetStaticResource<IValueConverter>("InvertedBoolConverter")),
                    new Binding("IsValid"),
                },
            });

            // Barcode with a check mark, shown once the item has been scanned
            var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
            barcodeSpan.SetBinding(Span.TextProperty, "Barcode");

            var scannedBarcodeLabel = new Label
            {
                Style = GetStaticResource<Style>("ListItemTitleLabelStyle"),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            // This is a FontAwesome glyph code. It needs the FontAwesomeSolid font
                            // to render as an icon.
                            Text = FontAwesomeIcons.CHECK_CIRCLE,
                            TextColor = GetStaticResource<Color>("Green"),
                            FontFamily = "FontAwesomeSolid",
                        },
                        new Span { Text = "  " },
                        barcodeSpan,
                    },
                },
            };
            scannedBarcodeLabel.SetBinding(VisualElement.IsVisibleProperty, "IsScanned");
            // Both barcode labels sit in cell 0,0. IsScanned and its inverse make sure exactly one
            // of them is shown.
            grid.Add(scannedBarcodeLabel, 0, 0);

            // Unscanned counterpart of the label above, with the same title style but without the
            // check-mark span.
            var barcodeLabel = new Label
            {
                Style = GetStaticResource<Style>("ListItemTitleLabelStyle"),
            };
            barcodeLabel.SetBinding(Label.TextProperty, "Barcode");
            barcodeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned", converter: GetStaticResource<IValueConverter>("InvertedBoolConverter")));
            grid.Add(barcodeLabel, 0, 0);

            // Item code and entry number
            var itemCodeLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = GetStaticResource<Style>("ListItemTitleLabelStyle"),
            };
            itemCodeLabel.SetBinding(Label.TextProperty, "Casing.ItemCode");
            // Visibility is driven by ItemCode itself through
            // IsStringNotNullOrWhiteSpaceConverter; when the label is hidden, only the entry
            // number stays in the right-hand stack.
            itemCodeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Casing.ItemCode", converter: GetStaticResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter")));

            // The 36-unit left margin keeps the entry number apart from the item code in the same
            // horizontal stack.
            var entryNumberLabel = new Label
            {
                Margin = new Thickness(36, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Style = GetStaticResource<Style>("ListItemLargeLabelStyle"),
            };
            entryNumberLabel.SetBinding(Label.TextProperty, "EntryNumber");

            var itemCodeLayout = new HorizontalStackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Children = { itemCodeLabel, entryNumberLabel },
            };
            // Column 1 of row 0, aligned to the end, so the item code and entry number sit
            // opposite the barcode.
            grid.Add(itemCodeLayout, 1, 0);

            // Tire size, brand and pattern
            var tireSizeBrandPatternLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, 6, 0, 0),
                Style = GetStaticResource<Style>("ListItemStrongLabelStyle"),
            };
            tireSizeBrandPatternLabel.SetBinding(Label.TextProperty, "TireSizeBrandPattern");
            // Spans both columns, so the long size, brand and pattern text truncates at the row's
            // full width rather than at half of it.
            Grid.SetColumnSpan(tireSizeBrandPatternLabel, 2);
            grid.Add(tireSizeBrandPatternLabel, 0, 1);

            // Retread pattern width
            var retreadPatternWidthLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, 5, 0, 8),
                Style = GetStaticResource<Style>("ListItemStrongInfoLabelStyle"),
            };
            retreadPatternWidthLabel.SetBinding(Label.TextProperty, "RetreadPatternWidth");
            // Row 2 has Auto height, so it collapses when the converter hides this label for
            // RetreadPatternWidth.
            retreadPatternWidthLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RetreadPatternWidth", converter: GetStaticResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter")));
            Grid.SetColumnSpan(retreadPatternWidthLabel, 2);
            grid.Add(retreadPatternWidthLabel, 0, 2);

            // DOT age
            var dotAgeCaptionLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = GetStaticResource<Style>("ListItemInfoLabelStyle"),
            };
            // The caption is bound to the page's view model through source: this, not to the row
            // item, so every row shares one localized caption.
            dotAgeCaptionLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.DotAgeLabel", source: this));

            var dotAgeLabel = new Label
            {
                Margin = new Thickness(20, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Style = GetStaticResource<Style>("ListItemStrongInfoLabelStyle"),
            };
            dotAgeLabel.SetBinding(Label.TextProperty, "Casing.DotAge");

            var dotAgeLayout = new HorizontalStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Children = { dotAgeCaptionLabel, dotAgeLabel },
            };
            // The visibility binding sits on the stack, so the caption and the value hide together
            // when the converter hides DotAge.
            dotAgeLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Casing.DotAge", converter: GetStaticResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter")));
            grid.Add(dotAgeLayout, 0, 3);

            // Times retreaded
            var timesRetreadedCaptionLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = GetStaticResource<Style>("ListItemInfoLabelStyle"),
            };
            // Uses the same page-level source as the DOT age caption: one localized caption from
            // the page's BindingContext for every row.
            timesRetreadedCaptionLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.TimesRetreadedLabel", source: this));

            var lifeLabel = new Label
            {
                Margin = new Thickness(20, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Style = GetStaticResource<Style>("ListItemStrongInfoLabelStyle"),
            };
            lifeLabel.SetBinding(Label.TextProperty, "Casing.Life");

            var lifeLayout = new HorizontalStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Children = { timesRetreadedCaptionLabel, lifeLabel },
            };
            // Life uses IsNotNullConverter rather than the string converter, so a Life of zero
            // still shows the row.
            lifeLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Casing.Life", converter: GetStaticResource<IValueConverter>("IsNotNullConverter")));
            // Row 3, column 1: times retreaded sits opposite DOT age, aligned to the end.
            grid.Add(lifeLayout, 1, 3);

            // Separator line
            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill,
            };
            Grid.SetRow(separator, 1);
            // SetAppThemeColor uses Gray2 under the light theme and LightBlue under the dark
            // theme, and it switches when the theme changes.
            separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetStaticResource<Color>("Gray2"), GetStaticResource<Color>("LightBlue"));

            // Stacks the row grid above the one-unit separator, so the line spans the full cell
            // width under each item.
            var content = new VerticalStackLayout
            {
                Children = { grid, separator },
            };
            content.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");

            // The alternating background comes from the row's BackgroundColor binding on content,
            // not from the grid.
            return new AlternatingColorViewCell { View = content };
        });
    }

    private T? GetStaticResource<T>(string key)
    {
        // Looks the key up in the page's own resources first, then in the application resources,
        // so a page-level entry shadows an app-wide one with the same key. If the key is missing
        // everywhere, or the value is not a T, this returns default, and the setter receiving it
        // gets null.
        if (Resources.TryGetValue(key, out var value)
            || Application.Current?.Resources.TryGetValue(key, out value) == true)
        {
            return value is T resource ? resource : default;
        }

        return default;
    }
}
