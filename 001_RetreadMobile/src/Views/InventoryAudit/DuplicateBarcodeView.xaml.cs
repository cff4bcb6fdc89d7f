using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class DuplicateBarcodeView : BaseContentPage
{
	/// <summary>
	/// The navigation service is handed to the base page.
	/// </summary>
	public DuplicateBarcodeView(INavigationService navigationService) : base(navigationService)
    {
        // Builds the XAML header and casing list declared for this page.
        InitializeComponent();
    }
}
