using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsListView : BaseContentPage
{
	/// <summary>
	/// Base stores navigation first; InitializeComponent then builds the page from its XAML.
	/// </summary>
	public FinishedGoodsListView(INavigationService navigationService) : base(navigationService)
	{
		InitializeComponent();

		// The XAML's row template repeats the page header: its rows are those ItemDataTemplate builds.
		((DataTemplate)Resources["FinishedGoodsListItemTemplate"]).LoadTemplate = () => new ItemDataTemplate { parentValues = [this] }.LoadDataTemplate();
	}
}
