/*
 * Code-behind for a page that dismisses the on-screen keyboard on a swipe and moves input focus
 * when its view model raises events. Whenever the binding context changes, it unsubscribes the old
 * view model's events and subscribes the new one's, so only the current model steers focus. Each
 * focus change waits 250 ms, then runs on the main thread.
 */
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
    AddEditCasingViewModel _vm;

    public AddEditCasingView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }

    async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
    {
        var entry = this.GetVisualTreeDescendants().OfType<Entry>().FirstOrDefault(x => x.IsSoftInputShowing());

        if (entry != null)
            await entry.HideSoftInputAsync(CancellationToken.None);
    }

    protected override void OnBindingContextChanged()
    {
        // Unsubscribing first stops a replaced view model from firing these handlers twice or
        // holding this page alive.
        if (_vm != null)
        {
            _vm.CasingLoaded -= OnCasingLoaded;
            _vm.FocusCasingValue -= FocusCasingValue;
        }

        _vm = BindingContext as AddEditCasingViewModel;

        if (_vm != null)
        {
            _vm.CasingLoaded += OnCasingLoaded;
            _vm.FocusCasingValue += FocusCasingValue;
        }

        base.OnBindingContextChanged();
    }

    void FocusCasingValue(object sender, EventArgs e)
    {
        // The continuation runs off the UI thread, so focusing must be marshalled back.
        Task.Delay(250).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
        {
            CasingValueField.FocusOnEntry();
        }));
    }

    void OnCasingLoaded(object sender, EventArgs e)
    {
        Task.Delay(250).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
        {
            // Barcode empty with RFID hidden focuses the barcode field; barcode set and DotAge
            // empty focuses the DOT age field.
            if (string.IsNullOrEmpty(_vm.Barcode) && (!_vm.IsRfidVisible || string.IsNullOrEmpty(_vm.Rfid)))
                BarcodeField.FocusOnEntry();
            else if (string.IsNullOrEmpty(_vm.DotAge))
                DotAgeField.FocusOnEntry();
        }));
    }
}
