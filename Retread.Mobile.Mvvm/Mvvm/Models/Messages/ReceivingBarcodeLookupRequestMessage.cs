namespace Retread.Mobile.Mvvm.Models.Messages;

/// <summary>
/// One casing to look up for receiving: by its id when known, else by its barcode.
/// </summary>
public class ReceivingBarcodeLookupRequestMessage
{
    public long? CasingId { get; set; }
    public string? Barcode { get; set; }
}
