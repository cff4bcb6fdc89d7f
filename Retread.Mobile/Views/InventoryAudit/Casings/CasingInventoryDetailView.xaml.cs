/*
 * Page that passes the navigation service to its base page and then builds its XAML-declared
 * layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingInventoryDetailView : BaseContentPage
{
    public CasingInventoryDetailView(INavigationService navigationService)
        : base(navigationService)
	{
		InitializeComponent();
	}
}
