/*
 * Builds the work order page from an injected view model, binding to it before the markup loads.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditWorkOrderView : BaseContentPage
{
    public AddEditWorkOrderView(AddEditWorkOrderViewModel model)
    {
        BindingContext = model;
        Page = model;

        InitializeComponent();
    }
}
