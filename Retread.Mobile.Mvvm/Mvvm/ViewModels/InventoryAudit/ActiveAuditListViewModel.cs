/*
 * Shows the open inventory audits of the user's site and lets a user with the right permission
 * start or delete audits. The site is resolved in OnNavigatingTo. GetAuditList reloads the list
 * from the snapshot service on every arrival, after each add attempt and whenever the page asks;
 * until the site is set it does nothing. AuditTypes is the one table behind the type labels, the
 * types offered when adding and the permission check in UserMayAdminister. Opening an audit routes
 * by its snapshot type to the raw-materials, casing or finished-goods screen, each given the site,
 * the snapshot and the type label.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

/// <summary>
/// The site's open inventory audits. A user who may administer an audit type may start one of
/// that type and delete one; only those types are offered.
/// </summary>
public partial class ActiveAuditListViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IMasterDataService masterDataService,
    IUserSessionService userSessionService,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>Each audit type with its label and the permission that lets a user start and delete one.</summary>
    internal static readonly (InventorySnapshotType Type, string LabelKey, string Feature, string Administer)[] AuditTypes =
    [
        (InventorySnapshotType.PCTInventory, MessageKeys.RawMaterialsAudit, MobilePermission.InventoryAudit.RawMaterials.Feature, MobilePermission.InventoryAudit.RawMaterials.Operations.Administer),
        (InventorySnapshotType.FinishedGoodsInventory, MessageKeys.FinishedGoodsAudit, MobilePermission.InventoryAudit.FinishedGoods.Feature, MobilePermission.InventoryAudit.FinishedGoods.Operations.Administer),
        (InventorySnapshotType.CustomerFinishedGoodsInventory, MessageKeys.CustomerFinishedGoodsAudit, MobilePermission.InventoryAudit.CustomerFinishedGoods.Feature, MobilePermission.InventoryAudit.CustomerFinishedGoods.Operations.Administer),
        (InventorySnapshotType.CasingInventory, MessageKeys.CasingAudit, MobilePermission.InventoryAudit.Casings.Feature, MobilePermission.InventoryAudit.Casings.Operations.Administer),
        (InventorySnapshotType.CustomerCasingInventory, MessageKeys.CustomerCasingAudit, MobilePermission.InventoryAudit.CustomerCasings.Feature, MobilePermission.InventoryAudit.CustomerCasings.Operations.Administer),
    ];

    /// <summary>
    /// Null until OnNavigatingTo assigns it; GetAuditList relies on that to skip loading before the
    /// site is known.
    /// </summary>
    [ObservableProperty]
    private RetreadShop _site = null!;

    /// <summary>
    /// Replaced as a whole by GetAuditList, so bindings see one property change per reload; a
    /// deletion removes a single item instead.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<ActiveAuditListItemViewModel> _audits = [];

    /// <summary>
    /// True when the user may administer at least one audit type in AuditTypes.
    /// </summary>
    public bool IsUserHasAccess => AuditTypes.Any(x => UserMayAdminister(x.Type));

    public string NoAuditsAvailableLabel => LocalizationManager.GetString(MessageKeys.NoAuditLabel);
    public string AddNewLabel => LocalizationManager.GetString(MessageKeys.NewAudit);
    public string StartDateLabel => LocalizationManager.GetString(MessageKeys.StartDate);
    public string ReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.ReferenceNumber);
    public string CustomerLabel => LocalizationManager.GetString(MessageKeys.Customer);
    public string CreatedByLabel => LocalizationManager.GetString(MessageKeys.CreatedBy);
    public string QtyLabel => LocalizationManager.GetString(MessageKeys.Qty);
    public string WeightLabel => LocalizationManager.GetString(MessageKeys.Weight);

    /// <summary>The audits shown are those of the user's site.</summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.InventoryAudit);
        var context = userSessionService.CurrentUserContext;
        // The session's site wins; when it has none, the user's default retread shop is used.
        var shopId = context.SiteId ?? context.User.DefaultRetreadShopId;
        // First throws when no shop has that id, so the page needs a resolvable site before it can
        // open.
        Site = (await masterDataService.GetRetreadShopsAsync(x => x.Id == shopId)).First();
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>Runs on arrival and on each return from an audit.</summary>
    public override async Task OnNavigatedTo()
    {
        // Reloading on every arrival means the list reflects changes made on the audit pages
        // pushed from here.
        await GetAuditList();
        await base.OnNavigatedTo();
    }

    /// <summary>The page asks as soon as it is bound, before the site is known: that ask waits for the arrival.</summary>
    [RelayCommand]
    private async Task GetAuditList()
    {
        if (Site is null)
        {
            return;
        }

        IsBusy = true;
        BusyMessage = LocalizationManager.GetString(MessageKeys.LoadingAudits);
        var audits = new List<ActiveAuditListItemViewModel>();
        foreach (var snapshot in await inventorySnapshotService.GetInventorySnapshotsAsync(Site.Id))
        {
            // Account names are looked up only for snapshots with an AccountId; the others get a
            // null name. The type label comes from AuditTypes, and First throws if a snapshot's
            // type is not in that table. The status label uses the status enum name as its message
            // key.
            audits.Add(new ActiveAuditListItemViewModel(
                snapshot,
                snapshot.AccountId == null ? null! : await cachedMasterData.GetAccountNameByIdAsync(snapshot.AccountId),
                LocalizationManager.GetString(AuditTypes.First(x => x.Type == snapshot.SnapshotType).LabelKey),
                LocalizationManager.GetString(snapshot.SnapshotStatus.ToString())));
        }

        Audits = new ObservableCollection<ActiveAuditListItemViewModel>(audits);
        IsBusy = false;
    }

    [RelayCommand]
    private async Task GoToAudit(ActiveAuditListItemViewModel item)
    {
        // Raw-materials audits go to InventoryListViewModel, which is given no services. Both
        // casing types go to the casing summary. Any type that is neither of these, that is the
        // two finished-goods types, goes to the finished-goods list.
        if (item.Snapshot.SnapshotType == InventorySnapshotType.PCTInventory)
        {
            await NavigationService.PushAsync<InventoryListViewModel, InventoryReviewViewModelParameters>(new InventoryReviewViewModelParameters
            {
                Site = Site,
                Snapshot = item.Snapshot,
                SnapshotType = item.TypeLabel,
            });
        }
        else if (item.Snapshot.SnapshotType is InventorySnapshotType.CasingInventory or InventorySnapshotType.CustomerCasingInventory)
        {
            await NavigationService.PushAsync<CasingSummaryListViewModel, CasingInventoryReviewViewModelParameters>(new CasingInventoryReviewViewModelParameters
            {
                SnapshotService = inventorySnapshotService,
                CachedMasterData = cachedMasterData,
                Site = Site,
                Snapshot = item.Snapshot,
                SnapshotType = item.TypeLabel,
            });
        }
        else
        {
            await NavigationService.PushAsync<FinishedGoodsListViewModel, FinishedGoodsReviewViewModelParameters>(new FinishedGoodsReviewViewModelParameters
            {
                SnapshotService = inventorySnapshotService,
                CachedMasterData = cachedMasterData,
                Site = Site,
                Snapshot = item.Snapshot,
                SnapshotType = item.TypeLabel,
            });
        }
    }

    /// <summary>
    /// Offers the types the user may start; a customer audit is of the account picked. One of a
    /// type (and account) already open is refused. The new audit opens at once.
    /// </summary>
    [RelayCommand]
    private async Task AddNew()
    {
        // Only the types the user may administer are offered; their keys are passed to the sheet,
        // and the chosen key is matched back to its table entry.
        var offered = AuditTypes.Where(x => UserMayAdminister(x.Type)).ToList();
        var choice = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseAuditType), offered.Select(x => x.LabelKey).ToArray());
        var type = offered.FirstOrDefault(x => x.LabelKey == choice);
        // When the sheet is dismissed or its answer matches no offered key, type is the default
        // tuple, whose LabelKey is null, so the method stops; it also stops when the connectivity
        // check fails.
        if (type.LabelKey == null || !await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        // Customer audits need an account, picked from a customer-only search billed to this site;
        // other types skip the search and keep a null account.
        var account = type.Type is InventorySnapshotType.CustomerCasingInventory or InventorySnapshotType.CustomerFinishedGoodsInventory
            ? await NavigationService.PushModalAsync<AccountSearchViewModel, AccountSearchViewModelParameters, AccountSearchListItemViewModel>(new AccountSearchViewModelParameters { ShowCustomersOnly = true, BillingShopId = Site.Id })
            : null;
        // A customer audit whose account search was dismissed is abandoned here.
        if (account == null && type.Type is InventorySnapshotType.CustomerCasingInventory or InventorySnapshotType.CustomerFinishedGoodsInventory)
        {
            return;
        }

        IsBusy = true;
        BusyMessage = LocalizationManager.GetString(MessageKeys.CreatingAudit);
        // Only non-customer audits are checked first for an open audit of the same type at the
        // site; a hit yields the conflict code and id 0 without calling create. Customer audits go
        // straight to CreateInventorySnapshotAsync with the account id, and any conflict comes
        // back in its result code.
        var (result, id) = account == null && await inventorySnapshotService.AuditExistsAsync(Site.Id, type.Type)
            ? (ErrorCodes.InventoryAuditConflictsExist, 0)
            : await inventorySnapshotService.CreateInventorySnapshotAsync(type.Type, Site.Id, account?.Item.Account.Id);
        IsBusy = false;
        // A conflict shows the audit-in-progress dialog and any other non-success shows the
        // generic error dialog; either way the method goes on to reload the list.
        if (result == ErrorCodes.InventoryAuditConflictsExist)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.AuditInProgress), LocalizationManager.GetString(MessageKeys.AuditInProgressTitle));
        }
        else if (result != ErrorCodes.Success)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage), LocalizationManager.GetString(MessageKeys.Error));
        }

        // The list is reloaded whatever the outcome; the audit with the returned id is then opened
        // if it appears in the refreshed list.
        await GetAuditList();
        var created = Audits.FirstOrDefault(x => x.Snapshot.Id == id);
        if (created != null)
        {
            await GoToAudit(created);
        }
    }

    [RelayCommand]
    private async Task ShowAuditOptionsMenu(ActiveAuditListItemViewModel item)
    {
        // Users who may not administer the audit's type get no menu at all.
        if (!UserMayAdminister(item.Snapshot.SnapshotType))
        {
            return;
        }

        var choice = await NavigationService.ShowActionSheetAsync(
            $"{LocalizationManager.GetString(MessageKeys.OptionsMenuTitle)} {item.TypeLabel} {item.Snapshot.ReferenceNumber}", [MessageKeys.Delete], MessageKeys.Delete);
        // Any other choice, a declined confirmation or a failed connectivity check ends here, so
        // the delete call only runs after all three pass.
        if (choice != MessageKeys.Delete
            || !await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.ThisWillClearAuditAndScansFromAllUsersAndDevices),
                LocalizationManager.GetString(MessageKeys.Delete),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            || !await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        if (await inventorySnapshotService.DeleteInventorySnapshotAsync(item.Snapshot.Id, item.Snapshot.SnapshotType))
        {
            // On success the row is removed in place rather than by reloading the list.
            Audits.Remove(item);
        }
        else
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDelete), LocalizationManager.GetString(MessageKeys.Error));
        }
    }

    /// <summary>
    /// False for a type missing from AuditTypes; otherwise the session's access answer for that
    /// type's feature and administer permission.
    /// </summary>
    private bool UserMayAdminister(InventorySnapshotType type)
        => AuditTypes.Where(x => x.Type == type).Any(x => userSessionService.UserHasAccess(x.Feature, x.Administer));
}
