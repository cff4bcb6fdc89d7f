/*
 * Gives the partial inventory list page a parameterless constructor that builds its markup-defined
 * controls.
 */
namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryListView : BaseContentPage
{
    public InventoryListView()
    {
        InitializeComponent();
    }
}
