/*
 * Gives the page a parameterless constructor and one that also binds a supplied view model.
 */
#nullable disable
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class DuplicateBarcodeListView : BaseContentPage
{
    public DuplicateBarcodeListView() =>
        InitializeComponent();

    /// <summary>
    /// Chains to this() first, so InitializeComponent runs before BindingContext is assigned.
    /// </summary>
    public DuplicateBarcodeListView(DuplicateBarcodeListViewModel vm)
        : this() =>
        BindingContext = vm;
}
