/*
 * List-row view model for one raw-material inventory entry; Quantity and Weight are read straight
 * from the held detail record.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

public partial class InventoryListItemViewModel : BaseListItemViewModel
{
	/// <summary>
	/// Replacing the detail raises change events for Quantity and Weight; editing fields inside the
	/// existing detail does not.
	/// </summary>
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(Quantity))]
	[NotifyPropertyChangedFor(nameof(Weight))]
	private PCTInventoryDetailLocal _inventoryDetail;

	[ObservableProperty]
	private string _description;

	[ObservableProperty]
	private string _barcode;

	[ObservableProperty]
	private int _scannedOrder;

	public decimal Quantity => InventoryDetail.Quantity;

	public decimal Weight => InventoryDetail.Weight;
}
