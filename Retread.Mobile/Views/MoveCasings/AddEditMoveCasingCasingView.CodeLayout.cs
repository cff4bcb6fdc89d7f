/*
 * Builds, in code, a scrollable form for entering or editing the barcodes of a casing move. The
 * form has an offline banner, a current-barcode row with Scan and Clear buttons and validation
 * errors, read-only casing details, and a new-barcode entry. Every control binds by property path,
 * so the bindings are created before any context exists and resolve once the constructor assigns
 * the view model. Each time the page appears, the view model's InitializeAsync is awaited, and
 * leaving the page sets a flag on the view model.
 */
using CommunityToolkit.Maui.Converters;
using FluentValidation.Results;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;

namespace Retread.Mobile.Views.MoveCasings;

public partial class AddEditMoveCasingCasingView : BaseContentPage
{
    public AddEditMoveCasingCasingView()
    {
		InitializeComponent();

        Content = CreateCasingContent();

        // The casts in OnAppearing and OnNavigatedFrom need the object resolved here to be an
        // AddEditMoveCasingCasingViewModel.
        BindingContext = DependencyService.Get<AddEditMoveCasingCasingViewModel>();
	}

	protected override async void OnAppearing()
	{
		base.OnAppearing();

        // This runs on every appearance, not only the first, so returning to the page initializes
        // the view model again.
        await ((AddEditMoveCasingCasingViewModel)BindingContext).InitializeAsync();
	}

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        ((BaseViewModel)BindingContext).IsNavigatedFrom = true;

