/*
 * Builds the casing add/edit form in code, binding every control to the AddEditCasingViewModel
 * passed to the constructor. Labels read view-model values one way, the barcode and RFID entries
 * write user input back two way, and the toolbar item, scan button, account tap and clear button
 * invoke view-model commands. Section visibility, enabled state and required markers are driven by
 * view-model flags. Under the barcode, RFID and account fields, CreateErrorList places a list
 * bound to that field's entry in the view model's Errors indexer.
 */
using CommunityToolkit.Maui.Converters;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
	public AddEditCasingView(AddEditCasingViewModel parentViewModel)
	{
		this.BindingContext = parentViewModel;

        // InitializeComponent runs first, but BuildCasingForm ends by assigning Content, so any
        // content it sets is replaced by the code-built form.
        this.InitializeComponent();

		this.BuildCasingForm();
	}

	private void BuildCasingForm()
	{
		this.SetBinding(Page.TitleProperty, nameof(AddEditCasingViewModel.PageTitle));

		var saveItem = new ToolbarItem { Text = "Save" };
		// Because the button binds through Command, MAUI also enables or disables it from the
		// command's CanExecute.
		saveItem.SetBinding(MenuItem.CommandProperty, nameof(AddEditCasingViewModel.SaveCasingCommand));
		this.ToolbarItems.Add(saveItem);

		var form = new VerticalStackLayout { Spacing = 8, Padding = 16 };

		// Work order
		var workOrderLabel = new Label();
		workOrderLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.WorkOrderLabel));
		var workOrderNumber = new Label();
		workOrderNumber.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.WorkOrderNumber), BindingMode.OneWay);
		form.Add(workOrderLabel);
		form.Add(workOrderNumber);

		// Barcode
		var barcodeLabel = new Label();
		barcodeLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.BarcodeLabel));
		var barcodeRequired = new Label { Text = "*" };
		// The asterisk appears only while IsBarcodeRequired is true.
		barcodeRequired.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.IsBarcodeRequired));
		form.Add(new HorizontalStackLayout { barcodeLabel, barcodeRequired });

		var barcodeEntry = new Entry();
		barcodeEntry.SetBinding(Entry.TextProperty, nameof(AddEditCasingViewModel.Barcode), BindingMode.TwoWay);
		// The entry and the scan button share IsBarcodeEnabled, so both lock together.
		barcodeEntry.SetBinding(VisualElement.IsEnabledProperty, nameof(AddEditCasingViewModel.IsBarcodeEnabled));

		var scanButton = new Button { Text = "Scan" };
		scanButton.SetBinding(Button.CommandProperty, nameof(AddEditCasingViewModel.ScanBarcodeCommand));
		// Visibility and enabled state are separate bindings: ScanByCameraEnabled hides the
		// button, while IsBarcodeEnabled only greys it out.
		scanButton.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.ScanByCameraEnabled));
		scanButton.SetBinding(VisualElement.IsEnabledProperty, nameof(AddEditCasingViewModel.IsBarcodeEnabled));

		// The Star column gives the field all width left over after the Auto column sizes the
		// button.
		var barcodeRow = new Grid
		{
			ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
		};
		barcodeRow.Add(barcodeEntry, 0);
		barcodeRow.Add(scanButton, 1);
		form.Add(barcodeRow);
		// The path is a plain string resolved through the Errors indexer with key Barcode, so
		// renaming the property does not update it.
		form.Add(CreateErrorList("Errors[Barcode]"));

		// RFID
		var rfidSection = new VerticalStackLayout();
		rfidSection.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.IsRfidVisible));
		var rfidLabel = new Label();
		rfidLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.RfidLabel));
		var rfidEntry = new Entry();
		rfidEntry.SetBinding(Entry.TextProperty, nameof(AddEditCasingViewModel.Rfid), BindingMode.TwoWay);
		// The entry's maximum character count follows RfidMaxLength.
		rfidEntry.SetBinding(InputView.MaxLengthProperty, nameof(AddEditCasingViewModel.RfidMaxLength));
		rfidSection.Add(rfidLabel);
		rfidSection.Add(rfidEntry);
		rfidSection.Add(CreateErrorList("Errors[Rfid]"));
		form.Add(rfidSection);

		// Account
		var accountSection = new VerticalStackLayout();
		accountSection.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.AccountVisible));
		var accountLabel = new Label();
		accountLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.AccountLabel));
		var localLabel = new Label();
		localLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.LocalLabel));

		var selectedAccount = new Label();
		selectedAccount.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.SelectedAccount));
		var searchTap = new TapGestureRecognizer();
		// Tapping the account text runs SearchForAccountCommand.
		searchTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AddEditCasingViewModel.SearchForAccountCommand));
		selectedAccount.GestureRecognizers.Add(searchTap);

		var clearButton = new Button { Text = "Clear" };
		// IsNotNullConverter shows Clear only while SelectedAccount has a value.
		clearButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(AddEditCasingViewModel.SelectedAccount), converter: new IsNotNullConverter()));
		clearButton.SetBinding(Button.CommandProperty, nameof(AddEditCasingViewModel.ClearAccountCommand));

		var accountRow = new Grid
		{
			ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
		};
		accountRow.Add(selectedAccount, 0);
		accountRow.Add(clearButton, 1);

		accountSection.Add(accountLabel);
		accountSection.Add(localLabel);
		accountSection.Add(accountRow);
		accountSection.Add(CreateErrorList("Errors[SelectedAccount]"));
		form.Add(accountSection);

		// Item code
		var itemCodeLabel = new Label();
		itemCodeLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.ItemCodeLabel));
		var itemCode = new Label();
		// A dotted path reads Code from SelectedItemCode; while SelectedItemCode is null the label
		// shows nothing.
		itemCode.SetBinding(Label.TextProperty, $"{nameof(AddEditCasingViewModel.SelectedItemCode)}.{nameof(ItemCode.Code)}", BindingMode.OneWay);
		form.Add(itemCodeLabel);
		form.Add(itemCode);

		// The ScrollView lets the form scroll when its sections outgrow the screen.
		this.Content = new ScrollView { Content = form };
	}

	/// <summary>
	/// The CollectionView inherits the page's binding context, so errorsPath resolves against the
	/// view model.
	/// </summary>
	private static View CreateErrorList(string errorsPath)
	{
		var errors = new CollectionView
		{
			ItemTemplate = new DataTemplate(() =>
			{
				var message = new Label { TextColor = Colors.Red };
				// Each item in the bound errors collection must expose an ErrorMessage property
				// for its text to show.
				message.SetBinding(Label.TextProperty, "ErrorMessage");
				return message;
			})
		};
		errors.SetBinding(ItemsView.ItemsSourceProperty, errorsPath);
		return errors;
	}
}
