namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A casing on a delivery note, with the names a list row shows (size, brand, series, requested
/// tread and width, repair).
/// </summary>
public class CasingSummary
{
    public long Id { get; set; }
    public long DeliveryNoteId { get; set; }
    public string Barcode { get; set; }
    public string RFID { get; set; }
    public string ItemCode { get; set; }
    public short? LineNumber { get; set; }
    public string TireSize { get; set; }
    public string TireBrand { get; set; }
    public string TireSeries { get; set; }
    public string RequestedPattern { get; set; }
    public string RequestedPCTWidth { get; set; }
    public string RepairTypeText { get; set; }
    public bool IsRejected { get; set; }
    public bool IsScanned { get; set; }
    public DateTime? ScannedAt { get; set; }
    public bool IsDelivered { get; set; }
}
