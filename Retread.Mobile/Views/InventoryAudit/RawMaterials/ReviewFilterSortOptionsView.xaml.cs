/*
 * Code-behind for a page that passes its navigation service to the base page, then builds its
 * XAML-declared controls.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class ReviewFilterSortOptionsView : BaseContentPage
{
    public ReviewFilterSortOptionsView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
    }
}
