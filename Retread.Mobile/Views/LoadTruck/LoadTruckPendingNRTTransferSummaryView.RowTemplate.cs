/*
 * Builds in code the row template for the barcode list on the pending NRT transfer summary page.
 * Each row is an AlternatingColorViewCell whose vertical stack holds three alternative layouts
 * (processing, invalid and valid), each shown or hidden by bindings on the item's IsProcessing and
 * IsValid, followed by a themed one-unit separator. Item fields bind to the row's own binding
 * context, while the shared ProcessingLabel and ResolveLabel texts and the options command come
 * from the page's view model. Styles, colors and converters are looked up by key, first in the
 * page's resources and then in the application's, each time a cell is created.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;
public partial class LoadTruckPendingNRTTransferSummaryView : BaseContentPage
{

	/// <summary>
	/// Loads the XAML side of this partial page; the row template is only built when
	/// CreateBarcodeItemTemplate is called.
	/// </summary>
	public LoadTruckPendingNRTTransferSummaryView()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The factory lambda runs once per realized row, so every cell gets its own new controls and
	/// bindings instead of sharing one control tree.
	/// </summary>
	private DataTemplate CreateBarcodeItemTemplate()
	{
		return new DataTemplate(() => CreateBarcodeItemCell());
	}

	/// <summary>
	/// The page dictionary wins over the application one for the same key. A key found in neither
	/// fails at the application indexer. The casts in FindStyle and FindColor throw if the key
	/// holds a value of another type.
	/// </summary>
	private object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		return Application.Current.Resources[key];
	}

	private Style FindStyle(string key) => (Style)FindResource(key);

	private Color FindColor(string key) => (Color)FindResource(key);

	/// <summary>
	/// FindAncestorBindingContext walks up the visual tree to the first ancestor whose
	/// BindingContext is a LoadTruckPendingNRTTransferSummaryViewModel. This lets a row show
	/// page-level text even though the cell's own context is the list item.
	/// </summary>
	private Binding ViewModelBinding(string path)
	{
		return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(LoadTruckPendingNRTTransferSummaryViewModel)));
	}

	private AlternatingColorViewCell CreateBarcodeItemCell()
	{
		var cell = new AlternatingColorViewCell();

		var root = new VerticalStackLayout
		{
			HorizontalOptions = LayoutOptions.Fill
		};
		// The root takes the item's BackgroundColor, so all three layouts and the separator share
		// the row's color.
		root.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");

		// Item that is still being processed
		var processingGrid = new Grid
		{
			Margin = new Thickness(10, 16, 20, 17),
			ColumnDefinitions =
			{
				new ColumnDefinition(new GridLength(20)),
				new ColumnDefinition(GridLength.Star)
			}
		};
		// Shown while the item is still being handled; it shows a spinner plus one bold line.
		processingGrid.SetBinding(VisualElement.IsVisibleProperty, "IsProcessing");

		var processingIndicator = new ActivityIndicator
		{
			Style = FindStyle("ListItemProcessingIndicatorStyle"),
			IsRunning = true
		};
		Grid.SetColumn(processingIndicator, 0);
		processingGrid.Children.Add(processingIndicator);

		var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
		barcodeSpan.SetBinding(Span.TextProperty, "Barcode");
		var separatorSpan = new Span { Text = " - ", FontAttributes = FontAttributes.Bold };
		var processingSpan = new Span { FontAttributes = FontAttributes.Bold };
		// The line reads the item barcode, " - ", then the page's ProcessingLabel, so every
		// processing row shows the same status word after its own barcode.
		processingSpan.SetBinding(Span.TextProperty, ViewModelBinding("ProcessingLabel"));

		var processingLabel = new Label
		{
			Margin = new Thickness(10, 0, 0, 0),
			VerticalOptions = LayoutOptions.Center,
			Style = FindStyle("ListItemStrongLabelStyle"),
			FormattedText = new FormattedString
			{
				Spans = { barcodeSpan, separatorSpan, processingSpan }
			}
		};
		Grid.SetColumn(processingLabel, 1);
		processingGrid.Children.Add(processingLabel);
		root.Children.Add(processingGrid);

		// Item that failed validation
		var invalidGrid = new Grid
		{
			Margin = new Thickness(10, 12, 0, 12),
			ColumnDefinitions =
			{
				new ColumnDefinition(new GridLength(21)),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(50))
			},
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)
			}
		};
		// InvertedBoolConverter turns IsValid false into true, so this grid appears only for items
		// that failed validation.
		invalidGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsValid", converter: (IValueConverter)FindResource("InvertedBoolConverter")));

		var warningIcon = new Label
		{
			Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
			WidthRequest = 24,
			VerticalOptions = LayoutOptions.Center,
			Style = FindStyle("ListItemIconLabelStyle"),
			TextColor = FindColor("Red")
		};
		Grid.SetRow(warningIcon, 0);
		Grid.SetColumn(warningIcon, 0);
		invalidGrid.Children.Add(warningIcon);

		var invalidBarcodeLabel = new Label
		{
			Style = FindStyle("ListItemTitleLabelStyle")
		};
		invalidBarcodeLabel.SetBinding(Label.TextProperty, "Barcode");
		Grid.SetRow(invalidBarcodeLabel, 0);
		Grid.SetColumn(invalidBarcodeLabel, 1);
		invalidGrid.Children.Add(invalidBarcodeLabel);

		var statusLabel = new Label
		{
			LineBreakMode = LineBreakMode.WordWrap,
			Margin = new Thickness(0, 6, 0, 0),
			Style = FindStyle("ListItemStrongInfoLabelStyle")
		};
		statusLabel.SetBinding(Label.TextProperty, "StatusMessage");
		Grid.SetRow(statusLabel, 1);
		Grid.SetColumn(statusLabel, 0);
		// Row 1 spanning columns 0 and 1 puts the status message under both the warning icon and
		// the barcode, leaving the 50-unit close column clear.
		Grid.SetColumnSpan(statusLabel, 2);
		invalidGrid.Children.Add(statusLabel);

		var resolveLabel = new Label
		{
			TextTransform = TextTransform.Uppercase,
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
			LineBreakMode = LineBreakMode.WordWrap,
			Style = FindStyle("ListItemStrongInfoLabelStyle")
		};
		resolveLabel.SetBinding(Label.TextProperty, ViewModelBinding("ResolveLabel"));
		// Red is used in the light theme and Pink in the dark theme.
		resolveLabel.SetAppThemeColor(Label.TextColorProperty, FindColor("Red"), FindColor("Pink"));
		// Only items flagged with duplicate casings show the resolve text. It spans both rows of
		// column 1 and is end-aligned, so it sits at the right of the barcode and status area.
		resolveLabel.SetBinding(VisualElement.IsVisibleProperty, "ContainsDuplicateCasings");
		Grid.SetRow(resolveLabel, 0);
		Grid.SetColumn(resolveLabel, 1);
		Grid.SetRowSpan(resolveLabel, 2);
		invalidGrid.Children.Add(resolveLabel);

		var closeIcon = new Label
		{
			Text = FontAwesomeIcons.TIMES,
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
			Style = FindStyle("LargeIconLabelStyle")
		};
		Grid.SetRow(closeIcon, 0);
		Grid.SetColumn(closeIcon, 2);
		Grid.SetRowSpan(closeIcon, 2);
		// Column 2 is a fixed 50 units wide, and spanning both rows centers the icon vertically
		// against the barcode and status lines.
		invalidGrid.Children.Add(closeIcon);
		root.Children.Add(invalidGrid);

		// Valid item
		var itemGrid = new Grid
		{
			RowSpacing = 0,
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto)
			},
			RowDefinitions =
			{
				new RowDefinition(new GridLength(10)),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(new GridLength(10))
			},
			HorizontalOptions = LayoutOptions.Fill
		};
		// Rows 0 and 5 are fixed 10-unit spacers and rows 1 to 4 hold content. The columns hold
		// the rejected indicator (0), the scanned check (1), the barcode (2, star), the item code
		// (3), the line number (4) and the options button (5).
		itemGrid.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
		// Both inputs must be true: for example, IsProcessing false inverts to true and IsValid is
		// true, so AllAreTrueConverter shows the grid. If either input fails, the grid is hidden.
		var itemVisibleBinding = new MultiBinding
		{
			Converter = (IMultiValueConverter)FindResource("AllAreTrueConverter"),
			Bindings =
			{
				new Binding("IsProcessing", converter: (IValueConverter)FindResource("InvertedBoolConverter")),
				new Binding("IsValid")
			}
		};
		itemGrid.SetBinding(VisualElement.IsVisibleProperty, itemVisibleBinding);

		var rejectedIndicator = new RejectedIndicator
		{
			Margin = new Thickness(0, 0, 10, 0),
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		// With no column set it sits in column 0, spanning content rows 1 to 4 as a full-height
		// strip beside the item.
		rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, "IsRejected");
		Grid.SetRow(rejectedIndicator, 1);
		Grid.SetRowSpan(rejectedIndicator, 4);
		itemGrid.Children.Add(rejectedIndicator);

		var scannedIcon = new Label
		{
			Text = FontAwesomeIcons.CHECK_CIRCLE,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = FindStyle("IconLabelStyle"),
			TextColor = FindColor("Green"),
			Margin = new Thickness(0, 0, 5, 0)
		};
		// The green check appears only when the item's IsScanned is true.
		scannedIcon.SetBinding(VisualElement.IsVisibleProperty, "IsScanned");
		Grid.SetRow(scannedIcon, 1);
		Grid.SetColumn(scannedIcon, 1);
		itemGrid.Children.Add(scannedIcon);

		// The barcode and the optional wheel icon share one horizontal stack in the star column,
		// so the icon follows directly after the barcode text.
		var barcodeLayout = new HorizontalStackLayout();
		Grid.SetColumn(barcodeLayout, 2);
		Grid.SetRow(barcodeLayout, 1);

		var barcodeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = FindStyle("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		barcodeLabel.SetBinding(Label.TextProperty, "Barcode");
		barcodeLayout.Children.Add(barcodeLabel);

		var mountedWheelIcon = new Label
		{
			Margin = new Thickness(8, 0, 0, 0),
			Text = FontAwesomeIcons.WHEEL,
			WidthRequest = 24,
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Start,
			Style = FindStyle("ListItemIconLabelStyle")
		};
		Grid.SetColumn(mountedWheelIcon, 2);
		// The wheel icon shows only when the item's IsMountedWheelVisible is true.
		mountedWheelIcon.SetBinding(VisualElement.IsVisibleProperty, "IsMountedWheelVisible");
		barcodeLayout.Children.Add(mountedWheelIcon);
		itemGrid.Children.Add(barcodeLayout);

		var itemCodeLabel = new Label
		{
			Margin = new Thickness(0, 0, 20, 0),
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = FindStyle("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		itemCodeLabel.SetBinding(Label.TextProperty, "ItemCode");
		Grid.SetColumn(itemCodeLabel, 3);
		Grid.SetRow(itemCodeLabel, 1);
		itemGrid.Children.Add(itemCodeLabel);

		var lineNumberLabel = new Label
		{
			Margin = new Thickness(0, 0, 20, 0),
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = FindStyle("ListItemLabelStyle"),
			LineBreakMode = LineBreakMode.WordWrap
		};
		// The "000" format pads the number to at least three digits: 7 becomes "007", 42 becomes
		// "042", and 1234 stays "1234".
		lineNumberLabel.SetBinding(Label.TextProperty, new Binding("LineNumber", stringFormat: "{0:000}"));
		Grid.SetColumn(lineNumberLabel, 4);
		Grid.SetRow(lineNumberLabel, 1);
		itemGrid.Children.Add(lineNumberLabel);

		var tireSizeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = FindStyle("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.WordWrap
		};
		tireSizeLabel.SetBinding(Label.TextProperty, new Binding("TireSizeBrandSeries", BindingMode.OneWay));
		Grid.SetRow(tireSizeLabel, 2);
		Grid.SetColumn(tireSizeLabel, 1);
		// Row 2 spanning columns 1 to 4 puts tire size, brand and series on their own line under
		// the barcode row, inside the indicator and options columns.
		Grid.SetColumnSpan(tireSizeLabel, 4);
		itemGrid.Children.Add(tireSizeLabel);

		var requestedLayout = new HorizontalStackLayout
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Spacing = 10
		};
		Grid.SetRow(requestedLayout, 3);
		Grid.SetColumn(requestedLayout, 1);
		Grid.SetColumnSpan(requestedLayout, 4);
		// AnyAreTrueConverter shows the row when either value has non-whitespace text. For
		// example, a blank pattern and a width of "12" give false and true, so the row is shown
		// with only the width visible.
		var requestedVisibleBinding = new MultiBinding
		{
			Converter = (IMultiValueConverter)FindResource("AnyAreTrueConverter"),
			Bindings =
			{
				new Binding("RequestedPattern", converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")),
				new Binding("RequestedPCTWidth", converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter"))
			}
		};
		requestedLayout.SetBinding(VisualElement.IsVisibleProperty, requestedVisibleBinding);

		var requestedPatternLabel = new Label
		{
			Style = FindStyle("ListItemStrongInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		requestedPatternLabel.SetBinding(Label.TextProperty, "RequestedPattern");
		requestedLayout.Children.Add(requestedPatternLabel);

		var requestedWidthLabel = new Label
		{
			Style = FindStyle("ListItemStrongInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		requestedWidthLabel.SetBinding(Label.TextProperty, "RequestedPCTWidth");
		requestedLayout.Children.Add(requestedWidthLabel);
		itemGrid.Children.Add(requestedLayout);

		var repairTypeLabel = new Label
		{
			Style = FindStyle("ListItemStrongInfoLabelStyle"),
			Margin = new Thickness(0, 6, 0, 0)
		};
		repairTypeLabel.SetBinding(Label.TextProperty, "RepairTypeText");
		// The label hides itself when RepairTypeText is null, empty or whitespace, so items with
		// no repair type show no blank line.
		repairTypeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RepairTypeText", converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")));
		Grid.SetRow(repairTypeLabel, 4);
		Grid.SetColumn(repairTypeLabel, 1);
		Grid.SetColumnSpan(repairTypeLabel, 4);
		itemGrid.Children.Add(repairTypeLabel);

		var optionsButton = new Button
		{
			Margin = new Thickness(0, 0, 15, 0),
			Padding = new Thickness(3),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			Style = FindStyle("ListItemEllipsisButtonStyle"),
			Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
		};
		Grid.SetColumn(optionsButton, 5);
		Grid.SetRowSpan(optionsButton, 4);
		Grid.SetRow(optionsButton, 1);

		var optionsBehavior = new EventToCommandBehavior
		{
			EventName = "Clicked"
		};
		// The source is this page, so the command is read from the page's BindingContext rather
		// than from the item. The "." binding passes the row's own item as the parameter each time
		// Clicked fires.
		optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowCasingOptionsCommand", source: this));
		optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
		optionsButton.Behaviors.Add(optionsBehavior);
		itemGrid.Children.Add(optionsButton);
		root.Children.Add(itemGrid);

		var separator = new BoxView
		{
			HeightRequest = 1,
			HorizontalOptions = LayoutOptions.Fill
		};
		// The separator closes every row whatever its state, using Gray2 in the light theme and
		// LightBlue in the dark theme.
		separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindColor("Gray2"), FindColor("LightBlue"));
		root.Children.Add(separator);

		// The cell shows the whole stack; the layout whose bindings are true for the item is the
		// one that appears.
		cell.View = root;
		return cell;
	}
}
