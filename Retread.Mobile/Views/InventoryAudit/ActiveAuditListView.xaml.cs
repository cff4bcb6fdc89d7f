/*
 * Builds the active audit list page from its XAML, passing the navigation service to the base
 * page.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class ActiveAuditListView : BaseContentPage
{
    public ActiveAuditListView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();

        // Subscribed after InitializeComponent, so any binding context the XAML itself sets does
        // not reach this handler.
        BindingContextChanged += OnBindingContextChanged;
    }
}
