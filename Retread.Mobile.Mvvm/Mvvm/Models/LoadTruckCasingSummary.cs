namespace Retread.Mobile.Mvvm.Models;

/// <summary>A casing loaded (or to load) on a load-truck note.</summary>
public class LoadTruckCasingSummary : CasingSummary
{
    /// <summary>The casing's own id; Id is the same casing as it stands on the note.</summary>
    public long CasingId { get; set; }
    public bool IsMountedWheel { get; set; }
    public string AccountLocationName { get; set; }
}
