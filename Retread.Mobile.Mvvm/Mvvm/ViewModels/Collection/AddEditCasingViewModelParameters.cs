using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>The casing form's work order, and the casing to edit or the barcode of a new one.</summary>
public class AddEditCasingViewModelParameters
{
    public WorkOrder WorkOrder { get; set; }
    public WorkOrderCasing? Casing { get; set; }
    public string? IncomingBarcode { get; set; }
}
