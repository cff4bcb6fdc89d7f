namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>The work orders of one account, under its name.</summary>
public class GroupedWorkOrder(string key, IEnumerable<WorkOrderListItemViewModel> workOrders) : List<WorkOrderListItemViewModel>(workOrders)
{
    public string Key { get; } = key;

    public string GroupName => Key;
}
