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

        // The XAML's row template is empty: its rows are those LoadDataTemplate builds.
        ((DataTemplate)Resources["DuplicateBarcodeItemTemplate"]).LoadTemplate = ((DataTemplate)LoadDataTemplate()).LoadTemplate;
    }
}
