/*
 * Builds the copy-casing page in code: InitializeComponent registers the page as "view" for the
 * row template's options binding, binds the action button and scanner to the view model, and runs
 * BuildLayout. It then appends the copy options button, the incremental fields and the copies list
 * to that form. IsCopyTypeIncremental shows either the fields or the list, never both.
 */
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class CopyCasingView : BaseContentPage
{
    /// <summary>
    /// Assigned only in InitializeComponent, and OnAppearing dereferences it, so the constructor
    /// must have run first.
    /// </summary>
    private FormField NumberOfCopiesField = null!;

    public CopyCasingView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        // Delay lets the page finish appearing before focus is requested; the continuation runs on
        // a background thread, hence the main-thread hop.
        Task.Delay(250).ContinueWith(_ =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                NumberOfCopiesField.FocusOnEntry();
            });
        });

        base.OnAppearing();
    }

    /// <summary>
    /// The casing and what its copies take (BuildLayout), then the copies: their number and first
    /// barcode when copies count up, else the copies made so far by scan (the scanner feeds the
    /// page); the copy options open from their button. The action button is Done.
    /// </summary>
    private void InitializeComponent()
    {
        NameScope.SetNameScope(this, new NameScope());
        NameScope.GetNameScope(this).RegisterName("view", this);
        ShowActionButton = true;
        ActionButtonGlyph = FontAwesomeIcons.CHECK;
        this.SetBinding(ActionButtonCommandProperty, nameof(CopyCasingViewModel.DoneCommand));
        this.SetBinding(EnableBarcodeScanProperty, nameof(CopyCasingViewModel.EnableBarcodeScanning));
        this.SetBinding(BarcodeScanCommandProperty, nameof(CopyCasingViewModel.BarcodeScannedCommand));
        BuildLayout();
        var resources = Application.Current!.Resources;
        var errors = (IValueConverter)resources["ValidationFailuresConverter"];

        NumberOfCopiesField = new FormField { IsRequired = true, Keyboard = Keyboard.Numeric, ValidCharacters = RegexFilters.NUMERIC_CHARACTERS_ONLY, MaxLength = 2 };
        NumberOfCopiesField.SetBinding(FormField.LabelTextProperty, nameof(CopyCasingViewModel.NumberOfCopiesLabel));
        NumberOfCopiesField.SetBinding(FormField.ValueTextProperty, nameof(CopyCasingViewModel.NumberOfCopies));
        NumberOfCopiesField.SetBinding(FormField.ErrorLabelProperty, new Binding("Errors[NumberOfCopies]", converter: errors));

        var firstBarcode = new FormField { IsRequired = true, Keyboard = Keyboard.Numeric, Icon = FontAwesomeIcons.CAMERA };
        firstBarcode.SetBinding(FormField.LabelTextProperty, nameof(CopyCasingViewModel.FirstBarcodeLabel));
        firstBarcode.SetBinding(FormField.ValueTextProperty, nameof(CopyCasingViewModel.FirstBarcodeValue));
        firstBarcode.SetBinding(FormField.ErrorLabelProperty, new Binding("Errors[FirstBarcodeValue]", converter: errors));
        firstBarcode.SetBinding(FormField.IconCommandProperty, nameof(CopyCasingViewModel.ScanBarcodeByCameraCommand));
        firstBarcode.SetBinding(FormField.IsIconVisibleProperty, nameof(CopyCasingViewModel.ScanByCameraEnabled));

        var incremental = new VerticalStackLayout { NumberOfCopiesField, firstBarcode };
        incremental.SetBinding(IsVisibleProperty, nameof(CopyCasingViewModel.IsCopyTypeIncremental));

        var copyOptions = new Button();
        copyOptions.SetBinding(Button.TextProperty, nameof(CopyCasingViewModel.CopyOptionsLabel));
        copyOptions.SetBinding(Button.CommandProperty, nameof(CopyCasingViewModel.GoToCopyOptionsCommand));

        var copies = new AlternatingColorListView { HasUnevenRows = true, ItemTemplate = new DataTemplate(LoadCasingItemTemplate) };
        copies.SetBinding(ListView.ItemsSourceProperty, nameof(CopyCasingViewModel.CasingList));
        copies.SetBinding(IsVisibleProperty, new Binding(nameof(CopyCasingViewModel.IsCopyTypeIncremental), converter: (IValueConverter)resources["InvertedBoolConverter"]));

        var form = (Layout)((ScrollView)Content).Content;
        form.Add(copyOptions);
        form.Add(incremental);
        form.Add(copies);
    }
}
