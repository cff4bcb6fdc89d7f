using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>A work order casing with the names of what its ids point at, for lists and copies.</summary>
public class WorkOrderCasingSummary : WorkOrderCasing
{
    public string? ItemCode { get; set; }
    public string? TireSize { get; set; }
    public string? TireBrand { get; set; }
    public string? TireSeries { get; set; }
    public string? RequestedPattern { get; set; }
    public string? RequestedPCTWidth { get; set; }
    public string? WheelTypeName { get; set; }
}
