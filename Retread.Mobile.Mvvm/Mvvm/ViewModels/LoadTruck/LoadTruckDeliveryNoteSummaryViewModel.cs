/*
 * Shows a delivery note on its summary page. The header holds the account name, location, account
 * type and delivery date, editing goes to the delivery note editor and e-mail goes to the delivery
 * note e-mail page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>A delivery note to a customer (fleet or dealer) being loaded.</summary>
public partial class LoadTruckDeliveryNoteSummaryViewModel : BaseLoadTruckSummaryViewModel
{
    [ObservableProperty] private string _accountName;
    [ObservableProperty] private string _accountLocationName;
    [ObservableProperty] private string _deliveryDateDisplay;
    [ObservableProperty] private string _accountType;

    public LoadTruckDeliveryNoteSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager, loadTruckService)
    {
        PageTitle = localizationManager.GetString(MessageKeys.lblDeliveryNoteSummary);
    }

    protected override string TitleKey => MessageKeys.DeliveryNote;

    protected override void ShowHeader(DeliveryNoteSummary note)
    {
        // Only the delivery date is taken from the list item, for its formatting; the account
        // fields are copied straight from the note.
        var item = LoadTruckDocumentItems.DeliveryNote(note, LocalizationManager);
        AccountName = note.AccountName;
        AccountLocationName = note.AccountLocationName;
        DeliveryDateDisplay = item.DeliveryDateDisplay;
        AccountType = note.AccountType;
    }

    protected override Task EditAsync() => NavigationService.PushAsync<AddEditDeliveryNoteViewModel, DeliveryNoteSummary>(Note);

    /// <summary>
    /// The e-mail page is pushed with a delivery note list item built from the current note, and
    /// its result, a report or null, is returned as is.
    /// </summary>
    protected override Task<DeliveryNoteEmailReportHistory> ComposeEmailAsync()
        => NavigationService.PushModalAsync<LoadTruckDeliveryNoteEmailViewModel, DeliveryNoteListItemViewModel, DeliveryNoteEmailReportHistory>(
            LoadTruckDocumentItems.DeliveryNote(Note, LocalizationManager));
}
