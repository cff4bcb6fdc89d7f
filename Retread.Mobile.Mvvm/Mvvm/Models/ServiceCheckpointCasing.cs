using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A casing at the service checkpoint as its screens show it: the server's casing with the names
/// of its master data (item code, account location, tire, status) filled in.
/// </summary>
public class ServiceCheckpointCasing
{
    public long Id { get; set; }

    public string Barcode { get; set; } = string.Empty;

    public string ItemCode { get; set; } = string.Empty;

    public bool IsLocal { get; set; }

    public string AccountLocation { get; set; } = string.Empty;

    /// <summary>Size, brand and pattern.</summary>
    public string TireDetails { get; set; } = string.Empty;

    /// <summary>Work order number and line.</summary>
    public string WorkOrderDetails { get; set; } = string.Empty;

    /// <summary>Week and two-digit year ("1220"); empty when the casing has none.</summary>
    public string DotAge { get; set; } = string.Empty;

    public int? Life { get; set; }

    public string Status { get; set; } = string.Empty;

    public decimal? RTD { get; set; }

    public Casing Casing { get; set; } = new();
}
