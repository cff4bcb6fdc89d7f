/*
 * Lists the casings of a note whose requested new barcodes other casings already hold, and lets
 * the user give each one a replacement. OnNavigatingTo unpacks the note and its duplicates into
 * row view models and keeps the note for later uploads. ReconcileListItemAsync checks a typed
 * barcode with the server, uploads the casing and marks the row reconciled. DoneAsync closes the
 * modal with true only when no row is left unreconciled, so navigation must come before either
 * command.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// The casings of a note whose new barcodes other casings already hold (the parameter: the note
/// and those casings). Each is given a replacement barcode, which the server takes; done goes back
/// (true) once every one is resolved.
/// </summary>
public partial class MoveCasingsDuplicateBarcodeListViewModel : BaseViewModel
{
    private readonly IMoveCasingDeliveryNoteService _moveCasingService;
    private DeliveryNoteSummary _note;

    [ObservableProperty] private string _documentTitle;

    public MoveCasingsDuplicateBarcodeListViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IMoveCasingDeliveryNoteService moveCasingService)
        : base(navigationService, localizationManager)
    {
        _moveCasingService = moveCasingService;
        PageTitle = localizationManager.GetString(MessageKeys.DuplicateBarcode);
        HeaderLine1 = localizationManager.GetString(MessageKeys.TheFollowingBarcodesExistInTheSystem);
        HeaderLine2 = localizationManager.GetString(MessageKeys.ClickOnEachCasingToAssignANewBarcode);
        OriginalBarcodeText = localizationManager.GetString(MessageKeys.OriginalBarcode);
    }

    public string HeaderLine1 { get; }
    public string HeaderLine2 { get; }
    public string OriginalBarcodeText { get; }

    public ObservableRangeCollection<MoveCasingsDuplicateBarcodeListItemViewModel> DuplicateBarcodes { get; } = [];

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // Any other parameter shape leaves the note and list as they were, and the base call still
        // runs.
        if (parameter is ValueTuple<DeliveryNoteSummary, List<MoveCasingsDuplicatedBarcode>> (var note, var duplicates))
        {
            _note = note;
            DocumentTitle = $"{LocalizationManager.GetString(MoveCasingNotes.TitleKey(note))} {note.DeliveryNoteNumber}";
            DuplicateBarcodes.ReplaceRange(duplicates.Select(x => new MoveCasingsDuplicateBarcodeListItemViewModel
            {
                Casing = x.Casing,
                NewBarcode = x.Barcode,
                OldBarcode = x.Casing.Barcode,
                SequenceNumber = x.Casing.LineNumber ?? 0,
                TireSize = x.Casing.TireSize,
                TireBrand = x.Casing.TireBrand,
                RetreadSummary = x.Casing.RequestedPattern,
                FinishedGoodsCode = x.Casing.FinishedGoodItemTwoOrThreePartCode,
                DuplicateSummary = string.Join(Environment.NewLine, x.Duplicates.Select(d => string.Join(" ",
                    new[] { d.RetreadShopName, d.WorkOrderNumber > 0 ? $"{d.WorkOrderNumber}-{d.WorkOrderLine:000}" : null, d.AccountLocationName }.Where(s => !string.IsNullOrEmpty(s))))),
            }));
        }

        return base.OnNavigatingTo(parameter);
    }

    /// <summary>Gives the casing a replacement barcode that no other casing holds.</summary>
    [RelayCommand]
    private async Task ReconcileListItemAsync(MoveCasingsDuplicateBarcodeListItemViewModel item)
    {
        // Nothing happens for a null or already reconciled row, or when the dialog returns null or
        // empty text.
        if (item == null || item.IsReconciled
            || await NavigationService.ShowEnterBarcodeDialogAsync(LocalizationManager.GetString(MessageKeys.EnterReplacementBarcode)) is not { Length: > 0 } barcode)
        {
            return;
        }

        // The barcode is written onto the casing before the checks because both service calls take
        // the casing itself. previous lets the old value be put back if either call fails.
        var previous = item.Casing.NewBarcode;
        item.Casing.NewBarcode = barcode.Trim();
        try
        {
            // The upload runs only when the duplicate check finds no conflicts. Conflicts, an
            // unsuccessful upload and an HttpRequestException all fall through to the restore and
            // the same already-in-use dialog.
            if ((await _moveCasingService.CheckForDuplicateBarcodesAsync([item.Casing])).Count == 0
                && (await _moveCasingService.UploadMoveCasingCasingAsync(_note, item.Casing)).IsSuccess)
            {
                // The row shows the trimmed barcode rather than the raw dialog text.
                item.NewBarcode = item.Casing.NewBarcode;
                item.IsReconciled = true;
                return;
            }
        }
        catch (HttpRequestException)
        {
        }

        item.Casing.NewBarcode = previous;
        await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.AlreadyInUse), barcode);
    }

    [RelayCommand]
    private async Task DoneAsync()
    {
        // An empty list passes straight through and closes with true.
        if (DuplicateBarcodes.Any(x => !x.IsReconciled))
        {
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(MessageKeys.PleaseResolveAllDuplicateBarcodeErrorsBeforeSaving),
                LocalizationManager.GetString(MessageKeys.DuplicateBarcodeNotReconciled));
            return;
        }

        await NavigationService.PopModalAsync(true);
    }
}
