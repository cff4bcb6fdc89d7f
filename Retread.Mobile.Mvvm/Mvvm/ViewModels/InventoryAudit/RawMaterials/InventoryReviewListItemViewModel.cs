/*
 * Presents one inventory summary as a row in a review list, turning its nullable quantities,
 * weights and variances into plain decimals where a missing value reads as 0. The toolkit
 * generates a notifying property for each attributed field, and replacing the summary also
 * notifies the scanned and variance values computed from it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using System.Diagnostics.CodeAnalysis;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

public partial class InventoryReviewListItemViewModel : BaseListItemViewModel
{
    /// <summary>
    /// The computed properties below read this field on every access, so it must be set before any
    /// of them is read.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Quantity))]
    [NotifyPropertyChangedFor(nameof(Weight))]
    [NotifyPropertyChangedFor(nameof(QuantityVariance))]
    [NotifyPropertyChangedFor(nameof(WeightVariance))]
    [NotNull]
    private PCTInventorySummary? _inventorySummary;

    [ObservableProperty]
    [NotNull]
    private string? _description;

    [ObservableProperty]
    [NotNull]
    private string? _barcode;

    [ObservableProperty]
    private bool _needsReview;

    public decimal OnHandQuantity => InventorySummary.OnHandQuantity.GetValueOrDefault();

    /// <summary>
    /// The stock level times the average weight; a missing one reads as 0.
    /// </summary>
    public decimal OnHandWeight => (InventorySummary.ComputerStockLevel * InventorySummary.ComputerAverageWeight).GetValueOrDefault();

    public decimal Quantity => InventorySummary.ScannedQuantity.GetValueOrDefault();

    public decimal Weight => InventorySummary.ScannedWeight.GetValueOrDefault();

    public decimal QuantityVariance => InventorySummary.QuantityVariance.GetValueOrDefault();

    public decimal WeightVariance => InventorySummary.WeightVariance.GetValueOrDefault();
}
