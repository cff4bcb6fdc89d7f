/*
 * Shows a plant-to-plant transfer with the shared transfer summary behaviour. It changes only the
 * page title and the title key; the header, editing and e-mail come from
 * BaseLoadTruckTransferSummaryViewModel.
 */
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>A transfer from one plant to another being loaded.</summary>
public partial class LoadTruckPlantToPlantTransferSummaryViewModel : BaseLoadTruckTransferSummaryViewModel
{
    public LoadTruckPlantToPlantTransferSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager, loadTruckService)
    {
        PageTitle = localizationManager.GetString(MessageKeys.PlantToPlantSummary);
    }

    protected override string TitleKey => MessageKeys.PlantToPlant;
}
