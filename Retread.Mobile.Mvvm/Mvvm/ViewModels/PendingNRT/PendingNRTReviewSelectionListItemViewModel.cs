namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

/// <summary>An open review of the site: its account, location, start and scanned casing count.</summary>
public class PendingNRTReviewSelectionListItemViewModel : BaseListItemViewModel
{
    public long HeaderId { get; set; }
    public string AccountName { get; set; } = string.Empty;
    public string LocationName { get; set; } = string.Empty;
    public string StartDate { get; set; } = string.Empty;
    public int CasingCount { get; set; }
    public string AccountTypeLabel { get; set; } = string.Empty;
}
