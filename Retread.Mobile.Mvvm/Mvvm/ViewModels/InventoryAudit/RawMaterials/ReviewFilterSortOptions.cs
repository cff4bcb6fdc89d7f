using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

/// <summary>
/// How the review lists its items: the filter (all, or those whose quantity variance or weight
/// variance percentage reaches its threshold, either way), the sort, and whether items with no
/// stock and no count are hidden. The options are message keys.
/// </summary>
public record ReviewFilterSortOptions(string FilterOption, decimal QuantityThreshold, decimal WeightThreshold, string SortOption, bool HideZeroInventoryEntries)
{
    public static readonly string[] FilterOptions = [MessageKeys.ShowAll, MessageKeys.QtyVariance, MessageKeys.WeightVariance];

    public static readonly string[] SortOptions = [MessageKeys.Item, MessageKeys.QtyVarAscending, MessageKeys.QtyVarDescending];

    public static ReviewFilterSortOptions Default { get; } = new(MessageKeys.ShowAll, 0, 0, MessageKeys.Item, false);

    public IEnumerable<InventoryReviewListItemViewModel> Apply(IEnumerable<InventoryReviewListItemViewModel> items)
    {
        var shown = items.Where(x => !HideZeroInventoryEntries || x.OnHandQuantity != 0 || x.Quantity != 0)
            .Where(x => FilterOption != MessageKeys.QtyVariance || Math.Abs(x.QuantityVariance) >= QuantityThreshold)
            .Where(x => FilterOption != MessageKeys.WeightVariance || Math.Abs(x.InventorySummary.WeightVariancePercent.GetValueOrDefault()) >= WeightThreshold);
        return SortOption == MessageKeys.QtyVarAscending ? shown.OrderBy(x => x.QuantityVariance)
            : SortOption == MessageKeys.QtyVarDescending ? shown.OrderByDescending(x => x.QuantityVariance)
            : shown.OrderBy(x => x.Description);
    }
}
