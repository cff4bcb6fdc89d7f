/*
 * Edits one casing service row. Navigation loads the retreader's services and, when a row is
 * passed, preselects its service and quantity. Choosing a service enables the quantity field and
 * raises FocusQuantity. Saving validates, then closes the modal with a new row that keeps the
 * edited row's LineNumber, or null when no row was passed.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

/// <summary>
/// Picks a service and its quantity for a casing (a new one, or the row given to edit) and returns
/// the row; a service is required and the quantity must be above zero.
/// </summary>
public partial class SelectCasingServiceViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService) : BaseValidatableViewModel<SelectCasingServiceViewModel>(navigationService, localizationManager)
{
    /// <summary>
    /// Filled in OnNavigatingTo. When it is empty, choosing a service shows a dialog instead of the
    /// list.
    /// </summary>
    private List<RetreaderCasingService> _services = [];
    /// <summary>
    /// Null when the parameter is not a summary row, which means a new row is being added.
    /// </summary>
    private ServiceCheckpointSummaryItemViewModel? _item;

    [ObservableProperty] private string? _serviceLabel;
    [ObservableProperty] private string? _quantityLabel;
    [ObservableProperty] private RetreaderCasingService? _selectedCasingService;
    [ObservableProperty] private string? _quantity;
    [ObservableProperty] private bool _isQuantityFieldEnabled;

    /// <summary>Asks the page to put the cursor in the quantity field.</summary>
    public event EventHandler? FocusQuantity;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.ServiceDetails);
        ServiceLabel = LocalizationManager.GetString(MessageKeys.Service);
        QuantityLabel = LocalizationManager.GetString(MessageKeys.Quantity);
        _services = await masterDataService.GetRetreaderServicesAsync();
        _item = parameter as ServiceCheckpointSummaryItemViewModel;
        // The preselection is matched by Id; no match leaves it null. A non-null match fires the
        // change handler, which enables the quantity field and raises FocusQuantity.
        SelectedCasingService = _services.FirstOrDefault(x => x.Id == _item?.Id);
        Quantity = _item?.Quantity.ToString();

        return await base.OnNavigatingTo(parameter);
    }

    partial void OnSelectedCasingServiceChanged(RetreaderCasingService? value)
    {
        // Quantity can be typed only while a service is chosen.
        IsQuantityFieldEnabled = value is not null;
        if (value is not null)
            FocusQuantity?.Invoke(this, EventArgs.Empty);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<SelectCasingServiceViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedCasingService).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.Required));
        // "2" passes. "0" and "-3" fail the greater-than-zero check, and "abc" fails to parse.
        validator.RuleFor(x => x.Quantity).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.Required))
            .Must(x => int.TryParse(x, out var quantity) && quantity > 0).WithMessage(LocalizationManager.GetString(MessageKeys.MustBeGreaterThanZero));
    }

    [RelayCommand]
    private async Task SelectCasingServiceAsync()
    {
        if (_services.Count == 0)
        {
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(MessageKeys.ContactAdminToAddServices),
                LocalizationManager.GetString(MessageKeys.NoServiceItemsAvailableForRetreader));
            return;
        }

        // The current service name is passed as the selected entry, and the choices are listed by
        // name.
        var name = await NavigationService.ShowRadioSelectWithTitleAsync(
            ServiceLabel!, null!, SelectedCasingService?.ServiceName!, [.. _services.Select(x => x.ServiceName)]);
        // The service is found by name, so with repeated names the first one is taken. A result
        // that matches no name leaves the choice unchanged.
        if (_services.FirstOrDefault(x => x.ServiceName == name) is { } service)
            SelectedCasingService = service;
    }

    [RelayCommand]
    private void ClearSelectedCasingService()
    {
        // Clearing the service also fires its change handler, which disables the quantity field.
        SelectedCasingService = null;
        Quantity = null;
    }

    [RelayCommand]
    private async Task SaveCasingServiceAsync()
    {
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        // Validation has already required a positive integer Quantity and a chosen service.
        await NavigationService.PopModalAsync(new ServiceCheckpointSummaryItemViewModel
        {
            Id = SelectedCasingService!.Id,
            ServiceName = SelectedCasingService.ServiceName,
            Quantity = int.Parse(Quantity!),
            LineNumber = _item?.LineNumber,
        });
    }
}
