/*
 * A modal that gives the casing another item code. OnNavigatingTo keeps only item codes available
 * for the retreader and preselects the casing's current one. SaveCasingItemCodeAsync validates,
 * sends a copy of the casing with the new ItemCodeId, and after a toast returns the server's
 * casing to the page that opened the modal.
 */
using System.Text.Json;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

/// <summary>
/// Gives the casing another item code on the server and returns the changed casing.
/// </summary>
public partial class ServiceCheckpointSelectItemCodeViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService,
    IServiceCheckpointService serviceCheckpointService) : BaseValidatableViewModel<ServiceCheckpointSelectItemCodeViewModel>(navigationService, localizationManager)
{
    private ServiceCheckpointCasing _casing = new();
    private List<ItemCode> _itemCodes = [];

    [ObservableProperty] private string? _assignNewItemCodeLabel;
    [ObservableProperty] private string? _itemCodeLabel;
    [ObservableProperty] private ItemCode? _selectedItemCode;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.Itemcode);
        AssignNewItemCodeLabel = LocalizationManager.GetString(MessageKeys.AssignNewItemCode);
        ItemCodeLabel = LocalizationManager.GetString(MessageKeys.Itemcode);
        // A parameter that is not a checkpoint casing keeps the empty default.
        _casing = parameter as ServiceCheckpointCasing ?? _casing;
        // Only codes available for the retreader are offered. When the casing's current code is
        // not among them nothing is preselected, and the validator blocks the save until one is
        // picked.
        _itemCodes = (await masterDataService.GetItemCodesAsync()).Where(x => x.IsAvailableForRetreader).ToList();
        SelectedItemCode = _itemCodes.FirstOrDefault(x => x.Id == _casing.Casing.ItemCodeId);

        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<ServiceCheckpointSelectItemCodeViewModel> validator)
        => validator.RuleFor(x => x.SelectedItemCode).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.ItemcodeRequired));

    [RelayCommand]
    private async Task SelectItemCodeAsync()
    {
        var code = await NavigationService.ShowRadioSelectWithTitleAsync(
            ItemCodeLabel!, null!, SelectedItemCode?.Code!, [.. _itemCodes.Select(x => x.Code)]);
        // A returned code matching none of the list, for example after a cancel, keeps the current
        // selection.
        if (_itemCodes.FirstOrDefault(x => x.Code == code) is { } itemCode)
            SelectedItemCode = itemCode;
    }

    [RelayCommand]
    private async Task SaveCasingItemCodeAsync()
    {
        EnableValidation = true;
        // Unlike the details page, validation errors show only through the form's own validation
        // state, with no dialog.
        if (await HasErrorsAsync())
            return;

        // Serializing and deserializing gives a separate Casing, so _casing keeps its item code if
        // the update fails.
        var casing = JsonSerializer.Deserialize<Casing>(JsonSerializer.Serialize(_casing.Casing))!;
        casing.ItemCodeId = SelectedItemCode!.Id;
        var response = await serviceCheckpointService.UpdateCasingAsync(casing);
        if (!response.IsSuccess)
        {
            // The server's error message is used as a localization key, and the modal stays open.
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(response.ErrorMessage), LocalizationManager.GetString(MessageKeys.Error));
            return;
        }

        await NavigationService.ShowToastAsync($"{LocalizationManager.GetString(MessageKeys.ItemCodeChangedTo)} {SelectedItemCode.Code}");
        // The changed casing as the server returned it goes back to the caller.
        await NavigationService.PopModalAsync(response.Data.Casing);
    }
}
