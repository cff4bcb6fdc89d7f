/*
 * Builds the duplicate-barcode page around an injected view model, which becomes its binding
 * context and title source.
 */
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class DuplicateBarcodeView : BaseContentPage
{
    #region DuplicateBarcodeView Constructors

    public DuplicateBarcodeView(DuplicateBarcodeViewModel viewModel)
    {
        InitializeComponent();
        this.BindingContext = viewModel;
        // Copied once here, so later changes to the view model's title won't update the page.
        this.Title = viewModel.Title;

        IgnoreSafeArea = true;
    }

    #endregion
}
