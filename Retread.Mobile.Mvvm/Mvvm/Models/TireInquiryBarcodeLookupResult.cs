namespace Retread.Mobile.Mvvm.Models;

/// <summary>What a barcode's inquiry found: the casing, or the message telling why there is none.</summary>
public class TireInquiryBarcodeLookupResult
{
    public bool IsFound => Casing != null;
    public TireInquiryCasingSummary? Casing { get; set; }
    public string? Message { get; set; }
}
