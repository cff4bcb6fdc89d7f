using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

/// <summary>
/// A <see cref="ContentPage"/> for the Casing Inventory Review screen.
/// </summary>
public partial class CasingInventoryReviewView : BaseContentPage
{
    /// <summary>
    /// Initialize the <see cref="BindingContext"/> of the <see cref="CasingInventoryReviewView"/>.
    /// </summary>
    /// <param name="viewModel">
    /// The <see cref="CasingInventoryReviewViewModel"/> to be used as the <see cref="BindingContext"/> of the <see cref="CasingInventoryReviewView"/>.
    /// </param>
    public CasingInventoryReviewView(CasingInventoryReviewViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
    }
}
