/*
 * Builds an inventory-audit entry page entirely in code. The page has a camera barcode scanner,
 * Search and Clear buttons for choosing an item, the chosen item's details, and quantity and
 * weight entries, each followed by a list of validation errors. The view model is set as
 * BindingContext before anything else, so every relative binding path below resolves against it.
 * Barcode detections and button taps go to view model commands, while visibility and enabled state
 * follow whether Site and SelectedItem are null. The toolbar Save item runs SaveItemCommand.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Services.Infrastructure;
using System.Diagnostics.CodeAnalysis;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

[ExcludeFromCodeCoverage]
public partial class AddInventoryItemView : BaseContentPage
{
	public AddInventoryItemView(AddInventoryItemViewModel viewModel)
	{
		BindingContext = viewModel;

		InitializeComponent();

		// BuildLayout assigns Content, so the code-built layout replaces whatever content the page
		// has at this point.
		BuildLayout(viewModel);
	}

	private void BuildLayout(AddInventoryItemViewModel viewModel)
	{
		var saveItem = new ToolbarItem { Text = "Save" };
		saveItem.SetBinding(MenuItem.CommandProperty, nameof(AddInventoryItemViewModel.SaveItemCommand));
		ToolbarItems.Add(saveItem);

		var scanner = new CameraView { HeightRequest = 200 };
		// The binding is two-way, so the view model can turn the camera on or off, and the
		// camera's state is written back to EnableBarcodeScanning.
		scanner.SetBinding(CameraView.CameraEnabledProperty, nameof(AddInventoryItemViewModel.EnableBarcodeScanning), BindingMode.TwoWay);
		scanner.OnDetected += (sender, args) =>
		{
			// Only the first detected barcode is used. A null anywhere in this chain, or an empty
			// display value, ends the handler without running the command.
			var barcode = args?.BarcodeResults?.FirstOrDefault()?.DisplayValue;
			if (string.IsNullOrEmpty(barcode))
				return;

			// The command is queued onto the main thread, so any property changes it makes reach
			// the bound controls from the UI thread.
			MainThread.BeginInvokeOnMainThread(async () => await viewModel.HandleBarcodeScanCommand.ExecuteAsync(barcode));
		};

		var siteLabel = new Label { FontAttributes = FontAttributes.Bold };
		siteLabel.SetBinding(Label.TextProperty, "Site.UniqueName");
		siteLabel.SetBinding(IsVisibleProperty, new Binding(nameof(AddInventoryItemViewModel.Site), converter: new IsNotNullConverter()));

		var itemLabel = new Label();
		itemLabel.SetBinding(Label.TextProperty, nameof(AddInventoryItemViewModel.ItemLabel));

		var searchButton = new Button { Text = "Search" };
		searchButton.SetBinding(Button.CommandProperty, nameof(AddInventoryItemViewModel.SearchForItemCommand));

		var clearButton = new Button { Text = "Clear" };
		clearButton.SetBinding(Button.CommandProperty, nameof(AddInventoryItemViewModel.ClearSelectedItemCommand));
		clearButton.SetBinding(IsVisibleProperty, new Binding(nameof(AddInventoryItemViewModel.SelectedItem), converter: new IsNotNullConverter()));

		var barcodeLabel = new Label();
		barcodeLabel.SetBinding(Label.TextProperty, "SelectedItem.Barcode");

		var descriptionLabel = new Label();
		descriptionLabel.SetBinding(Label.TextProperty, "SelectedItem.Description");

		var inactiveItemLabel = new Label { TextColor = Colors.Red };
		inactiveItemLabel.SetBinding(Label.TextProperty, nameof(AddInventoryItemViewModel.InactiveItemLabel));
		inactiveItemLabel.SetBinding(IsVisibleProperty, nameof(AddInventoryItemViewModel.SelectedItemIsDeleted));

		var quantityLabel = new Label();
		quantityLabel.SetBinding(Label.TextProperty, nameof(AddInventoryItemViewModel.QuantityLabel));

		var quantityEntry = new Entry { Keyboard = Keyboard.Numeric };
		quantityEntry.SetBinding(Entry.TextProperty, nameof(AddInventoryItemViewModel.Quantity), BindingMode.TwoWay);
		// Quantity and weight stay disabled until an item is selected; the same null check also
		// shows or hides the Clear button.
		quantityEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AddInventoryItemViewModel.SelectedItem), converter: new IsNotNullConverter()));
		quantityEntry.TextChanged += (sender, args) =>
		{
			var validCharacters = viewModel.ValidQuantityCharacters;
			// An empty ValidQuantityCharacters turns filtering off, and clearing the field is
			// always allowed.
			if (string.IsNullOrEmpty(validCharacters) || string.IsNullOrEmpty(args.NewTextValue))
				return;

			// Any disallowed character reverts the whole edit. For example, with valid characters
			// "0123456789", typing "12a" restores "12". Setting Text raises TextChanged again with
			// the old value, which then passes this check.
			if (args.NewTextValue.Any(c => !validCharacters.Contains(c)))
				((Entry)sender).Text = args.OldTextValue;
		};

		var weightLabel = new Label();
		weightLabel.SetBinding(Label.TextProperty, nameof(AddInventoryItemViewModel.WeightLabel));

		var weightEntry = new Entry { Keyboard = Keyboard.Numeric };
		weightEntry.SetBinding(Entry.TextProperty, nameof(AddInventoryItemViewModel.Weight), BindingMode.TwoWay);
		weightEntry.SetBinding(IsEnabledProperty, new Binding(nameof(AddInventoryItemViewModel.SelectedItem), converter: new IsNotNullConverter()));

		Content = new ScrollView
		{
			Content = new VerticalStackLayout
			{
				Padding = 10,
				Spacing = 8,
				Children =
				{
					scanner,
					siteLabel,
					itemLabel,
					new HorizontalStackLayout { Spacing = 8, Children = { searchButton, clearButton } },
					CreateErrorList("Errors[SelectedItem]"),
					barcodeLabel,
					descriptionLabel,
					inactiveItemLabel,
					quantityLabel,
					quantityEntry,
					CreateErrorList("Errors[Quantity]"),
					weightLabel,
					weightEntry,
					CreateErrorList("Errors[Weight]")
				}
			}
		};
	}

	/// <summary>
	/// Shows the error list for one property. errorsPath is an indexer binding path such as
	/// "Errors[Quantity]", and each error is displayed by its ErrorMessage in small red text.
	/// </summary>
	private static View CreateErrorList(string errorsPath)
	{
		var errors = new CollectionView
		{
			ItemTemplate = new DataTemplate(() =>
			{
				var errorLabel = new Label { TextColor = Colors.Red, FontSize = 12 };
				errorLabel.SetBinding(Label.TextProperty, "ErrorMessage");
				return errorLabel;
			})
		};
		errors.SetBinding(ItemsView.ItemsSourceProperty, errorsPath);
		return errors;
	}
}
