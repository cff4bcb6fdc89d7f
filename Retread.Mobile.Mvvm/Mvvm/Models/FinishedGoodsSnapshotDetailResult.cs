using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A finished-goods audit scan: the snapshot detail that was scanned, and the other casings that
/// share its barcode (the user picks one of them, then scans again by casing id).
/// </summary>
public class FinishedGoodsSnapshotDetailResult
{
    public FinishedGoodsSnapshotDetail FinishedGoodsSnapshotDetail { get; set; } = null!;

    public List<FinishedGoodsSnapshotDetail> DuplicateBarcodeList { get; set; } = [];
}
