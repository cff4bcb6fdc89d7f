using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A document casings are received on (work order or transfer note), with the account and shop
/// names the screens show (the API gives ids only).
/// </summary>
public class ReceivingSessionDocument : ReceivingDocumentSummary
{
    public string? AccountName { get; set; }
    public string? AccountLocation { get; set; }
    public string? AccountType { get; set; }
    public string? OriginShopName { get; set; }
    public string? DestinationShopName { get; set; }
}
