using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A delivery note as the document lists and summaries show it: the note's own fields with the
/// names of its account, location and shops, and its casing counts.
/// </summary>
public class DeliveryNoteSummary
{
    public long Id { get; set; }

    /// <summary>The note came from the server (it has a number there), not made on the device.</summary>
    public bool IsFromWeb { get; set; }

    public long RetreadShopId { get; set; }
    public string DeliveryNoteNumber { get; set; }
    public DeliveryNoteType DeliveryNoteType { get; set; }
    public CasingGroup? CasingGroup { get; set; }
    public long? AccountId { get; set; }
    public long? AccountLocationId { get; set; }
    public string AccountName { get; set; }
    public string AccountLocationName { get; set; }
    public string AccountType { get; set; }
    public string AddressLine1 { get; set; }
    public string AddressLine2 { get; set; }
    public string City { get; set; }
    public string Region { get; set; }
    public string PostalCode { get; set; }
    public DateTime? DeliveryDate { get; set; }
    public int? CasingCount { get; set; }
    public int? ProcessedCasingCount { get; set; }
    public long? OriginShopId { get; set; }
    public string OriginShopName { get; set; }
    public long? DestinationShopId { get; set; }
    public string DestinationShopName { get; set; }
    public string DealerDOT { get; set; }
    public string DealerDOTName { get; set; }

    // The move-casing notes: the external dealer of an export, the note's instruction, and when
    // the server made and closed it.
    public int? DestinationDealerDOTId { get; set; }
    public string SpecialInstruction { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? CompletedAt { get; set; }
}
