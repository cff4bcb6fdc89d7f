namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A work order casing.</summary>
    public class WorkOrderCasing : Retread.Mobile.Api.Models.Casing
    {
    }
}