        base.OnNavigatedFrom(args);
    }

    private View CreateCasingContent()
    {
        // The page binds its own title against its BindingContext, just like the child controls
        // do.
        SetBinding(TitleProperty, nameof(AddEditMoveCasingCasingViewModel.PageTitle));

        var saveItem = new ToolbarItem { Text = "Save" };
        saveItem.SetBinding(MenuItem.CommandProperty, nameof(AddEditMoveCasingCasingViewModel.SaveCasingCommand));
        ToolbarItems.Add(saveItem);

        var connectionStatus = new Label();
        connectionStatus.SetBinding(Label.TextProperty, nameof(AddEditMoveCasingCasingViewModel.ConnectionStatusLabel));

        var retry = new Label();
        retry.SetBinding(Label.TextProperty, nameof(AddEditMoveCasingCasingViewModel.RetryLabel));

        var offlineBanner = new HorizontalStackLayout { Spacing = 8 };
        offlineBanner.Children.Add(connectionStatus);
        offlineBanner.Children.Add(retry);
        // The inverted converter shows the banner only while IsInternetAvailable is false.
        offlineBanner.SetBinding(VisualElement.IsVisibleProperty,
            new Binding(nameof(AddEditMoveCasingCasingViewModel.IsInternetAvailable), converter: new InvertedBoolConverter()));

        var currentBarcodeCaption = new Label();
        currentBarcodeCaption.SetBinding(Label.TextProperty, nameof(AddEditMoveCasingCasingViewModel.CurrentBarcodeLabel));

        var currentBarcodeEntry = new Entry();
        currentBarcodeEntry.SetBinding(Entry.TextProperty,
            new Binding(nameof(AddEditMoveCasingCasingViewModel.CurrentBarcode), BindingMode.TwoWay));
        currentBarcodeEntry.SetBinding(Entry.PlaceholderProperty, nameof(AddEditMoveCasingCasingViewModel.CurrentBarcodeLabel));
        // In edit mode the current barcode cannot be typed, and the Scan button below is hidden
        // too.
        currentBarcodeEntry.SetBinding(InputView.IsReadOnlyProperty, nameof(AddEditMoveCasingCasingViewModel.IsEditMode));

        var scanButton = new Button { Text = "Scan" };
        scanButton.SetBinding(Button.CommandProperty, nameof(AddEditMoveCasingCasingViewModel.ScanCurrentBarcodeCommand));
        scanButton.SetBinding(VisualElement.IsVisibleProperty,
            new Binding(nameof(AddEditMoveCasingCasingViewModel.IsEditMode), converter: new InvertedBoolConverter()));

        // The boolean true is passed as the parameter to ClearCurrentBarcodeCommand, and that
        // command decides what it means.
        var clearButton = new Button { Text = "Clear", CommandParameter = true };
        clearButton.SetBinding(Button.CommandProperty, nameof(AddEditMoveCasingCasingViewModel.ClearCurrentBarcodeCommand));
        clearButton.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditMoveCasingCasingViewModel.HasCurrentBarcodeEntered));

        var barcodeRow = new HorizontalStackLayout { Spacing = 8 };
        barcodeRow.Children.Add(currentBarcodeEntry);
        barcodeRow.Children.Add(scanButton);
        barcodeRow.Children.Add(clearButton);

        var barcodeErrors = new VerticalStackLayout();
        // Each item in the bound error list is drawn as a red label that shows its
        // ValidationFailure.ErrorMessage.
        BindableLayout.SetItemTemplate(barcodeErrors, new DataTemplate(() =>
        {
            var errorLabel = new Label { TextColor = Colors.Red };
            errorLabel.SetBinding(Label.TextProperty, nameof(ValidationFailure.ErrorMessage));
            return errorLabel;
        }));
        // This indexer path selects the entry keyed "CurrentBarcode" in the view model's Errors.
        // It is a literal string, so renaming the property will not update it.
        barcodeErrors.SetBinding(BindableLayout.ItemsSourceProperty, "Errors[CurrentBarcode]");
        barcodeErrors.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditMoveCasingCasingViewModel.IsBarcodeErrorVisible));

        var newBarcodeCaption = new Label();
        newBarcodeCaption.SetBinding(Label.TextProperty, nameof(AddEditMoveCasingCasingViewModel.NewBarcodeLabel));

        var newBarcodeEntry = new Entry();
        newBarcodeEntry.SetBinding(Entry.TextProperty,
            new Binding(nameof(AddEditMoveCasingCasingViewModel.NewBarcode), BindingMode.TwoWay));
        newBarcodeEntry.SetBinding(Entry.PlaceholderProperty, nameof(AddEditMoveCasingCasingViewModel.NewBarcodeLabel));

        var layout = new VerticalStackLayout { Spacing = 8, Padding = 16 };
        layout.Children.Add(offlineBanner);
        layout.Children.Add(currentBarcodeCaption);
        layout.Children.Add(barcodeRow);
        layout.Children.Add(barcodeErrors);
        // Each detail label hides itself when its value is null or empty. For example, a casing
        // with no TireSize leaves no blank gap.
        layout.Children.Add(CreateDetailLabel(nameof(AddEditMoveCasingCasingViewModel.SequenceNumber)));
        layout.Children.Add(CreateDetailLabel(nameof(AddEditMoveCasingCasingViewModel.TireSize)));
        layout.Children.Add(CreateDetailLabel(nameof(AddEditMoveCasingCasingViewModel.TireBrand)));
        layout.Children.Add(CreateDetailLabel(nameof(AddEditMoveCasingCasingViewModel.TreadDesign)));
        layout.Children.Add(CreateDetailLabel(nameof(AddEditMoveCasingCasingViewModel.FinishedGoodCode)));
        layout.Children.Add(newBarcodeCaption);
        layout.Children.Add(newBarcodeEntry);

        // Wrapping the stack in a ScrollView lets the form grow taller than the screen.
        return new ScrollView { Content = layout };
    }

    /// <summary>
    /// The same path feeds both the text and the visibility. With IsStringNotNullOrEmptyConverter,
    /// a null or "" value makes the label invisible, and any other text shows it.
    /// </summary>
    private static Label CreateDetailLabel(string path)
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, path);
        label.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: new IsStringNotNullOrEmptyConverter()));
        return label;
    }
}
