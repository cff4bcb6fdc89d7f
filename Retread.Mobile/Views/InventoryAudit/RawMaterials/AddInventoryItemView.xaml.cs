/*
 * Code-behind for a page that adds an inventory item. It listens for two view-model events and
 * responds by moving input focus. It also passes any text entered in a hidden field to the view
 * model's barcode-scan command. The event handlers are rewired whenever the binding context
 * changes, and each focus change waits 250 ms before running on the main thread.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials
{
    public partial class AddInventoryItemView : BaseContentPage
    {
        AddInventoryItemViewModel? _vm;
        AddInventoryItemView view = null!;
        FormField HiddenEntry = null!, QuantityField = null!, WeightField = null!;

        public AddInventoryItemView(INavigationService navigationService) : base(navigationService)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // Unsubscribe from the previous view model first, so a replaced context stops calling
            // into this page and handlers are never attached twice.
            if (_vm is not null)
            {
                _vm.ItemSaved -= OnItemSaved;
                _vm.FocusQuantity -= OnFocusQuantity;
            }

            _vm = BindingContext as AddInventoryItemViewModel;

            if (_vm is not null)
            {
                _vm.ItemSaved += OnItemSaved;
                _vm.FocusQuantity += OnFocusQuantity;
            }

            base.OnBindingContextChanged();
        }

        void OnItemSaved(object? sender, EventArgs e)
        {
            // ContinueWith resumes on a thread-pool thread, so focus calls are marshalled back to
            // the main thread.
            Task.Delay(250).ContinueWith(_ =>
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    QuantityField.Focus();
                    QuantityField.Unfocus();

                    // On Android, focus moves to the hidden entry, which is cleared.
                    if (DeviceInfo.Platform == DevicePlatform.Android) { HiddenEntry.Focus(); HiddenEntry.ValueText = null; }
                })
            );
        }

        void OnFocusQuantity(object? sender, EventArgs e)
        {
            Task.Delay(250).ContinueWith(_ =>
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    QuantityField.FocusOnEntry();
                })
            );
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void HiddenEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            // Non-null text is sent to the scan command, and the field is then cleared so the next
            // scan starts empty.
            if (e.NewTextValue is not null)
            {
                _vm!.HandleBarcodeScanCommand.ExecuteAsync(e.NewTextValue);
                HiddenEntry.ValueText = null;
            }
        }
    }
}
