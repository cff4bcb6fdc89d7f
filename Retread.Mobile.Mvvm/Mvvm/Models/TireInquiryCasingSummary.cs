namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A casing that a tire inquiry found, with its references shown as the texts of the master data
/// (item code, account, shop, size, status...) in the user's language.
/// </summary>
public class TireInquiryCasingSummary
{
    public long Id { get; set; }
    public string? Barcode { get; set; }
    public string? RFID { get; set; }
    public int? WorkOrderNumber { get; set; }
    public short? LineNumber { get; set; }
    public long ItemCodeId { get; set; }
    public string? ItemCode { get; set; }
    public long? AccountId { get; set; }
    public long? AccountLocationId { get; set; }
    public string? AccountLocation { get; set; }
    public string? AccountType { get; set; }
    public string? RetreadShop { get; set; }
    public string? ShopNumber { get; set; }
    public string? BillingShop { get; set; }
    public long? StatusId { get; set; }
    public string? Status { get; set; }
    public bool IsRejected { get; set; }
    public string? RejectCause { get; set; }
    public int? ProductionResult { get; set; }
    public bool IsUseAsIs { get; set; }
    public string? DotAge { get; set; }
    public int? Life { get; set; }
    public string? TireSize { get; set; }
    public string? TireBrand { get; set; }
    public string? TireSeries { get; set; }
    public string? RetreadPatternWidth { get; set; }
    public string? VehicleNumber { get; set; }
    public string? TireTag { get; set; }
    public string? Grade { get; set; }
    public DateTime? CollectedAt { get; set; }

    /// <summary>The delivery date the customer asked for.</summary>
    public DateTime? RequestedBy { get; set; }
}
