using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// The answer to a barcode on a move-casing note: the casing, or the refusal with its error code
/// and, when several casings hold the barcode, those casings.
/// </summary>
public class MoveCasingBarcodeLookupResult
{
    public bool IsSuccess => ErrorCode is null or ErrorCodes.Success;
    public int? ErrorCode { get; set; }
    public string ErrorMessage { get; set; }
    public MoveCasingCasingSummary Casing { get; set; }
    public List<DeliveryNoteCasing> DuplicateCasings { get; set; } = [];
}
