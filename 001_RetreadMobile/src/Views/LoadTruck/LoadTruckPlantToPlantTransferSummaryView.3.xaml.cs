using Retread.Mobile.Mvvm.ViewModels.LoadTruck;

namespace Retread.Mobile.Views.LoadTruck
{
	public partial class LoadTruckPlantToPlantTransferSummaryView : BaseContentPage
	{
	}
}
