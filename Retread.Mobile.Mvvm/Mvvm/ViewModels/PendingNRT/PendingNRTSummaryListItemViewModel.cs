namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

/// <summary>A scanned casing of the review, with its tire and disposition.</summary>
public class PendingNRTSummaryListItemViewModel : BaseListItemViewModel
{
    public long CasingId { get; set; }
    public string Barcode { get; set; } = string.Empty;
    public bool IsScanned { get; set; }
    public string? TireSize { get; set; }
    public string? Brand { get; set; }
    public string? Series { get; set; }
    public string Disposition { get; set; } = string.Empty;
    public string SequenceNumber { get; set; } = string.Empty;

    /// <summary>Size, brand and series, the blank ones left out.</summary>
    public string SizeBrandPattern => string.Join(" ", new[] { TireSize, Brand, Series }.Where(x => !string.IsNullOrWhiteSpace(x)));
}
