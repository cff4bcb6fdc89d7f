/*
 * Fills the header of a transfer summary (from and to locations, requested delivery date) from the
 * note and sends editing and e-mail for every transfer kind to the shared transfer screens. The
 * internal, plant-to-plant and pending NRT summaries add only a page title and a title key.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>A transfer between shops being loaded: where from, where to and when.</summary>
public abstract partial class BaseLoadTruckTransferSummaryViewModel : BaseLoadTruckSummaryViewModel
{
    [ObservableProperty] private string _fromLocationDisplay;
    [ObservableProperty] private string _toLocationDisplay;
    [ObservableProperty] private string _requestedDeliveryDateDisplay;

    protected BaseLoadTruckTransferSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager, loadTruckService)
    {
    }

    protected override void ShowHeader(DeliveryNoteSummary note)
    {
        // The header comes from the same transfer list item the document list builds, so both
        // format the locations and date alike.
        var item = LoadTruckDocumentItems.Transfer(note, LocalizationManager);
        FromLocationDisplay = item.FromLocationDisplay;
        ToLocationDisplay = item.ToLocationDisplay;
        RequestedDeliveryDateDisplay = item.RequestedDeliveryDateDisplay;
    }

    protected override Task EditAsync() => NavigationService.PushAsync<AddEditTransferViewModel, DeliveryNoteSummary>(Note);

    /// <summary>
    /// The e-mail page gets a transfer list item built from the current note, and its result is
    /// returned unchanged.
    /// </summary>
    protected override Task<DeliveryNoteEmailReportHistory> ComposeEmailAsync()
        => NavigationService.PushModalAsync<LoadTruckTransferEmailViewModel, BaseDocumentListItemViewModel, DeliveryNoteEmailReportHistory>(
            LoadTruckDocumentItems.Transfer(Note, LocalizationManager));
}
