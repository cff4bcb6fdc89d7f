using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Collection;

/// <summary>
/// Provides a view optimized for collection work order management.
/// </summary>
/// <param name="workOrderViewModel">The view model for the view.</param>
public partial class AddEditWorkOrderView(AddEditWorkOrderViewModel workOrderViewModel)
    : BaseContentPage
{
    /// <summary>
    /// Keeps the constructor's view model for the page's lifetime; it is get-only, so it is never
    /// replaced after construction.
    /// </summary>
    private AddEditWorkOrderViewModel WorkOrderViewModel { get; } = workOrderViewModel;
}
