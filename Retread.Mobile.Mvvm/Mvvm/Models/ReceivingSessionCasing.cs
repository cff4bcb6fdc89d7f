using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A casing of a receiving session: the API's receiving casing with the names the lists show (the
/// API gives ids only). Not the API's ReceivingSessionCasing, which is the upload's casing and
/// document reference.
/// </summary>
public class ReceivingSessionCasing : ReceivingCasingSummary
{
    public string? ItemCode { get; set; }

    /// <summary>The DOT week and two-digit year, e.g. "2320".</summary>
    public string? DotAge { get; set; }

    public string? TireSizeName { get; set; }
    public string? TireBrandName { get; set; }
    public string? TirePatternName { get; set; }
    public string? RetreadPatternName { get; set; }
    public string? RetreadWidthName { get; set; }
}
