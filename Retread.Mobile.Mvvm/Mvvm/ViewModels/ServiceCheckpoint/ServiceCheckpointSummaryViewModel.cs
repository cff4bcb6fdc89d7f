/*
 * Works one scanned casing at the checkpoint. OnNavigatingTo fills ServiceListItems from the
 * services given. The add, edit and remove commands keep at most one line per service id, with
 * LineNumbers running 1 to n, and Pass sends those lines through CompleteAsync and prints a passed
 * label. The Other menu can open the details modal (edit or fail) or the item code modal, then
 * replace ScannedCasing with the augmented casing each returns. It can also complete SendToPlant
 * or ResetCasing after a confirmation. CompleteAsync and PrintLabelAsync read ScannedCasing and
 * _shop, so both must come from the navigation parameter before any command runs.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

/// <summary>
/// One casing at the checkpoint: the services done on it, then Pass (with the service label), or
/// one of the other outcomes: fail, send to plant, reset, a new item code, changed details.
/// </summary>
public partial class ServiceCheckpointSummaryViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IServiceCheckpointService serviceCheckpointService,
    IMasterDataService masterDataService,
    IUserSessionService userSessionService,
    IUserSettingsService userSettingsService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// The shop passed in. Services are recorded against it, and printer settings and label
    /// printing are read for it.
    /// </summary>
    private RetreadShop _shop = new();

    /// <summary>
    /// Replaced after each modal that returns a changed casing, so later completions and labels use
    /// the casing as the server last returned it.
    /// </summary>
    [ObservableProperty]
    private ServiceCheckpointCasing? _scannedCasing;

    [ObservableProperty] private string? _rtdLabel;
    [ObservableProperty] private string? _dotAgeLabel;
    [ObservableProperty] private string? _timesRetreadedLabel;
    [ObservableProperty] private string? _addServiceLabel;
    [ObservableProperty] private string? _emptyListLabel;
    [ObservableProperty] private string? _otherLabel;
    [ObservableProperty] private string? _passLabel;

    /// <summary>
    /// The service lines shown and sent on Pass. Each line's Id is a service id, and LineNumber is
    /// its 1-based position.
    /// </summary>
    public ObservableCollection<ServiceCheckpointSummaryItemViewModel> ServiceListItems { get; } = [];

    private long UserId => userSessionService.CurrentUserContext.User.Id;

    /// <summary>
    /// The parameter is the casing, the services it already has and the shop.
    /// </summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.ServiceCheckpoint);
        RtdLabel = LocalizationManager.GetString(MessageKeys.RTD);
        DotAgeLabel = LocalizationManager.GetString(MessageKeys.DOTAge);
        TimesRetreadedLabel = LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);
        AddServiceLabel = LocalizationManager.GetString(MessageKeys.AddService);
        EmptyListLabel = LocalizationManager.GetString(MessageKeys.AddServiceToStart);
        OtherLabel = LocalizationManager.GetString(MessageKeys.Other);
        PassLabel = LocalizationManager.GetString(MessageKeys.Pass);

        // A parameter of any other shape leaves the page with no casing and no lines.
        if (parameter is (ServiceCheckpointCasing casing, List<CasingService> services, RetreadShop shop))
        {
            (ScannedCasing, _shop) = (casing, shop);
            // Names are looked up by service id. An id missing from the master data shows a blank
            // name.
            var names = (await masterDataService.GetRetreaderServicesAsync()).ToDictionary(x => x.Id, x => x.ServiceName);
            // Lines are numbered as they are added, so three services get 1, 2 and 3.
            foreach (var service in services)
                ServiceListItems.Add(new() { Id = service.ServiceId, ServiceName = names.GetValueOrDefault(service.ServiceId, string.Empty), Quantity = service.ServiceQuantity, LineNumber = ServiceListItems.Count + 1 });
        }

        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task ShowPageOptionsAsync()
    {
        if (await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseAnAction), MessageKeys.PrinterSettings) == MessageKeys.PrinterSettings)
            await NavigationService.PushAsync<ServiceCheckpointPrinterSettingsViewModel, RetreadShop>(_shop);
    }

    [RelayCommand]
    private async Task AddServiceAsync()
    {
        // A null parameter opens the service modal for a new line. A null result means nothing was
        // chosen.
        var item = await NavigationService.PushModalAsync<SelectCasingServiceViewModel, ServiceCheckpointSummaryItemViewModel?, ServiceCheckpointSummaryItemViewModel>(null);
        if (item is not null && await IsNewServiceAsync(item, null))
        {
            // A new line always goes last, so its number is the count plus one.
            item.LineNumber = ServiceListItems.Count + 1;
            ServiceListItems.Add(item);
        }
    }

    [RelayCommand]
    private async Task GoToEditAsync(ServiceCheckpointSummaryItemViewModel item)
    {
        var edited = await NavigationService.PushModalAsync<SelectCasingServiceViewModel, ServiceCheckpointSummaryItemViewModel, ServiceCheckpointSummaryItemViewModel>(item);
        // The index is taken after the modal closes. When the item is no longer in the list it is
        // -1, and nothing is replaced.
        var index = ServiceListItems.IndexOf(item);
        // The item being edited is passed as replaced, so keeping the same service with another
        // quantity is not counted as a duplicate.
        if (edited is not null && index >= 0 && await IsNewServiceAsync(edited, item))
            ServiceListItems[index] = edited;
    }

    [RelayCommand]
    private async Task RemoveServiceAsync(ServiceCheckpointSummaryItemViewModel item)
    {
        if (await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.AreYouSureYouWantToRemoveThisService),
            LocalizationManager.GetString(MessageKeys.RemoveServiceItem),
            LocalizationManager.GetString(MessageKeys.Yes),
            LocalizationManager.GetString(MessageKeys.No)))
        {
            ServiceListItems.Remove(item);
            for (var i = 0; i < ServiceListItems.Count; i++)
                ServiceListItems[i].LineNumber = i + 1;
        }
    }

    [RelayCommand]
    private async Task ShowItemOptionsAsync(ServiceCheckpointSummaryItemViewModel item)
    {
        // Remove is passed in the second argument as well as among the actions. The answer is
        // compared with the keys.
        var action = await NavigationService.ShowActionSheetAsync(item.ServiceName, [MessageKeys.Remove], MessageKeys.Edit, MessageKeys.Remove);
        if (action == MessageKeys.Edit)
            await GoToEditAsync(item);
        else if (action == MessageKeys.Remove)
            await RemoveServiceAsync(item);
    }

    [RelayCommand]
    private async Task PassCasingServicesAsync()
    {
        // One CasingService per line, stamped with the casing, this shop and the current user as
        // the one who did the service.
        var services = ServiceListItems.Select(x => new CasingService
        {
            CasingId = ScannedCasing!.Id,
            ServiceId = x.Id,
            ServiceQuantity = x.Quantity,
            ServiceShopId = _shop.Id,
            ServiceBy = UserId,
        }).ToList();
        // When completion fails, CompleteAsync has already shown the error, and the page stays as
        // it is.
        if (!await CompleteAsync(ServiceCheckpointType.Pass, services))
            return;

        // The passed label prints only after the Pass completed, with isPassed true.
        await PrintLabelAsync(true);
        await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.CasingPassedSuccessfully));
        await NavigationService.PopAsync();
    }

    [RelayCommand]
    private async Task OtherCasingServicesAsync()
    {
        var action = await NavigationService.ShowActionSheetAsync(
            LocalizationManager.GetString(MessageKeys.ChooseAnAction),
            [MessageKeys.Fail],
            MessageKeys.Fail, MessageKeys.SendToPlant, MessageKeys.BarcodeReset, MessageKeys.AssignNewItemCode, MessageKeys.EditCasingDetails);

        if (action == MessageKeys.Fail || action == MessageKeys.EditCasingDetails)
        {
            var isFailed = action == MessageKeys.Fail;
            // Fail and edit share the details modal, and the flag decides which one it is. A null
            // result means it was closed without saving.
            var casing = await NavigationService.PushModalAsync<ServiceCheckpointCasingDetailsViewModel, (ServiceCheckpointCasing, RetreadShop, bool), Casing>((ScannedCasing!, _shop, isFailed));
            if (casing is null)
                return;

            // The returned casing is augmented again before it replaces the shown one.
            ScannedCasing = await serviceCheckpointService.AugmentCasing(casing);
            if (isFailed)
            {
                // The details page has already completed the Fail request, so here only the failed
                // label is printed and the page closes.
                await PrintLabelAsync(false);
                await NavigationService.PopAsync();
            }
        }
        else if (action == MessageKeys.AssignNewItemCode)
        {
            // The item code modal returns the changed casing, or null when it was closed without
            // saving.
            var casing = await NavigationService.PushModalAsync<ServiceCheckpointSelectItemCodeViewModel, ServiceCheckpointCasing, Casing>(ScannedCasing!);
            if (casing is not null)
                ScannedCasing = await serviceCheckpointService.AugmentCasing(casing);
        }
        else if ((action == MessageKeys.SendToPlant || action == MessageKeys.BarcodeReset)
            && await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.SelectConfirmToCompleteTheServiceCheckpointRequest),
                LocalizationManager.GetString(action),
                LocalizationManager.GetString(MessageKeys.Confirm),
                LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            // Send to plant closes the page on success. A reset keeps it open with an empty
            // service list.
            if (action == MessageKeys.SendToPlant)
            {
                if (await CompleteAsync(ServiceCheckpointType.SendToPlant, []))
                    await NavigationService.PopAsync();
            }
            else if (await CompleteAsync(ServiceCheckpointType.ResetCasing, []))
            {
                // The server drops the casing's services and puts it back at the start of the checkpoint.
                ServiceListItems.Clear();
                await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.BarcodeReset));
            }
        }
    }

    private async Task<bool> IsNewServiceAsync(ServiceCheckpointSummaryItemViewModel item, ServiceCheckpointSummaryItemViewModel? replaced)
    {
        // A duplicate is any other line, apart from the one being replaced, with the same service
        // Id.
        if (!ServiceListItems.Any(x => x != replaced && x.Id == item.Id))
            return true;

        // The warning names the service, and the caller adds or replaces nothing.
        await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.ServiceItemExists), item.ServiceName);
        return false;
    }

    private async Task<bool> CompleteAsync(ServiceCheckpointType type, List<CasingService> services)
    {
        // IsBusy is set only around the request.
        IsBusy = true;
        // The request carries the type, the given services and the casing's Casing. Pass sends the
        // lines, while send to plant and reset send an empty list.
        var completed = await serviceCheckpointService.CompleteServiceCheckpointRequest(new CompleteServiceCheckpointQuery
        {
            ServiceCheckpointType = type,
            CasingServices = services,
            Casing = ScannedCasing!.Casing,
        });
        IsBusy = false;
        // On false the generic error dialog is shown, and the caller gets false.
        if (!completed)
        {
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage),
                LocalizationManager.GetString(MessageKeys.Error));
        }

        return completed;
    }

    /// <summary>
    /// With auto-print on for the shop the label prints at once; otherwise only when the user asks
    /// for it. It goes to the user's default printer of the shop.
    /// </summary>
    private async Task PrintLabelAsync(bool isPassed)
    {
        if (!await userSettingsService.GetAutoPrintSettingAsync(UserId, _shop.Id)
            && !await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.DoYouWantToPrintALabel),
                LocalizationManager.GetString(MessageKeys.PrintLabel),
                LocalizationManager.GetString(MessageKeys.Print),
                LocalizationManager.GetString(MessageKeys.No)))
        {
            return;
        }

        // Prints to the default printer stored for the user and this shop, with a snapshot of the
        // current lines and the pass or fail flag.
        var printerId = await userSettingsService.GetDefaultPrinterSettingAsync(UserId, _shop.Id);
        var (success, errorMessage) = await serviceCheckpointService.PrintLabelAsync(ScannedCasing!, [.. ServiceListItems], isPassed, printerId);
        // A failed print shows the service's own error text. The checkpoint outcome already
        // completed stays as it is.
        if (!success)
            await NavigationService.ShowDialogAsync(errorMessage, LocalizationManager.GetString(MessageKeys.CannotPrintLabel));
    }
}
