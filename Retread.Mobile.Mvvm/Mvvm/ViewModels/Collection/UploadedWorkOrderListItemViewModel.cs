namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>One uploaded work order: its number, account and when it was uploaded.</summary>
public class UploadedWorkOrderListItemViewModel : BaseListItemViewModel
{
    public long Id { get; set; }
    public string? WorkOrderLabel { get; set; }
    public string? WorkOrderNumber { get; set; }
    public string? AccountName { get; set; }
    public string? AccountLocationName { get; set; }
    public string? UploadedLabel { get; set; }
    public DateTime? CollectedDate { get; set; }
    public string? AccountTypeLabel { get; set; }
}
