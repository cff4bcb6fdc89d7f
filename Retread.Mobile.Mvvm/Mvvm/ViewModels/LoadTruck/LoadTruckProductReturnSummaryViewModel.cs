/*
 * Shows a product return on its summary page, with the return store and requested date in the
 * header. It overrides the base hooks so uploading asks its own confirmation and reports a
 * product-return success message. Editing goes to the product return editor, and e-mail goes to
 * the transfer e-mail page, which handles product returns too.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>A return of casings to a store being loaded.</summary>
public partial class LoadTruckProductReturnSummaryViewModel : BaseLoadTruckSummaryViewModel
{
    [ObservableProperty] private string _storeDisplay;
    [ObservableProperty] private string _requestedDocDateDisplay;

    public LoadTruckProductReturnSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ILoadTruckDeliveryNoteService loadTruckService)
        : base(navigationService, localizationManager, loadTruckService)
    {
        PageTitle = localizationManager.GetString(MessageKeys.ProductReturn);
    }

    protected override string TitleKey => MessageKeys.ProductReturn;

    protected override bool IsProductReturn => true;

    protected override string UploadedMessageKey => MessageKeys.ProductReturnUploadSuccessful;

    protected override void ShowHeader(DeliveryNoteSummary note)
    {
        // Values come from a product return list item, so they are formatted as in the document
        // list.
        var item = LoadTruckDocumentItems.ProductReturn(note, LocalizationManager);
        StoreDisplay = item.ReturnLocationDisplay;
        RequestedDocDateDisplay = item.RequestedReturnDateDisplay;
    }

    /// <summary>
    /// Replaces the upload confirmation with one worded for product returns; cancelling returns
    /// false.
    /// </summary>
    protected override Task<bool> ConfirmUploadAsync()
        => NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.AreYouSureYouWantToUploadThisProductReturn),
            LocalizationManager.GetString(MessageKeys.UploadNoteTitle),
            LocalizationManager.GetString(MessageKeys.lblUpload),
            LocalizationManager.GetString(MessageKeys.lblCancel));

    protected override Task EditAsync() => NavigationService.PushAsync<AddEditProductReturnViewModel, DeliveryNoteSummary>(Note);

    /// <summary>
    /// The e-mail page gets a product return list item, which it recognizes for the store and
    /// return date.
    /// </summary>
    protected override Task<DeliveryNoteEmailReportHistory> ComposeEmailAsync()
        => NavigationService.PushModalAsync<LoadTruckTransferEmailViewModel, BaseDocumentListItemViewModel, DeliveryNoteEmailReportHistory>(
            LoadTruckDocumentItems.ProductReturn(Note, LocalizationManager));
}
