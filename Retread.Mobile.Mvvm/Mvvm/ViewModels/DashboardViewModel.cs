/*
 * Builds the main menu from the current user's name and permissions each time the screen shows.
 * Entries holds every module with its label key, required feature and navigation. OnNavigatedTo
 * keeps the entries the user may open and shows them as ActionViewModels. OpenModuleAsync finds
 * the tapped entry again by its label key and runs that entry's navigation, so the menu and the
 * tap handling always read the same list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Delivery;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;
using Retread.Mobile.Mvvm.ViewModels.Popups;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;
using Retread.Mobile.Mvvm.ViewModels.Settings;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// The main menu: the modules that the signed-in user may use, each opening its first screen.
/// </summary>
public partial class DashboardViewModel : BaseViewModel
{
    private readonly IUserSessionService _userSessionService;

    [ObservableProperty] private string _welcomeText;
    [ObservableProperty] private string _noModulesText;
    [ObservableProperty] private bool _hasNoModules;

    public DashboardViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSessionService userSessionService)
        : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
    }

    /// <summary>The entries shown, by their label's key (MessageKey).</summary>
    public ObservableRangeCollection<ActionViewModel> Modules { get; } = [];

    /// <summary>
    /// Every entry in menu order: its label, the permission feature the user needs (none for an
    /// entry everyone has), and its first screen. A module joins the menu here.
    /// </summary>
    private IEnumerable<(string LabelKey, string? Feature, Func<Task<bool>> Open)> Entries =>
    [
        (MessageKeys.Collection, MobilePermission.Collection.Feature, NavigationService.PushAsync<WorkOrderListViewModel>),
        (MessageKeys.Receiving, MobilePermission.Receiving.Feature, NavigationService.PushAsync<ReceivingBarcodeListViewModel>),
        (MessageKeys.LoadTruck, MobilePermission.LoadTruck.Feature, NavigationService.PushAsync<LoadTruckDocumentListViewModel>),
        (MessageKeys.Delivery, MobilePermission.Delivery.Feature, NavigationService.PushAsync<DeliveryListViewModel>),
        (MessageKeys.PendingNRTReview, MobilePermission.PendingNRT.Feature, NavigationService.PushAsync<PendingNRTReviewSelectionViewModel>),
        (MessageKeys.TireInquiry, MobilePermission.TireInquiry.Feature, NavigationService.PushAsync<ScannedBarcodeListViewModel>),
        (MessageKeys.InventoryAudit, MobilePermission.InventoryAudit.Feature, NavigationService.PushAsync<ActiveAuditListViewModel>),
        (MessageKeys.MoveCasings, MobilePermission.MoveCasings.Feature, NavigationService.PushAsync<MoveCasingsListVewModel>),
        (MessageKeys.ServiceCheckpoint, MobilePermission.ServiceCheckpoint.Feature, NavigationService.PushAsync<ServiceCheckpointListViewModel>),
        (MessageKeys.Settings, null, NavigationService.PushAsync<SettingsViewModel>),
    ];

    public override Task OnNavigatedTo()
    {
        // The user comes from the session's current context, so the name shown is whoever is
        // signed in at the moment the screen appears.
        var user = _userSessionService.CurrentUserContext.User;
        PageTitle = LocalizationManager.GetString(MessageKeys.WelcomeToBasysMobile);
        WelcomeText = $"{LocalizationManager.GetString(MessageKeys.Welcome)} {user.FirstName.ProperCase()} {user.LastName.ProperCase()}";
        NoModulesText = LocalizationManager.GetString(MessageKeys.NoAuthorizedModules);

        // Settings has no feature, so it is always kept. Every other entry needs the user to have
        // access to its feature.
        var entries = Entries.Where(x => x.Feature is null || _userSessionService.UserHasAccess(x.Feature)).ToList();
        // The label key is kept as MessageKey so a tap can be traced back to its entry.
        Modules.ReplaceRange(entries.Select(x => new ActionViewModel { Text = LocalizationManager.GetString(x.LabelKey), MessageKey = x.LabelKey }));
        // True when only feature-free entries remain. For example, a user without any module
        // permission sees Settings alone, with the no-modules text.
        HasNoModules = entries.All(x => x.Feature is null);
        return base.OnNavigatedTo();
    }

    [RelayCommand]
    private Task OpenModuleAsync(string messageKey) => Entries.First(x => x.LabelKey == messageKey).Open();
}
