/*
 * Builds the container registrations that the view models resolve. Most services and repositories
 * are singletons, shared for the whole run. Database contexts and a few services that keep their
 * own caches are transient, so each resolve gives a fresh instance that its user disposes. Every
 * master-data set adds one more ISupportMasterDataSync singleton, so a consumer of the whole list
 * receives them all. Each sync gets the singleton context factory and the HTTP client manager.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Repositories;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobility.Labels.Services;
using Retread.Mobility.Labels.Zpl;

namespace Retread.Mobile.Mvvm;

/// <summary>
/// Registers what the view models stand on: the local database, the client services, the
/// repositories and the master-data sets that a refresh pulls. The host (MauiProgram) calls
/// RegisterServices once and provides logging and IConfiguration (the app's Settings.json).
/// </summary>
public static class MvvmModule
{
    /// <summary>
    /// Must run before the service provider is built. Calling it twice would register every
    /// master-data set twice, so the list of syncs would hold each set twice.
    /// </summary>
    public static void RegisterServices(IServiceCollection services)
    {
        // The local databases. The first context of a run applies the migrations (Database.Migrate()).
        services.AddSingleton<IDbContextFactory<RetreadMobileDbContext>, RetreadMobileDbContextFactory>();
        // Each resolve of RetreadMobileDbContext asks the singleton factory for a new context.
        // Whoever resolves it owns it and disposes it.
        services.AddTransient(x => x.GetRequiredService<IDbContextFactory<RetreadMobileDbContext>>().CreateDbContext());
        // Built by the container directly rather than through a factory, so every resolve gives a
        // new context.
        services.AddTransient<RetreadTranslationDbContext>();

        // Singletons live for the whole run and are shared by every view model, so any state they
        // hold is app-wide.
        services.AddSingleton<INavigationService, NavigationService>();
        services.AddSingleton<ISettingsService, SettingsService>();
        services.AddSingleton<IHttpClientManager, HttpClientManager>();
        services.AddSingleton<IUserSessionService, UserSessionService>();
        services.AddSingleton<IUserSettingsService, UserSettingsService>();
        services.AddSingleton<ILocalizationManager, LocalizationManager>();
        services.AddSingleton<IFeatureToggleService, FeatureToggleService>();
        services.AddSingleton<IAppUpgradeService, AppUpgradeService>();
        services.AddSingleton<IConnectivityService, ConnectivityService>();
        services.AddSingleton<IStorageService, StorageService>();
        services.AddSingleton<IMasterDataService, MasterDataService>();
        services.AddSingleton<IWorkOrderService, WorkOrderService>();
        services.AddSingleton<IAccountService, AccountService>();
        services.AddSingleton<ILocationService, LocationService>();
        services.AddSingleton<INewTireRequestService, NewTireRequestService>();
        services.AddSingleton<IInventorySnapshotService, InventorySnapshotService>();
        services.AddSingleton<ITireInquiryService, TireInquiryService>();
        services.AddSingleton<IPendingNRTService, PendingNRTService>();
        // Transient, unlike the services around it, so each resolve yields a new instance.
        services.AddTransient<IServiceCheckpointService, ServiceCheckpointService>();

        // The labels library: the label layouts and the network label printer.
        services.AddSingleton<ILabelCreator>(_ => new DefaultLabelCreator());
        // Both label services are built once, on first resolve. The creator comes from the factory
        // lambda above and the printer is built by the container.
        services.AddSingleton<ILabelPrinter, ZplLabelPrinter>();

        // Each user of the cache gets its own and disposes it.
        services.AddTransient<ICachedMasterDataProvider, CachedMasterDataProvider>();

        services.AddSingleton<IUserSettingRepository, UserSettingRepository>();
        services.AddSingleton<IUserRepository, UserRepository>();
        services.AddSingleton<ITranslationRepository, TranslationRepository>();
        services.AddSingleton<ILanguageRepository, LanguageRepository>();
        services.AddSingleton<IFeatureToggleRuleRepository, FeatureToggleRuleRepository>();
        services.AddSingleton<IRetreadShopRepository, RetreadShopRepository>();
        services.AddSingleton<ITireSizeBrandPatternRepository, TireSizeBrandPatternRepository>();
        services.AddSingleton<IRetreadSizeBrandPatternRepository, RetreadSizeBrandPatternRepository>();
        services.AddSingleton<IRetreaderCasingGradeRepository, RetreaderCasingGradeRepository>();
        services.AddSingleton<IRetreadShopPctPatternRepository, RetreadShopPctPatternRepository>();
        services.AddSingleton<IUserFavoriteRepository, UserFavoriteRepository>();
        services.AddSingleton<IMasterDataRepository, MasterDataRepository>();
        services.AddSingleton<ILocationRepository, LocationRepository>();
        services.AddSingleton<IInventorySnapshotRepository, InventorySnapshotRepository>();
        services.AddSingleton<ITireInquiryRepository, TireInquiryRepository>();
        services.AddSingleton<IReceivingRepository, ReceivingRepository>();
        services.AddSingleton<IReceivingService, ReceivingService>();
        services.AddSingleton<IWorkOrderRepository, WorkOrderRepository>();
        services.AddSingleton<INewTireRequestRepository, NewTireRequestRepository>();
        services.AddSingleton<IPendingNRTRepository, PendingNRTRepository>();
        services.AddSingleton<IServiceCheckpointRepository, ServiceCheckpointRepository>();
        services.AddSingleton<IDeliveryNoteRepository, DeliveryNoteRepository>();
        services.AddSingleton<IDeliveryNoteService, DeliveryNoteService>();

        // Each user of the load-truck service gets its own (with its own cache of names) and disposes it.
        services.AddTransient<ILoadTruckDeliveryNoteService, LoadTruckDeliveryNoteService>();
        // Also transient, so each user gets its own instance.
        services.AddTransient<IMoveCasingDeliveryNoteService, MoveCasingDeliveryNoteService>();

        // The master-data sets, in the order a refresh pulls them: the API's set name, the local
        // rows, the text shown meanwhile. The user's own sets are dropped when the user signs out.
        AddSync<RetreadShop>(services, "retreadshops", MessageKeys.Site);
        AddSync<RetreadShopPrinter>(services, "retreadshopprinters", MessageKeys.PrinterSettings);
        AddSync<RetreadShopTireSizeMap>(services, "retreadshoptiresizes", MessageKeys.TireSize);
        AddSync<Location>(services, "locations", MessageKeys.Locations);
        AddSync<CasingStatus>(services, "casingstatuses", MessageKeys.CasingStatus);
        AddSync<ItemCode>(services, "itemcodes", MessageKeys.Itemcode);
        AddSync<WheelType>(services, "wheeltypes", MessageKeys.WheelType);
        AddSync<ScpPreference>(services, "scppreferences", MessageKeys.Downloadingmasterdata);
        AddSync<DOTYear>(services, "dotyears", MessageKeys.DotYear);
        AddSync<Station>(services, "stations", MessageKeys.Station);
        AddSync<TireRemovalReason>(services, "removalreasons", MessageKeys.RemovalReason);
        AddSync<RetreadRejectCondition>(services, "rejectconditions", MessageKeys.lblRejectReason);
        AddSync<Disposition>(services, "dispositions", MessageKeys.Disposition);
        AddSync<RetreaderCasingGrade>(services, "grades", MessageKeys.Grade);
        AddSync<RetreaderCasingService>(services, "services", MessageKeys.Service);
        AddSync<ClaimAdjustmentType>(services, "claimadjustmenttypes", MessageKeys.TypeOfAdjustment);
        AddSync<PCTWidth>(services, "pctwidths", MessageKeys.Width);
        AddSync<PCTPatternMapping>(services, "pctpatterns", MessageKeys.Tread);
        // Several sets share a status key (Tread, CushionGum, UserFavorites), so the same text
        // stays on screen across those pulls.
        AddSync<PCTPatternWidthMapping>(services, "pctpatternwidths", MessageKeys.Tread);
        AddSync<TireSizeBrandPattern>(services, "tiresizebrandpatterns", MessageKeys.Series);
        AddSync<RetreadSizeBrandPattern>(services, "retreadsizebrandpatterns", MessageKeys.RetreadMappings);
        AddSync<CushionGum>(services, "cushiongums", MessageKeys.CushionGum);
        AddSync<RetreadShopFavoriteCushionGumMapping>(services, "favoritecushiongums", MessageKeys.CushionGum);
        AddSync<RetreadShopFavoritePCTMapping>(services, "favoritepcts", MessageKeys.Tread);
        AddSync<DealerDOT>(services, "dealerdots", MessageKeys.DealerDOT);
        AddSync<Collector>(services, "collectors", MessageKeys.Collector);
        AddSync<SearchableAccount>(services, "accounts", MessageKeys.Accounts);
        AddSync<SearchableAccountLocation>(services, "accountlocations", MessageKeys.AccountLocations);
        AddSync<FeatureToggleRule>(services, "featuretoggles", MessageKeys.FeatureToggleRules);
        AddSync<UserSetting>(services, "usersettings", MessageKeys.Settings, isUserData: true);
        AddSync<UserFavoriteAccountLocationMapping>(services, "userfavoritelocations", MessageKeys.UserFavorites, isUserData: true);
        AddSync<UserFavoriteTireSize>(services, "userfavoritetiresizes", MessageKeys.UserFavorites, isUserData: true);
        AddSync<UserFavoriteTireBrand>(services, "userfavoritetirebrands", MessageKeys.UserFavorites, isUserData: true);
        AddSync<UserFavoriteTirePattern>(services, "userfavoritetirepatterns", MessageKeys.UserFavorites, isUserData: true);
    }

    /// <summary>
    /// Registers one singleton per set behind the shared ISupportMasterDataSync interface. The
    /// instance is built on first resolve from the set name, the status key, the user-data flag,
    /// the HTTP client manager and the context factory. T must be a class, the constraint EF Core
    /// places on entity types.
    /// </summary>
    private static void AddSync<T>(IServiceCollection services, string set, string statusMessageKey, bool isUserData = false)
        where T : class
        => services.AddSingleton<ISupportMasterDataSync>(x => new MasterDataSync<T>(
            set,
            statusMessageKey,
            isUserData,
            x.GetRequiredService<IHttpClientManager>(),
            x.GetRequiredService<IDbContextFactory<RetreadMobileDbContext>>()));
}
