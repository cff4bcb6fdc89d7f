using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A casing audit scan: the snapshot detail that was scanned, and the other casings that share
/// its barcode (the user picks one of them, then scans again by casing id).
/// </summary>
public class CasingSnapshotDetailResult
{
    public CasingSnapshotDetail CasingSnapshotDetail { get; set; } = null!;

    public List<CasingSnapshotDetail> DuplicateBarcodeList { get; set; } = [];
}
