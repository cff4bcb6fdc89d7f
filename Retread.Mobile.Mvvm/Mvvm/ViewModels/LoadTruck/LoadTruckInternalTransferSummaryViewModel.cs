/*
 * Shows an internal transfer with the shared transfer summary behaviour. Everything but the page
 * title and the title key comes from BaseLoadTruckTransferSummaryViewModel, including the header,
 * editing and the e-mail page.
 */
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>An internal transfer, within a plant or to a storage location, being loaded.</summary>
public partial class LoadTruckInternalTransferSummaryViewModel : BaseLoadTruckTransferSummaryViewModel
{
    public LoadTruckInternalTransferSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager, loadTruckService)
    {
        PageTitle = localizationManager.GetString(MessageKeys.InternalTransferSummary);
    }

    protected override string TitleKey => MessageKeys.lblInternalTransfer;
}
