using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Services;
using Retread.Mobile.ViewModels.InventoryAudit.RawMaterials;
using CommunityToolkit.Maui.Views;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryListView : BaseContentPage
{
    /// <summary>
    /// The navigation service is passed to the base page, so this view has no separate navigation
    /// reference.
    /// </summary>
    public InventoryListView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the controls declared in the XAML, and must run before any named element is used.
        InitializeComponent();
    }
}
