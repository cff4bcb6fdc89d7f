/*
 * Shows one delivery note's casings and records their delivery and sign-off. OnNavigatingTo keeps
 * the note row. OnNavigatedTo reloads the header fields, the tap setting, the casings and the
 * stored signature every time the page shows. Every change of delivered state goes through
 * SetDeliveredAsync, which saves each casing and then recounts. Signing goes through SignAsync,
 * which stores the signature record and refreshes the two sign-off flags through ShowSignature.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;
using Retread.Mobile.Mvvm.ViewModels.Signature;

namespace Retread.Mobile.Mvvm.ViewModels.Delivery;

/// <summary>
/// A pending delivery (the navigation parameter: its list item) with its casings. A casing is
/// marked delivered by scanning or typing its barcode, or by tapping it while delivery by tap is
/// on (a user setting, which the page can switch off for a while); a barcode not on the note is
/// reported. The driver and the customer sign once casings are delivered; a change to what is
/// delivered after that clears the signatures. The note is e-mailed and uploaded from its options.
/// </summary>
public partial class DeliveryDocumentSummaryViewModel : BaseViewModel
{
    private readonly IDeliveryNoteService _deliveryNoteService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;

    [ObservableProperty] private string _deliveryNoteNumber;
    [ObservableProperty] private string _accountName;
    [ObservableProperty] private string _accountLocationName;
    [ObservableProperty] private string _deliveryDateDisplay;
    /// <summary>
    /// Null until the casings load; SignAsync treats null the same as zero.
    /// </summary>
    [ObservableProperty] private int? _scannedCasingCount;
    [ObservableProperty] private int _casingCount;
    [ObservableProperty] private bool _didDriverSignOff;
    [ObservableProperty] private bool _didCustomerSignOff;
    /// <summary>
    /// The stored user setting. _isDeliveryByTapEnabled is the page's current switch, which is
    /// reset from this value each time the page shows.
    /// </summary>
    [ObservableProperty] private bool _isDeliveryByTapSettingEnabled;
    [ObservableProperty] private bool _isDeliveryByTapEnabled;

    public DeliveryDocumentSummaryViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        IDeliveryNoteService deliveryNoteService, IUserSessionService userSessionService, IUserSettingsService userSettingsService)
        : base(navigationService, localizationManager)
    {
        _deliveryNoteService = deliveryNoteService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        DeliveryLabel = localizationManager.GetString(MessageKeys.Delivery);
        DriverSignOffLabel = localizationManager.GetString(MessageKeys.lblDriverSignOff);
        CustomerSignOffLabel = localizationManager.GetString(MessageKeys.lblCustomerSignOff);
        DeliveryByTapEnabledText = localizationManager.GetString(MessageKeys.DeliveryByTapEnabled);
        DeliveryByTapDisabledText = localizationManager.GetString(MessageKeys.DeliveryByTapDisabled);
        EnableText = localizationManager.GetString(MessageKeys.Enable);
        DisableText = localizationManager.GetString(MessageKeys.Disable);
    }

    public string DeliveryLabel { get; }
    public string DriverSignOffLabel { get; }
    public string CustomerSignOffLabel { get; }
    public string DeliveryByTapEnabledText { get; }
    public string DeliveryByTapDisabledText { get; }
    public string EnableText { get; }
    public string DisableText { get; }

    public ObservableRangeCollection<DeliveryCasingListItemViewModel> CasingList { get; } = [];

    /// <summary>The note as the list showed it; its delivered count follows this page's.</summary>
    private DeliveryNoteListItemViewModel Note { get; set; }

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // Any other parameter type leaves Note null, and OnNavigatedTo then loads nothing.
        Note = parameter as DeliveryNoteListItemViewModel;
        return base.OnNavigatingTo(parameter);
    }

    public override async Task OnNavigatedTo()
    {
        if (Note != null)
        {
            DeliveryNoteNumber = Note.DeliveryNoteNumber;
            AccountName = Note.AccountName;
            AccountLocationName = Note.AccountLocationName;
            DeliveryDateDisplay = Note.DeliveryDateDisplay;
            // Read for the signed-in user. The page switch starts from it again on each showing,
            // which undoes an earlier toggle.
            IsDeliveryByTapSettingEnabled = await _userSettingsService.GetDeliveryByClickSettingAsync(_userSessionService.CurrentUserContext.User.Id);
            IsDeliveryByTapEnabled = IsDeliveryByTapSettingEnabled;
            // The list item keeps the casing record itself, so later changes can be written back
            // to it and saved.
            CasingList.ReplaceRange((await _deliveryNoteService.GetDeliveryCasingsAsync(Note.Id)).Select(x => new DeliveryCasingListItemViewModel
            {
                Casing = x,
                Id = x.Id,
                Barcode = x.Barcode,
                Rfid = x.RFID,
                ItemCode = x.ItemCode,
                RowNumber = x.LineNumber?.ToString("000"),
                LineNumber = x.LineNumber?.ToString("000"),
                TireSize = x.TireSize,
                TireBrand = x.TireBrand,
                TireSeries = x.TireSeries,
                RequestedPattern = x.RequestedPattern,
                RequestedPCTWidth = x.RequestedPCTWidth,
                RepairTypeText = x.RepairTypeText,
                IsRejected = x.IsRejected,
                IsScanned = x.IsScanned,
                IsDelivered = x.IsDelivered,
                ScannedAt = x.ScannedAt,
            }));
            CasingCount = CasingList.Count;
            Recount();
            // A note with no stored signature clears both sign-off flags.
            ShowSignature(await _deliveryNoteService.GetSignatureByIdAsync(Note.Id));
        }

        await base.OnNavigatedTo();
    }

    /// <summary>Marks the casing of the barcode delivered; a barcode not on the note is reported.</summary>
    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        // Trimmed first, so spaces around a typed code do not matter; a null or blank code is
        // ignored.
        barcode = barcode?.Trim();
        if (string.IsNullOrEmpty(barcode))
        {
            return;
        }

        // Compared against the casing barcode only, ignoring case; RFID is not searched here.
        var item = CasingList.FirstOrDefault(x => string.Equals(x.Barcode, barcode, StringComparison.OrdinalIgnoreCase));
        if (item == null)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.BarCodeNotFoundFullStop), barcode);
        }
        else if (item.IsScanned)
        {
            // A casing that is already delivered is left as it is.
            await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.CasingWasPreviouslyDelivered));
        }
        else
        {
            await SetDeliveredAsync([item], true);
        }
    }

    /// <summary>A tap marks the casing delivered, or not delivered again, while delivery by tap is on.</summary>
    [RelayCommand]
    private async Task MarkCasingAsDeliveredAsync(DeliveryCasingListItemViewModel item)
    {
        if (item != null && IsDeliveryByTapEnabled)
        {
            // The tap flips the casing's state, so tapping a delivered casing makes it not
            // delivered.
            await SetDeliveredAsync([item], !item.IsScanned);
        }
    }

    [RelayCommand]
    private void DisableDeliveryByTapTapped() => IsDeliveryByTapEnabled = !IsDeliveryByTapEnabled;

    [RelayCommand]
    private Task ShowDriverSignoffAsync() => SignAsync(true);

    [RelayCommand]
    private Task ShowCustomerSignoffAsync() => SignAsync(false);

    [RelayCommand]
    private async Task ShowOptionsAsync()
    {
        var key = await NavigationService.ShowActionSheetAsync(DeliveryNoteNumber,
            MessageKeys.TypeBarcodeToMarkDelivered, MessageKeys.MarkAsDelivered, MessageKeys.MarkAllAsNotDelivered, MessageKeys.EmailNote, MessageKeys.lblUpload);
        if (key == MessageKeys.TypeBarcodeToMarkDelivered)
        {
            await BarcodeScannedAsync(await NavigationService.ShowEnterBarcodeDialogAsync(LocalizationManager.GetString(MessageKeys.TypeBarcodeToMarkDelivered)));
        }
        else if (key == MessageKeys.MarkAsDelivered)
        {
            // Only casings not yet delivered are passed here, and only delivered ones in the next
            // branch, so no casing is saved without a change. An empty set returns before any
            // signature question is asked.
            await SetDeliveredAsync(CasingList.Where(x => !x.IsScanned).ToList(), true);
        }
        else if (key == MessageKeys.MarkAllAsNotDelivered)
        {
            await SetDeliveredAsync(CasingList.Where(x => x.IsScanned).ToList(), false);
        }
        else if (key == MessageKeys.EmailNote)
        {
            // A report is stored only when the e-mail screen hands one back.
            if (await NavigationService.PushModalAsync<DeliveryEmailViewModel, DeliveryNoteListItemViewModel, DeliveryNoteEmailReportHistory>(Note) is { } email)
            {
                await _deliveryNoteService.AddDeliveryNoteEmailReportHistoryAsync(email);
            }
        }
        else if (key == MessageKeys.lblUpload && await DeliveryUpload.UploadAsync(NavigationService, LocalizationManager, _deliveryNoteService, Note.Id))
        {
            // Reached only when the upload reports success; on failure the page stays open.
            await NavigationService.PopAsync();
        }
    }

    /// <summary>Stores the casings as delivered or not; once signed, only after the user agrees to clear the signatures.</summary>
    private async Task SetDeliveredAsync(List<DeliveryCasingListItemViewModel> items, bool delivered)
    {
        // Returning here, before the signature check, keeps the user from being asked to clear
        // signatures when nothing would change.
        if (items.Count == 0)
        {
            return;
        }

        if (DidDriverSignOff || DidCustomerSignOff)
        {
            if (!await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.msgEditDeliveryClearSignature),
                DeliveryLabel,
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No)))
            {
                return;
            }

            // Both signatures are deleted and both flags cleared before any casing is saved.
            // Answering no leaves the casings and the signatures untouched.
            await _deliveryNoteService.DeleteSignatureByIdAsync(Note.Id);
            ShowSignature(null);
        }

        foreach (var item in items)
        {
            // The row and its casing record get the same values, so the list and the saved record
            // agree.
            item.IsScanned = item.IsDelivered = item.Casing.IsScanned = item.Casing.IsDelivered = delivered;
            // The time is in UTC, and it is cleared when a casing goes back to not delivered.
            item.ScannedAt = item.Casing.ScannedAt = delivered ? DateTime.UtcNow : null;
            await _deliveryNoteService.SaveDeliveryCasing(item.Casing);
        }

        Recount();
    }

    /// <summary>
    /// Takes the driver's or the customer's name and signature, once casings are delivered. A
    /// signature taken before is cleared when the user agrees to sign again.
    /// </summary>
    private async Task SignAsync(bool driver)
    {
        // Null and zero both block signing.
        if (ScannedCasingCount is not > 0)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.AddCasingsBeforeSignatures), LocalizationManager.GetString(MessageKeys.SignatureRequired));
            return;
        }

        // A note with no stored record starts a new one, so the first signature creates the
        // record.
        var signature = await _deliveryNoteService.GetSignatureByIdAsync(Note.Id) ?? new DeliverySignature { DeliveryNoteId = Note.Id };
        if (driver ? DidDriverSignOff : DidCustomerSignOff)
        {
            if (!await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.EnteringTheSignatureScreenWillClearTheSignature),
                driver ? DriverSignOffLabel : CustomerSignOffLabel,
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No)))
            {
                return;
            }

            // This party's earlier signature is cleared and saved before the signature screen
            // opens, so cancelling that screen leaves the party unsigned. The other party's
            // signature is kept.
            Keep(signature, driver, null);
            await _deliveryNoteService.AddUpdateSignatureAsync(signature);
            ShowSignature(signature);
        }

        // On a re-sign the name was just cleared, so the name field opens empty.
        var signed = await NavigationService.PushModalAsync<SignatureViewModel, SignatureParameter, SignatureResult>(new SignatureParameter
        {
            PageTitle = driver ? DriverSignOffLabel : CustomerSignOffLabel,
            SigneeName = driver ? signature.DriverName : signature.CustomerName,
            SigneeTitle = LocalizationManager.GetString(driver ? MessageKeys.lblDriverName : MessageKeys.lblCustomerName),
            NameIsRequiredText = LocalizationManager.GetString(driver ? MessageKeys.errDriverNameRequired : MessageKeys.errCustomerNameRequired),
        });
        // A null result means nothing more is stored.
        if (signed != null)
        {
            Keep(signature, driver, signed);
            await _deliveryNoteService.AddUpdateSignatureAsync(signature);
            ShowSignature(signature);
        }
    }

    /// <summary>
    /// A null result clears the party's name and image; otherwise both are taken from the result.
    /// </summary>
    private static void Keep(DeliverySignature signature, bool driver, SignatureResult signed)
    {
        if (driver)
        {
            signature.DriverName = signed?.SigneeName;
            signature.DriverSignature = signed?.SigneeSignatureBytes;
        }
        else
        {
            signature.CustomerName = signed?.SigneeName;
            signature.CustomerSignature = signed?.SigneeSignatureBytes;
        }
    }

    private void ShowSignature(DeliverySignature signature)
    {
        // A party counts as signed by its image bytes alone, not by its name.
        DidDriverSignOff = signature?.DriverSignature != null;
        DidCustomerSignOff = signature?.CustomerSignature != null;
    }

    /// <summary>
    /// Counts the delivered casings and writes the number to both the page and the note row in one
    /// assignment chain.
    /// </summary>
    private void Recount() => ScannedCasingCount = Note.ProcessedCasingCount = CasingList.Count(x => x.IsScanned);
}
