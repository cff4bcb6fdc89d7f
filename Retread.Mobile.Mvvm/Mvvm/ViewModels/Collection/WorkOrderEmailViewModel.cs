/*
 * Builds the e-mail report for one work order and hands it back as the result of the modal.
 * OnNavigatingTo takes the work order row and refreshes the read-through display properties. It
 * then fills the recipients and subject from the row's account location. SendEmailAsync runs the
 * base class validation and pops the modal with a CollectorEmailReportHistory built from the
 * entered fields and the signed-in user. The three edit flags are checked against the session's
 * permissions under the work order feature each time they are read.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// The e-mail report that goes out with a work order's upload: to the account location's address
/// unless changed, with the work order in the subject. The report is returned to the list that
/// opened this screen, which uploads the order with it. What the user may change follows their
/// permissions.
/// </summary>
public partial class WorkOrderEmailViewModel : BaseEmailViewModel
{
    private readonly IUserSessionService _userSessionService;
    private readonly IAccountService _accountService;
    /// <summary>
    /// Set in OnNavigatingTo. Until then the display properties read through it give null, and
    /// CasingCount gives 0.
    /// </summary>
    private WorkOrderListItemViewModel? _workOrder;

    public WorkOrderEmailViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IUserSessionService userSessionService,
        IAccountService accountService)
        : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
        _accountService = accountService;
        PageTitle = localizationManager.GetString(MessageKeys.EmailReport);
    }

    public string? WorkOrderLabel => _workOrder?.WorkOrderLabel;
    public string? WorkOrderNumber => _workOrder?.WorkOrderNumber;
    public string? AccountName => _workOrder?.AccountName;
    public string? AccountLocationName => _workOrder?.AccountLocationName;
    public DateTime? RequestedDate => _workOrder?.RequestedDate;
    public string? ReqDeliveryLabel => _workOrder?.ReqDeliveryLabel;
    public string? AccountTypeLabel => _workOrder?.AccountTypeLabel;
    public int? CollectedCasingCount => _workOrder?.CollectedCasingCount;
    public int CasingCount => _workOrder?.CasingCount ?? 0;

    public bool IsEditRecipientsEnabled => CanEdit(MobilePermission.Collection.WorkOrder.Operations.EmailEditRecipients);
    public bool IsEditSubjectEnabled => CanEdit(MobilePermission.Collection.WorkOrder.Operations.EmailEditSubject);
    public bool IsEditCommentsEnabled => CanEdit(MobilePermission.Collection.WorkOrder.Operations.EmailEditComments);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a WorkOrderListItemViewModel; any other type throws an
        // InvalidCastException.
        var workOrder = (WorkOrderListItemViewModel)parameter;
        _workOrder = workOrder;
        // An empty property name tells bindings that every property changed, so all the
        // read-through properties above refresh at once.
        OnPropertyChanged(string.Empty);
        var location = await _accountService.GetLocationByIdAsync(workOrder.Summary.FleetAccountLocationId ?? workOrder.Summary.DealerAccountLocationId);
        // The location's customer e-mail takes priority over its general e-mail; when no location
        // is found, the recipients stay null.
        Recipients = location?.CustomerEmail ?? location?.Email;
        // Trim removes the trailing space that is left when the work order has no number, so the
        // subject is then just the label.
        Subject = $"{LocalizationManager.GetString(MessageKeys.EmailWorkorder)} {workOrder.WorkOrderNumber}".Trim();
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SendEmailAsync()
    {
        EnableValidation = true;
        // While errors remain, the modal stays open and nothing is handed back to the list.
        if (await HasErrorsAsync())
            return;

        var user = _userSessionService.CurrentUserContext.User;
        // Popping the modal with this object makes it the result the list receives from
        // PushModalAsync. The formatted recipients go into both address fields.
        await NavigationService.PopModalAsync(new CollectorEmailReportHistory
        {
            Id = UniqueIdGenerator.GetUniqueId(),
            WorkOrderId = _workOrder!.Id,
            CollectorUserId = user.Id,
            Subject = Subject!,
            Body = Comments,
            Recipients = FormattedRecipients,
            CustomerEmailAddress = FormattedRecipients,
            Languagecode = user.LanguageCode,
        });
    }

    /// <summary>
    /// All three edit permissions are operations under the collection work order feature.
    /// </summary>
    private bool CanEdit(string operation) => _userSessionService.UserHasAccess(MobilePermission.Collection.WorkOrder.Feature, operation);
}
