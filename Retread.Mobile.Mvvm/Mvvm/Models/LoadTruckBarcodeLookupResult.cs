using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// The answer to a scan on a load-truck note: the note that holds the casing now (downloaded when
/// it was on the server only), its casings and the scanned one; or the refusal, with the casings
/// that share the barcode when it is not unique.
/// </summary>
public class LoadTruckBarcodeLookupResult
{
    public bool IsSuccess => ErrorCode is null or ErrorCodes.Success;
    public int? ErrorCode { get; set; }
    public string ErrorMessage { get; set; }
    public DeliveryNoteSummary DeliveryNote { get; set; }
    public List<LoadTruckCasingSummary> Casings { get; set; } = [];
    public LoadTruckCasingSummary ScannedCasing { get; set; }
    public List<DeliveryNoteCasing> DuplicateCasings { get; set; } = [];
    public bool ContainsDuplicates => DuplicateCasings.Count > 0;
    public CasingWrongRetreadShopDetail CasingWrongRetreadShopDetail { get; set; }
    public CasingOwnerNotFoundDetail CasingOwnerNotFoundDetail { get; set; }
}
