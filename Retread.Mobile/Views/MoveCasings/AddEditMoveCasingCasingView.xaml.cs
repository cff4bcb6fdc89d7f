/*
 * Moves keyboard focus between the current and new barcode entries whenever the view model raises
 * FocusBarcode, and runs the save command when the current barcode text grows by several
 * characters in one change.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;

namespace Retread.Mobile.Views.MoveCasings;

public partial class AddEditMoveCasingCasingView : BaseContentPage
{
    AddEditMoveCasingCasingViewModel _vm;

    public AddEditMoveCasingCasingView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        // Detaches from the previous view model so it no longer drives focus on this page.
        if (_vm is not null)
        {
            _vm.FocusBarcode -= OnFocusBarcode;
        }

        _vm = BindingContext as AddEditMoveCasingCasingViewModel;

        if (_vm is not null)
        {
            _vm.FocusBarcode += OnFocusBarcode;
        }

        base.OnBindingContextChanged();
    }

    void OnFocusBarcode(object sender, EventArgs e)
    {
        if (_vm.HasCurrentBarcodeEntered)
        {
            // ContinueWith runs off the UI thread, so focusing is marshalled back to the main
            // thread after the 250 ms wait.
            Task.Delay(250).ContinueWith(x => MainThread.BeginInvokeOnMainThread(() => NewBarcodeField.FocusOnEntry()));
            return;
        }

        Task.Delay(250).ContinueWith(x => MainThread.BeginInvokeOnMainThread(() => CurrentBarcodeField.FocusOnEntry()));
    }

    void CurrentBarcodeFieldValueTextChanged(object sender, TextChangedEventArgs e)
    {
        var oldValue = e.OldTextValue;
        var newValue = e.NewTextValue;

        // Null text counts as empty so the length comparison below works.
        if (e.OldTextValue is null)
        {
            oldValue = string.Empty;
        }

        if (e.NewTextValue is null)
        {
            newValue = string.Empty;
        }

        //  This was a weird hack to keep pasted barcode values from being entered into the New barcode field instead
        if (newValue.Length >= 3
            && newValue.Length - oldValue.Length > 1)
        {
            // Going from "" to "ABC123" adds 6 characters and saves, while typing one character
            // adds 1 and does not.
            _vm.SaveCasingCommand.Execute(null);
        }
    }
}
