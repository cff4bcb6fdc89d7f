/*
 * Builds the work order list page in C# markup, binding every control to a WorkOrderListViewModel
 * set as the page's binding context. From top to bottom, a barcode scanner, a display mode
 * selector, an empty list message and the list sit in a grid, with an add button menu added last.
 * Two collection views share one row, one grouped and one flat, and ShowGrouped makes exactly one
 * of them visible. Both lists build their rows with CreateWorkOrderItem, and tapping a row sends
 * that item to the view model's GoToWorkOrderCommand.
 */
using CommunityToolkit.Maui.Markup;
using BarcodeScanner.Mobile.Maui;
using Retread.Mobile.Mvvm.Interfaces.Services;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Views.Commands;
using Retread.Mobile.Views.Modals;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderListView : BaseContentPage
{
	/// <summary>
	/// The order of these members sets the grid row indexes that Rows.Define and .Row() use, so
	/// reordering them moves controls between rows.
	/// </summary>
	private enum Row
	{
		BarcodeScanner,
		SegmentedControl,
		EmptyList,
		CollectionView,
		ButtonMenu,
	}

	private readonly WorkOrderListViewModel _viewModel;

	public WorkOrderListView(WorkOrderListViewModel viewModel)
	{
		this.Bind(PageTitleProperty, static (WorkOrderListViewModel b) => b.PageTitle);

		_viewModel = viewModel;

		// Every typed binding below resolves against this view model, including the PageTitle
		// binding made above this assignment.
		BindingContext = _viewModel;

		// Only the list row is Star, so the lists take whatever height is left after the Auto
		// rows. Both lists sit in that one row, and their IsVisible bindings on ShowGrouped, one
		// of them inverted, keep them from overlapping.
		var grid = new Grid
		{
			RowDefinitions = Rows.Define(
				(Row.BarcodeScanner, Auto),
				(Row.SegmentedControl, Auto),
				(Row.EmptyList, Auto),
				(Row.CollectionView, Star),
				(Row.ButtonMenu, Auto)),
			Children =
			{
				new BarcodeScannerView()
					.Row(Row.BarcodeScanner)
					.Bind(
						BarcodeScannerView.ShowOptionsCommandProperty,
						static (WorkOrderListViewModel b) => b.ShowOptionsCommand)
					.Bind(
						BarcodeScannerView.IsVisibleProperty,
						static (WorkOrderListViewModel b) => b.EnableBarcodeScanning)
					.Bind(
						BarcodeScannerView.BarcodeScannedCommandProperty,
						static (WorkOrderListViewModel b) => b.BarcodeScannedCommand),

				new RomanetteSegmentedControl()
					.Row(Row.SegmentedControl)
					.Bind(
						RomanetteSegmentedControl.ItemsSourceProperty,
						static (WorkOrderListViewModel b) => b.WorkOrderDisplayModes)
					.Bind(
						RomanetteSegmentedControl.SelectedItemProperty,
						static (WorkOrderListViewModel b) => b.SelectedDisplayMode,
						static (WorkOrderListViewModel b, SegmentedControlItem item) => b.SelectedDisplayMode = item)
					.Bind(
						RomanetteSegmentedControl.IsVisibleProperty,
						static (WorkOrderListViewModel b) => b.HasWorkOrders),

				new Label
				{
					LineBreakMode = LineBreakMode.WordWrap,
				}
					.Row(Row.EmptyList)
					.TextColor(ThemeColors.SecondaryTextColor)
					.Font(OpenSansFonts.Regular)
					.FontSize(FontSizes.XSmall)
					.Center()
					.Bind(
						Label.TextProperty,
						static (WorkOrderListViewModel b) => b.EmptyListText),

				new CollectionView
				{
					IsGrouped = true,
					GroupHeaderTemplate = new DataTemplate(
						() => new Grid
						{
							BackgroundColor = ThemeColors.SecondaryColor,
							Children =
							{
								new Label
								{
									Padding = new Thickness(Sizes.Small, Sizes.Micro),
								}
									.FontSize(FontSizes.Default)
									.Center()
									.Bind(
										Label.TextProperty,
										static (GroupedWorkOrder model) => model.GroupName),
							},
						}),
					ItemTemplate = new DataTemplate(CreateWorkOrderItem),
				}
				.Row(Row.CollectionView)
				.Bind(
					ItemsView.ItemsSourceProperty,
					static (WorkOrderListViewModel vm) => vm.GroupedWorkOrders)
				.Bind(
					CollectionView.IsVisibleProperty,
					static (WorkOrderListViewModel vm) => vm.ShowGrouped),

				new CollectionView
				{
					ItemTemplate = new DataTemplate(CreateWorkOrderItem),
				}
				.Row(Row.CollectionView)
				.Bind(
					ItemsView.ItemsSourceProperty,
					static (WorkOrderListViewModel vm) => vm.WorkOrders)
				.Bind(
					CollectionView.IsVisibleProperty,
					static (WorkOrderListViewModel vm) => vm.ShowGrouped,
					convert: static (bool showGrouped) => !showGrouped),
			},
		};

		// Content holds the grid object itself, so the button menu added to the grid below still
		// appears on the page.
		this.Content = grid;

		#region Buttons

		var buttonMenu = new LowerButtonMenu();

		// CommandParameter is bound to AddNewLabel, so AddNewWorkOrderCommand receives that label
		// value when the button is pressed.
		buttonMenu.FabButton
			.Bind(
				Button.IsVisibleProperty,
				nameof(WorkOrderListViewModel.AddNewIsVisible))
			.Bind(
				Button.CommandProperty,
				nameof(WorkOrderListViewModel.AddNewWorkOrderCommand))
			.Bind(
				Button.CommandParameterProperty,
				static (WorkOrderListViewModel b) => b.AddNewLabel);

		// The menu goes in the last Auto row, below the Star list row, so the list never covers
		// it.
		grid.Add(buttonMenu
			.Row(Row.ButtonMenu));

		#endregion
	}

	/// <summary>
	/// Each call returns a new item tree, because a DataTemplate needs fresh views for every item
	/// it creates.
	/// </summary>
	private static object CreateWorkOrderItem()
	{
		var tapGestureRecognizer = new TapGestureRecognizer();
		// Inside a row, the binding context is the list item, not the page's view model.
		// FindAncestorBindingContext walks up the tree to the WorkOrderListViewModel so the tap
		// reaches GoToWorkOrderCommand.
		tapGestureRecognizer.SetBinding(
			TapGestureRecognizer.CommandProperty,
			new Binding(
				nameof(WorkOrderListViewModel.GoToWorkOrderCommand),
				source: new RelativeSource(RelativeSourceMode.FindAncestorBindingContext, typeof(WorkOrderListViewModel))));
		// The "." path passes the tapped item itself as the command parameter.
		tapGestureRecognizer.SetBinding(
			TapGestureRecognizer.CommandParameterProperty,
			new Binding("."));

		// Column 0 is a fixed 132 units wide for the captions, and the bound values span columns 1
		// to 3. Rows 0, 2 and 4 (6, 8 and 2 units) are spacers, while rows 1 (36) and 3 (28) hold
		// the work order number and the customer name.
		return new Grid
		{
			ColumnDefinitions = Columns.Define(132, GridLength.Auto, GridLength.Auto, GridLength.Star),
			RowDefinitions = Rows.Define(6, 36, 8, 28, 2),
			Padding = new Thickness(Sizes.XSmall, 0),
			GestureRecognizers =
			{
				tapGestureRecognizer,
			},
			Children =
			{
				new Label()
					.Text($"{Strings.General.WorkOrder} #")
					.TextColor(ThemeColors.SecondaryTextColor)
					.Font(bold: true)
					.FontSize(FontSizes.Default)
					.Row(1),

				new Label()
					.Text($"{Strings.General.Customer}:")
					.TextColor(ThemeColors.SecondaryTextColor)
					.Font(bold: true)
					.FontSize(FontSizes.Default)
					.Row(3),

				new Label()
					.TextColor(ThemeColors.TextColor)
					.Bind(
						Label.TextProperty,
						static (WorkOrderListItemViewModel vm) => vm.WorkOrderNumber)
					.Row(1).Column(1).ColumnSpan(3),

				new Label()
					.TextColor(ThemeColors.TextColor)
					.Bind(
						Label.TextProperty,
						static (WorkOrderListItemViewModel vm) => vm.CustomerName)
					.Row(3).Column(1).ColumnSpan(3),
			},
		};
	}
}
