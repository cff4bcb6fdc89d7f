using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

/// <summary>
/// Represents the detail view for inventory calculations for raw materials.
/// </summary>
public partial class InventoryDetailView : BaseContentPage
{
    /// <summary>
    /// Creates a new instance of <see cref="InventoryDetailView"/>.
    /// </summary>
    public InventoryDetailView(INavigationService navigationService) : base(navigationService)
    {
        // Loads the XAML-defined layout; it must run in the constructor before any named element
        // from the markup is used.
        InitializeComponent();
    }
}
