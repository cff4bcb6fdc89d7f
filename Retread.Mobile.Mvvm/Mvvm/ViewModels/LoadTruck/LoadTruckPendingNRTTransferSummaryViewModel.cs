/*
 * Shows a pending NRT transfer with the shared transfer summary behaviour. It sets only its page
 * title, which uses the delivery transfer note summary text, and the PendingNRTTransfer title key.
 */
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>A transfer of casings pending NRT review being loaded.</summary>
public partial class LoadTruckPendingNRTTransferSummaryViewModel : BaseLoadTruckTransferSummaryViewModel
{
    public LoadTruckPendingNRTTransferSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager, loadTruckService)
    {
        PageTitle = localizationManager.GetString(MessageKeys.lblDeliveryTransferNoteSummary);
    }

    protected override string TitleKey => MessageKeys.PendingNRTTransfer;
}
