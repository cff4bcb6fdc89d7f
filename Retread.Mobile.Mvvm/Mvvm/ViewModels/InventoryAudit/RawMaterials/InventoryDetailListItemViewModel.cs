using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

/// <summary>One count of an item: who made or last changed it, when, and its quantity and weight.</summary>
public partial class InventoryDetailListItemViewModel(PCTInventoryDetailLocal inventoryDetail) : BaseListItemViewModel
{
    public PCTInventoryDetailLocal InventoryDetail { get; } = inventoryDetail;

    public string UpdatedBy => InventoryDetail.UpdatedBy;

    public string UpdatedAtDisplay => $"{InventoryDetail.UpdatedAt.ToLocalTime():g}";

    public decimal Quantity => InventoryDetail.Quantity;

    public decimal Weight => InventoryDetail.Weight;
}
