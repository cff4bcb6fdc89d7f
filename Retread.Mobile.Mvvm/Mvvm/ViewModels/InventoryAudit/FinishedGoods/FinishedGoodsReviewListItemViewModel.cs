/*
 * Holds one row of a finished-goods inventory audit review: the CommunityToolkit generator turns
 * each annotated field into a property that raises change notifications, and setting Grade also
 * notifies GradeFormatted.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsReviewListItemViewModel : BaseListItemViewModel
{
    public TireInventorySummary TireInventorySummary { get; set; } = null!;

    #region Observable Properties

    [ObservableProperty]
    string _itemCode = null!;

    [ObservableProperty]
    string _tireSize = null!;
    
    [ObservableProperty]
    string _retreadTirePattern = null!;

    /// <summary>
    /// GradeFormatted is computed from Grade, so this attribute makes bindings re-read it whenever
    /// Grade changes.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(GradeFormatted))]
    [ObservableProperty]
    string _grade = null!;

    [ObservableProperty]
    long _scannedQuantity;

    [ObservableProperty]
    long _onHandQuantity;

    [ObservableProperty]
    long _quantityVariance;

    [ObservableProperty]
    string _finishedGoodItemTwoOrThreePartCode = null!;

    [ObservableProperty]
    bool _needsReview;

    #endregion

    #region Calculated Props

    /// <summary>
    /// An empty or whitespace grade shows nothing, while a grade of B shows (B).
    /// </summary>
    public string GradeFormatted => 
        string.IsNullOrWhiteSpace(Grade)
            ? string.Empty
            : $"({Grade})";

    public decimal VarianceAsDecimal =>
        (decimal)QuantityVariance;

    #endregion
}
