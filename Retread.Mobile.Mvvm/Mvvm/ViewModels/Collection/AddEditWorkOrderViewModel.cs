/*
 * Edits a work order's header on the device and saves it through the work order service. For a new
 * order, navigation sets the user as collector and, when a feature toggle is on, a requested
 * delivery date seven days out. For a stored order, it loads the order's values into the
 * observable fields. Change tracking starts only once all fields hold their loaded values, and it
 * stops after a successful save, just before going back. Choosing an account recomputes whether
 * the customer reference is required, and HasCasings and the collector permission guard the
 * account and collector commands. Saving validates first, then writes the fields onto the stored
 * order or a new one, and leaves the page only when the save succeeds.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// The header of a work order, new (no parameter) or on the device (its id): the account location
/// (locked once the order has casings), the collector, the customer reference (required when the
/// account's preference says so), the order date and the requested delivery date.
/// </summary>
public partial class AddEditWorkOrderViewModel : BaseValidatableViewModel<AddEditWorkOrderViewModel>
{
    /// <summary>
    /// The same limit feeds the entry's maximum length and the validator, so the two always agree.
    /// </summary>
    private const int MaxCustomerReferenceNumberLength = 50;
    private readonly IWorkOrderService _workOrderService;
    private readonly IMasterDataService _masterDataService;
    private readonly IAccountService _accountService;
    private readonly IUserSessionService _userSessionService;
    private readonly IFeatureToggleService _featureToggleService;
    /// <summary>
    /// The order being edited, or null for a new one. On save it decides between updating this
    /// order in place and building a new one.
    /// </summary>
    private WorkOrder? _workOrder;

    [ObservableProperty]
    private AccountSearchListItemViewModel? _selectedAccount;

    /// <summary>
    /// Set on load from the stored casings. While it is true, the account search and clear commands
    /// do nothing.
    /// </summary>
    [ObservableProperty]
    private bool _hasCasings;

    [ObservableProperty]
    private Collector? _selectedCollector;

    [ObservableProperty]
    private string? _customerReferenceNumber;

    /// <summary>
    /// Recomputed whenever the selected account changes, and read by the customer reference
    /// validator.
    /// </summary>
    [ObservableProperty]
    private bool _isCustomerReferenceNumberRequired;

    /// <summary>
    /// Defaults to today for a new order; loading a stored order overwrites it.
    /// </summary>
    [ObservableProperty]
    private DateTime _orderDate = DateTime.Today;

    [ObservableProperty]
    private DateTime? _requestedDeliveryDate;

    public AddEditWorkOrderViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IMasterDataService masterDataService,
        IAccountService accountService,
        IUserSessionService userSessionService,
        IFeatureToggleService featureToggleService)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _masterDataService = masterDataService;
        _accountService = accountService;
        _userSessionService = userSessionService;
        _featureToggleService = featureToggleService;
    }

    public string AccountLabel => LocalizationManager.GetString(MessageKeys.Account);
    public string LocalLabel => LocalizationManager.GetString(MessageKeys.Local);
    public string CashAccountLabel => LocalizationManager.GetString(MessageKeys.Cash);
    public bool AccountVisible => true;
    public string CollectorLabel => LocalizationManager.GetString(MessageKeys.Collector);
    public bool CollectorVisible => true;

    /// <summary>Only a user who may raise collection requests collects for someone else.</summary>
    public bool IsReadOnlyCollector
        => !_userSessionService.UserHasAccess(MobilePermission.Collection.WorkOrder.Feature, MobilePermission.Collection.WorkOrder.Operations.CreateCollectionRequest);

    public string CustomerReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.CustomerRefNumber);
    public string CustomerReferenceNumberPlaceholder => "--";
    public int CustomerReferenceNumberMaxLength => MaxCustomerReferenceNumberLength;
    public string OrderDateLabel => LocalizationManager.GetString(MessageKeys.lblOrderDate);
    public string RequestedDeliveryDateLabel => LocalizationManager.GetString(MessageKeys.ReqDeliveryDate);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        var context = _userSessionService.CurrentUserContext;
        // A long parameter loads that order. Any other parameter, or an id that is not found, is
        // treated as a new order.
        _workOrder = parameter is long id ? await _workOrderService.GetWorkOrderByIdAsync(id) : null;
        PageTitle = LocalizationManager.GetString(_workOrder == null ? MessageKeys.CreateNewWorkOrder : MessageKeys.WorkOrderDetailsTitle);
        if (_workOrder == null)
        {
            // For a new order, the collector is looked up by the current user's id.
            SelectedCollector = await _masterDataService.GetCollectorByIdAsync(context.User.Id);
            RequestedDeliveryDate = _featureToggleService.FeatureIsEnabled(FeatureToggles.RequestedDeliveryDateSevenDays) ? DateTime.Today.AddDays(7) : null;
        }
        else
        {
            // A fleet id wins over a dealer id, and the location is chosen the same way on its
            // own. For example, a fleet account with only a dealer location takes both.
            var accountId = _workOrder.FleetAccountId ?? _workOrder.DealerAccountId;
            var locationId = _workOrder.FleetAccountLocationId ?? _workOrder.DealerAccountLocationId;
            // If there is no account id, or the account is not found, nothing is selected, and the
            // validator then requires an account before saving.
            if (accountId != null && await _accountService.GetAccountByIdAsync(accountId) is { } account)
            {
                SelectedAccount = new AccountSearchListItemViewModel(
                    new AccountLocationSearchItem { Account = account, Location = await _accountService.GetLocationByIdAsync(locationId) },
                    CashAccountLabel,
                    LocalLabel);
            }

            // A collection request that names no collector is collected by the user.
            SelectedCollector = await _masterDataService.GetCollectorByIdAsync(_workOrder.CollectorUserId ?? context.User.Id);
            CustomerReferenceNumber = _workOrder.CustomerReferenceNo;
            // The collection date, or the creation time when there is none, is converted to local
            // time and then cut to its date. A creation time of 23:30 UTC therefore shows as the
            // next day in a zone two hours ahead.
            OrderDate = (_workOrder.CollectionDate ?? _workOrder.CreatedAt).ToLocalTime().Date;
            RequestedDeliveryDate = _workOrder.RequestDeliveryDate;
            // A null casing list counts as no casings, since a null count is not greater than 0.
            HasCasings = (await _workOrderService.GetLocalCasingsAsync(_workOrder.Id))?.Count > 0;
        }

        // The base navigation runs only after the fields are filled, and tracking starts after
        // that.
        var navigating = await base.OnNavigatingTo(parameter);
        StartTrackingChanges();
        return navigating;
    }

    partial void OnSelectedAccountChanged(AccountSearchListItemViewModel? value)
    {
        // A location that uses its parent's preference (or has none) follows its account's.
        var locationPreference = (AccountLocationPreferenceIds?)value?.Location?.CustomerReferenceNumberAccountLocationPreferenceId;
        // Only the three explicit location values decide on their own, and only
        // RequireAtCollection among them makes the reference required, so NotRequired and
        // RequireAtInitialInspection both leave it optional. With a null account, both sides are
        // null, so nothing is required.
        IsCustomerReferenceNumberRequired = locationPreference is AccountLocationPreferenceIds.NotRequired or AccountLocationPreferenceIds.RequireAtCollection or AccountLocationPreferenceIds.RequireAtInitialInspection
            ? locationPreference == AccountLocationPreferenceIds.RequireAtCollection
            : value?.Account.CustomerReferenceNumberAccountPreferenceId == (int)AccountPreferenceIds.RequireAtCollection;
    }

    [RelayCommand]
    private async Task SearchForAccountAsync()
    {
        // The account stays fixed once the order has casings.
        if (HasCasings)
            return;

        // The search includes cash accounts and is given the session's site as billing shop. A
        // null result leaves the current selection.
        var account = await NavigationService.PushModalAsync<AccountSearchViewModel, AccountSearchViewModelParameters, AccountSearchListItemViewModel>(
            new AccountSearchViewModelParameters { IncludeCashAccounts = true, BillingShopId = _userSessionService.CurrentUserContext.SiteId });
        if (account != null)
            SelectedAccount = account;
    }

    [RelayCommand]
    private void ClearAccount()
    {
        if (!HasCasings)
            SelectedAccount = null;
    }

    /// <summary>The site's collectors, in the generic picker.</summary>
    [RelayCommand]
    private async Task SearchForCollectorAsync()
    {
        // A user without the collection request permission keeps the collector already set.
        if (IsReadOnlyCollector)
            return;

        // Site id 0 is used when the session has no site.
        var collectors = await _masterDataService.GetCollectorsForRetreadShopAsync(_userSessionService.CurrentUserContext.SiteId ?? 0);
        // The current collector is marked as selected in the list. A null pick, or an item that is
        // not a Collector, leaves the selection as it is.
        var picked = await NavigationService.PushModalAsync<BaseSearchViewModel, SearchParameter, BaseSearchListItemViewModel>(new SearchParameter
        {
            PageTitle = LocalizationManager.GetString(MessageKeys.SelectCollector),
            Items = collectors.Select(x => new BaseSearchListItemViewModel { DisplayText = x.DisplayName, Item = x, IsSelected = x.Id == SelectedCollector?.Id }),
        });
        if (picked?.Item is Collector collector)
            SelectedCollector = collector;
    }

    [RelayCommand]
    private void ClearCollector()
    {
        // Clearing follows the same permission as picking, so a read-only collector cannot be
        // emptied.
        if (!IsReadOnlyCollector)
            SelectedCollector = null;
    }

    /// <summary>Saves the header and goes back; the new work order shows in the list.</summary>
    [RelayCommand]
    private async Task SaveWorkOrderAsync()
    {
        // Validation is switched on before the check, and saving stops on any error.
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        var context = _userSessionService.CurrentUserContext;
        // A new order gets a fresh id, the session's site (or else the user's default shop) as
        // both retread and billing shop, and the type of a standard collection order. The retread
        // shop falls to 0 when neither is set. An existing order is updated in place and keeps its
        // id, status and creation time.
        var workOrder = _workOrder ?? new WorkOrder
        {
            Id = UniqueIdGenerator.GetUniqueId(),
            RetreadShopId = context.SiteId ?? context.User.DefaultRetreadShopId ?? 0,
            BillingShopId = context.SiteId ?? context.User.DefaultRetreadShopId,
            Status = WorkOrderStatus.New,
            WorkOrderType = WorkOrderTypes.CollectionOrder,
            WorkOrderTypeId = (short)WorkOrderTypeIds.Standard,
            CreatedAt = DateTime.UtcNow,
            IsActive = true,
        };
        // SelectedAccount is not null here because the validator requires it. The location's fleet
        // flag wins over the account's, and with neither set the account counts as a dealer.
        var isFleet = SelectedAccount!.Location?.IsFleet ?? SelectedAccount.Account.IsFleet ?? false;
        (long? accountId, long? locationId) = (SelectedAccount.Account.Id, SelectedAccount.Location?.Id);
        (workOrder.FleetAccountId, workOrder.FleetAccountLocationId) = isFleet ? (accountId, locationId) : (null, null);
        (workOrder.DealerAccountId, workOrder.DealerAccountLocationId) = isFleet ? (null, null) : (accountId, locationId);
        workOrder.CollectorUserId = SelectedCollector?.Id;
        workOrder.CustomerReferenceNo = CustomerReferenceNumber;
        workOrder.CollectionDate = OrderDate;
        workOrder.RequestDeliveryDate = RequestedDeliveryDate;

        // The service adds the work order number and user stamps before storing the order. On
        // failure a dialog shows, and the page stays open with its edits and tracking intact.
        if (!await _workOrderService.AddUpdateWorkOrderAsync(workOrder))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.SaveFailed));
            return;
        }

        StopTrackingChanges();
        await NavigationService.PopAsync();
    }

    /// <summary>
    /// Account and collector are always required.
    /// </summary>
    protected override void SetupSynchronousValidators(AbstractValidator<AddEditWorkOrderViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedAccount).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errAccountRequired));
        validator.RuleFor(x => x.SelectedCollector).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errCollectorNameRequired));
        // NotEmpty applies only while the reference is required, because the When follows it
        // alone. The 50-character limit always applies, and a null reference passes it.
        validator.RuleFor(x => x.CustomerReferenceNumber)
            .NotEmpty().When(x => x.IsCustomerReferenceNumberRequired).WithMessage(LocalizationManager.GetString(MessageKeys.CustomerReferenceNumberIsRequired))
            .MaximumLength(MaxCustomerReferenceNumberLength).WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidCustomerRefNo));
        // An empty delivery date passes. Otherwise, comparing dates only, it may equal the order
        // date but not come before it.
        validator.RuleFor(x => x.RequestedDeliveryDate)
            .Must((x, date) => date == null || date.Value.Date >= x.OrderDate.Date).WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidDeliveryDate));
    }
}
