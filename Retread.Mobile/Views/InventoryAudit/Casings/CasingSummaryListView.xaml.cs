/*
 * Page code-behind that passes the navigation service to its base page, then loads the
 * XAML-defined layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingSummaryListView : BaseContentPage
{
    public CasingSummaryListView(INavigationService navigationService) : base(navigationService)
    {
        this.InitializeComponent();
    }
}
