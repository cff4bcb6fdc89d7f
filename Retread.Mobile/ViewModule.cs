/*
 * Wires the app's screens and device services into two registries. RegisterServices adds platform
 * services and every view and view model to the dependency injection container. RegisterViews
 * gives the navigation service one pairing from each page view model type to its view type. Both
 * methods work from the same set of page pairs, so a new page needs an entry in each; the five
 * popup pairs appear only in RegisterServices. The class holds no state, and each method only adds
 * entries to the collection or service it is given.
 */
using CommunityToolkit.Maui;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Delivery;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;
using Retread.Mobile.Mvvm.ViewModels.Popups;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;
using Retread.Mobile.Mvvm.ViewModels.Settings;
using Retread.Mobile.Mvvm.ViewModels.Signature;
using Retread.Mobile.Mvvm.ViewModels.Support;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;
using Retread.Mobile.Services;
using Retread.Mobile.Views;
using Retread.Mobile.Views.AdjustmentsClaim;
using Retread.Mobile.Views.Collection;
using Retread.Mobile.Views.Delivery;
using Retread.Mobile.Views.InventoryAudit;
using Retread.Mobile.Views.InventoryAudit.Casings;
using Retread.Mobile.Views.InventoryAudit.FinishedGoods;
using Retread.Mobile.Views.InventoryAudit.RawMaterials;
using Retread.Mobile.Views.LoadTruck;
using Retread.Mobile.Views.MoveCasings;
using Retread.Mobile.Views.PendingNRT;
using Retread.Mobile.Views.Popups;
using Retread.Mobile.Views.Receiving;
using Retread.Mobile.Views.Search;
using Retread.Mobile.Views.ServiceCheckpoint;
using Retread.Mobile.Views.Settings;
using Retread.Mobile.Views.Signature;
using Retread.Mobile.Views.Support;
using Retread.Mobile.Views.TireInquiry;

namespace Retread.Mobile;

/// <summary>
/// Static with no fields, so startup code calls both methods directly without an instance, and the
/// calls share nothing but the types they name.
/// </summary>
public static class ViewModule
{
    /// <summary>
    /// Adds registrations to the given collection and returns nothing. Calling it twice adds every
    /// registration twice, and Microsoft's container then resolves a single service from the last
    /// registration of that type.
    /// </summary>
    public static void RegisterServices(IServiceCollection services)
    {
        // Clipboard.Default, Map.Default and Preferences.Default are existing objects, so each is
        // registered as that one instance under the static type of its property (IClipboard, IMap,
        // IPreferences). Constructors must ask for those interfaces to receive them. The audio
        // player and print service are mapped from interface to class, so each is built on first
        // resolve and then shared.
        services
            .AddSingleton(Clipboard.Default)
            .AddSingleton(Map.Default)
            .AddSingleton<ICustomAudioPlayer, CustomAudioPlayer>()
            .AddSingleton(Preferences.Default)
            .AddSingleton<IPrintService, PrintService>();

        // The two-type-argument AddSingleton and AddTransient calls here are the
        // CommunityToolkit.Maui forms that register a view and its view model together with the
        // same lifetime. SplashPage, DashboardView and their view models are singletons, so one of
        // each lives as long as the container and keeps its state. Every other page and view model
        // is built anew on each resolve. The standalone UpdatePasswordViewModel call adds a second
        // transient entry for a type an earlier call in this chain already registered.
        // AddTransientPopup registers the five popup pairs for the toolkit's popup support.
        services
            .AddSingleton<SplashPage, SplashViewModel>()
            .AddSingleton<DashboardView, DashboardViewModel>()
            .AddTransient<LoginView, LoginViewModel>()
            .AddTransient<WorkOrderListView, WorkOrderListViewModel>()
            .AddTransient<UpdatePasswordView, UpdatePasswordViewModel>()
            .AddTransient<PrivacyPolicyPage, PrivacyPolicyViewModel>()
            .AddTransient<TermsAndConditionsPage, TermsAndConditionsViewModel>()
            .AddTransient<SiteSelectionView, SiteSelectionViewModel>()
            .AddTransient<AddEditWorkOrderView, AddEditWorkOrderViewModel>()
            .AddTransient<SearchView, BaseSearchViewModel>()
            .AddTransient<SignatureView, SignatureViewModel>()
            .AddTransient<AccountSearchView, AccountSearchViewModel>()
            .AddTransient<AccountAdvancedSearchView, AccountAdvancedSearchViewModel>()
            .AddTransient<UpdatePasswordViewModel>()
            .AddTransient<CashAccountSearchView, CashAccountSearchViewModel>()
            .AddTransient<AddEditCashAccountView, AddEditCashAccountViewModel>()
            .AddTransient<SettingsPage, SettingsViewModel>()
            .AddTransient<CasingListView, CasingListViewModel>()
            .AddTransient<WorkOrderEmailView, WorkOrderEmailViewModel>()
            .AddTransient<CopyCasingView, CopyCasingViewModel>()
            .AddTransient<CopyCasingOptionsView, CopyCasingOptionsViewModel>()
            .AddTransient<AddEditCasingView, AddEditCasingViewModel>()
            .AddTransient<BarcodeCaptureView, BarcodeCaptureViewModel>()
            .AddTransient<DuplicateBarcodeListView, DuplicateBarcodeListViewModel>()
            .AddTransient<WorkOrderSearchView, WorkOrderSearchViewModel>()
            .AddTransient<UploadedWorkOrderListView, UploadedWorkOrderListViewModel>()
            .AddTransient<ReceivingBarcodeListView, ReceivingBarcodeListViewModel>()
            .AddTransient<ReceivingSummaryView, ReceivingSummaryViewModel>()
            .AddTransient<ReceivingDocumentView, ReceivingDocumentViewModel>()
            .AddTransient<ReceivingEmailView, ReceivingEmailViewModel>()
            .AddTransient<LoadTruckDocumentListView, LoadTruckDocumentListViewModel>()
            .AddTransient<AddEditDeliveryNoteView, AddEditDeliveryNoteViewModel>()
            .AddTransient<AddEditTransferView, AddEditTransferViewModel>()
            .AddTransient<LoadTruckDeliveryNoteSummaryView, LoadTruckDeliveryNoteSummaryViewModel>()
            .AddTransient<LoadTruckInternalTransferSummaryView, LoadTruckInternalTransferSummaryViewModel>()
            .AddTransient<LoadTruckPlantToPlantTransferSummaryView, LoadTruckPlantToPlantTransferSummaryViewModel>()
            .AddTransient<LoadTruckPendingNRTTransferSummaryView, LoadTruckPendingNRTTransferSummaryViewModel>()
            .AddTransient<LoadTruckProductReturnSummaryView, LoadTruckProductReturnSummaryViewModel>()
            .AddTransient<AddEditProductReturnView, AddEditProductReturnViewModel>()
            .AddTransient<LoadTruckDeliveryNoteEmailView, LoadTruckDeliveryNoteEmailViewModel>()
            .AddTransient<LoadTruckTransferEmailView, LoadTruckTransferEmailViewModel>()
            .AddTransient<LoadTruckDuplicateBarcodeView, LoadTruckDuplicateBarcodeViewModel>()
            .AddTransient<DeliveryListView, DeliveryListViewModel>()
            .AddTransient<DeliveryDocumentSummaryView, DeliveryDocumentSummaryViewModel>()
            .AddTransient<DeliveryEmailView, DeliveryEmailViewModel>()
            .AddTransient<PendingNRTReviewSelectionView, PendingNRTReviewSelectionViewModel>()
            .AddTransient<PendingNRTSummaryView, PendingNRTSummaryViewModel>()
            .AddTransient<PendingNRTCasingDetailsView, PendingNRTCasingDetailsViewModel>()
            .AddTransient<PendingNRTCompleteReviewView, PendingNRTCompleteReviewViewModel>()
            .AddTransient<ScannedBarcodeListView, ScannedBarcodeListViewModel>()
            .AddTransient<TireInquiryEmailView, TireInquiryEmailViewModel>()
            .AddTransient<BarcodeDetailsView, BarcodeDetailsViewModel>()
            .AddTransient<ActiveAuditListView, ActiveAuditListViewModel>()
            .AddTransient<InventoryListView, InventoryListViewModel>()
            .AddTransient<AddInventoryItemView, AddInventoryItemViewModel>()
            .AddTransient<RawMaterialSearchView, RawMaterialSearchViewModel>()
            .AddTransient<InventoryReviewView, InventoryReviewViewModel>()
            .AddTransient<ReviewFilterSortOptionsView, ReviewFilterSortOptionsViewModel>()
            .AddTransient<InventoryDetailView, InventoryDetailViewModel>()
            .AddTransient<FinishedGoodsListView, FinishedGoodsListViewModel>()
            .AddTransient<FinishedGoodsReviewView, FinishedGoodsReviewViewModel>()
            .AddTransient<FinishedGoodsDetailView, FinishedGoodsDetailViewModel>()
            .AddTransient<FinishedGoodsImportView, FinishedGoodsImportViewModel>()
            .AddTransient<CasingSummaryListView, CasingSummaryListViewModel>()
            .AddTransient<CasingInventoryReviewView, CasingInventoryReviewViewModel>()
            .AddTransient<CasingInventoryDetailView, CasingInventoryDetailViewModel>()
            .AddTransient<DuplicateBarcodeView, DuplicateBarcodeViewModel>()
            .AddTransient<AddEditMoveCasingCasingView, AddEditMoveCasingCasingViewModel>()
            .AddTransient<AddEditMoveCasingDeliveryNoteView, AddEditMoveCasingDeliveryNoteViewModel>()
            .AddTransient<MoveCasingsListView, MoveCasingsListVewModel>()
            .AddTransient<MoveCasingsDocumentSummaryView, MoveCasingsDocumentSummaryViewModel>()
            .AddTransient<MoveCasingsEmailView, MoveCasingsEmailViewModel>()
            .AddTransient<MoveCasingsDuplicateBarcodeListView, MoveCasingsDuplicateBarcodeListViewModel>()
            .AddTransient<PreviousDocumentsListView, PreviousDocumentsListViewModel>()
            .AddTransient<ExternalDealerSearchView, ExternalDealerSearchViewModel>()
            .AddTransient<RetreaderToRetreaderDuplicateBarcodeView, RetreaderToRetreaderDuplicateBarcodeViewModel>()
            .AddTransient<NewTireProductSizeBrandPatternSearchView, NewTireProductSizeBrandPatternSearchViewModel>()
            .AddTransient<NewTireRequestView, NewTireRequestViewModel>()
            .AddTransient<ServiceCheckpointListView, ServiceCheckpointListViewModel>()
            .AddTransient<ServiceCheckpointSummaryView, ServiceCheckpointSummaryViewModel>()
            .AddTransient<SelectCasingServiceView, SelectCasingServiceViewModel>()
            .AddTransient<ServiceCheckpointPrinterSettingsView, ServiceCheckpointPrinterSettingsViewModel>()
            .AddTransient<ServiceCheckpointDuplicateBarcodeView, ServiceCheckpointDuplicateBarcodeViewModel>()
            .AddTransient<ServiceCheckpointSelectItemCodeView, ServiceCheckpointSelectItemCodeViewModel>()
            .AddTransient<ServiceCheckpointCasingDetailsView, ServiceCheckpointCasingDetailsViewModel>()
            .AddTransientPopup<LoadingIndicatorView, LoadingIndicatorViewModel>()
            .AddTransientPopup<ActionSheetView, ActionSheetViewModel>()
            .AddTransientPopup<RadioSelectView, RadioSelectViewModel>()
            .AddTransientPopup<EnterBarcodeView, EnterBarcodeViewModel>()
            .AddTransientPopup<ToastModalView, ToastModalViewModel>()
            .AddTransient<ClaimFormView, ClaimFormViewModel>();
    }

    /// <summary>
    /// Register is called with the view model type first and the view type second, the reverse of
    /// the order used in RegisterServices. Each pair here matches a page pair registered there. The
    /// popup pairs have no entry here.
    /// </summary>
    public static void RegisterViews(INavigationService navigationService)
    {
        // This pair and the dashboard pair below are the only singletons in RegisterServices, so
        // these are the only entries here whose resolved view and view model instances are shared.
        // Every other entry pairs transient types.
        navigationService.Register<SplashViewModel, SplashPage>();
        navigationService.Register<DashboardViewModel, DashboardView>();
        // LoginViewModel is transient, unlike the splash and dashboard view models, so each
        // resolve yields a new instance with no values left from an earlier resolve.
        navigationService.Register<LoginViewModel, LoginView>();
        navigationService.Register<WorkOrderListViewModel, WorkOrderListView>();
        navigationService.Register<AddEditWorkOrderViewModel, AddEditWorkOrderView>();
        // SearchView is paired with BaseSearchViewModel itself. The named search view models
        // further down, such as AccountSearchViewModel and WorkOrderSearchViewModel, are separate
        // types with their own views and entries.
        navigationService.Register<BaseSearchViewModel, SearchView>();
        navigationService.Register<SignatureViewModel, SignatureView>();
        navigationService.Register<AccountSearchViewModel, AccountSearchView>();
        navigationService.Register<AccountAdvancedSearchViewModel, AccountAdvancedSearchView>();
        // RegisterServices holds two transient registrations for UpdatePasswordViewModel. Since
        // both are transient, whichever one the container uses produces a new instance for the
        // pairing made here.
        navigationService.Register<UpdatePasswordViewModel, UpdatePasswordView>();
        navigationService.Register<CashAccountSearchViewModel, CashAccountSearchView>();
        navigationService.Register<AddEditCashAccountViewModel, AddEditCashAccountView>();
        // PrivacyPolicyPage and TermsAndConditionsPage, like SplashPage and SettingsPage, end in
        // Page rather than View. The pairing goes by type, so the suffix carries no meaning here.
        navigationService.Register<PrivacyPolicyViewModel, PrivacyPolicyPage>();
        navigationService.Register<TermsAndConditionsViewModel, TermsAndConditionsPage>();
        navigationService.Register<SettingsViewModel, SettingsPage>();
        // The casing entries from here to CopyCasingOptionsViewModel are in a different order from
        // RegisterServices. To confirm a pair exists in both methods, search by type rather than
        // comparing positions.
        navigationService.Register<CasingListViewModel, CasingListView>();
        navigationService.Register<AddEditCasingViewModel, AddEditCasingView>();
        navigationService.Register<BarcodeCaptureViewModel, BarcodeCaptureView>();
        navigationService.Register<WorkOrderEmailViewModel, WorkOrderEmailView>();
        navigationService.Register<DuplicateBarcodeListViewModel, DuplicateBarcodeListView>();
        navigationService.Register<WorkOrderSearchViewModel, WorkOrderSearchView>();
        navigationService.Register<CopyCasingViewModel, CopyCasingView>();
        navigationService.Register<CopyCasingOptionsViewModel, CopyCasingOptionsView>();
        navigationService.Register<UploadedWorkOrderListViewModel, UploadedWorkOrderListView>();
        // SiteSelectionViewModel comes after the work order entries here but near the top of
        // RegisterServices. The pair itself is the same in both places.
        navigationService.Register<SiteSelectionViewModel, SiteSelectionView>();
        // The four receiving pairs keep the same order as in RegisterServices, so the two lists
        // can be compared line by line in this stretch.
        navigationService.Register<ReceivingBarcodeListViewModel, ReceivingBarcodeListView>();
        navigationService.Register<ReceivingSummaryViewModel, ReceivingSummaryView>();
        navigationService.Register<ReceivingDocumentViewModel, ReceivingDocumentView>();
        navigationService.Register<ReceivingEmailViewModel, ReceivingEmailView>();
        // The load truck run has one document list, add-edit pairs, five summary pairs, two email
        // pairs and a duplicate barcode pair. AddEditProductReturnViewModel is last here but comes
        // right after the summaries in RegisterServices.
        navigationService.Register<LoadTruckDocumentListViewModel, LoadTruckDocumentListView>();
        navigationService.Register<AddEditDeliveryNoteViewModel, AddEditDeliveryNoteView>();
        navigationService.Register<AddEditTransferViewModel, AddEditTransferView>();
        // Each document kind has its own summary view model and view rather than one shared pair.
        // Adding a kind therefore means adding a summary pair in both methods.
        navigationService.Register<LoadTruckDeliveryNoteSummaryViewModel, LoadTruckDeliveryNoteSummaryView>();
        navigationService.Register<LoadTruckInternalTransferSummaryViewModel, LoadTruckInternalTransferSummaryView>();
        navigationService.Register<LoadTruckPlantToPlantTransferSummaryViewModel, LoadTruckPlantToPlantTransferSummaryView>();
        navigationService.Register<LoadTruckPendingNRTTransferSummaryViewModel, LoadTruckPendingNRTTransferSummaryView>();
        navigationService.Register<LoadTruckProductReturnSummaryViewModel, LoadTruckProductReturnSummaryView>();
        navigationService.Register<LoadTruckDeliveryNoteEmailViewModel, LoadTruckDeliveryNoteEmailView>();
        navigationService.Register<LoadTruckTransferEmailViewModel, LoadTruckTransferEmailView>();
        navigationService.Register<LoadTruckDuplicateBarcodeViewModel, LoadTruckDuplicateBarcodeView>();
        navigationService.Register<AddEditProductReturnViewModel, AddEditProductReturnView>();
        // The three delivery pairs match the order and the types registered in RegisterServices.
        navigationService.Register<DeliveryListViewModel, DeliveryListView>();
        navigationService.Register<DeliveryDocumentSummaryViewModel, DeliveryDocumentSummaryView>();
        navigationService.Register<DeliveryEmailViewModel, DeliveryEmailView>();
        // The four PendingNRT pairs are distinct from LoadTruckPendingNRTTransferSummaryViewModel
        // above, which belongs to the load truck run and has its own view.
        navigationService.Register<PendingNRTReviewSelectionViewModel, PendingNRTReviewSelectionView>();
        navigationService.Register<PendingNRTSummaryViewModel, PendingNRTSummaryView>();
        navigationService.Register<PendingNRTCasingDetailsViewModel, PendingNRTCasingDetailsView>();
        navigationService.Register<PendingNRTCompleteReviewViewModel, PendingNRTCompleteReviewView>();
        // These three pairs follow the same order as their registrations, right after the
        // PendingNRT run.
        navigationService.Register<ScannedBarcodeListViewModel, ScannedBarcodeListView>();
        navigationService.Register<TireInquiryEmailViewModel, TireInquiryEmailView>();
        navigationService.Register<BarcodeDetailsViewModel, BarcodeDetailsView>();
        // From ActiveAuditListViewModel on, the casing summary, review and detail pairs come
        // before the four finished goods pairs. In RegisterServices those two runs appear in the
        // reverse order.
        navigationService.Register<ActiveAuditListViewModel, ActiveAuditListView>();
        navigationService.Register<InventoryListViewModel, InventoryListView>();
        navigationService.Register<AddInventoryItemViewModel, AddInventoryItemView>();
        navigationService.Register<RawMaterialSearchViewModel, RawMaterialSearchView>();
        navigationService.Register<InventoryReviewViewModel, InventoryReviewView>();
        navigationService.Register<ReviewFilterSortOptionsViewModel, ReviewFilterSortOptionsView>();
        navigationService.Register<InventoryDetailViewModel, InventoryDetailView>();
        navigationService.Register<CasingSummaryListViewModel, CasingSummaryListView>();
        navigationService.Register<CasingInventoryReviewViewModel, CasingInventoryReviewView>();
        navigationService.Register<CasingInventoryDetailViewModel, CasingInventoryDetailView>();
        navigationService.Register<FinishedGoodsListViewModel, FinishedGoodsListView>();
        navigationService.Register<FinishedGoodsReviewViewModel, FinishedGoodsReviewView>();
        navigationService.Register<FinishedGoodsDetailViewModel, FinishedGoodsDetailView>();
        navigationService.Register<FinishedGoodsImportViewModel, FinishedGoodsImportView>();
        // DuplicateBarcodeViewModel is a different type from DuplicateBarcodeListViewModel and
        // from the other duplicate barcode view models here. Each is paired with its own view, so
        // swapping them would show the wrong page for that view model.
        navigationService.Register<DuplicateBarcodeViewModel, DuplicateBarcodeView>();
        navigationService.Register<AddEditMoveCasingCasingViewModel, AddEditMoveCasingCasingView>();
        navigationService.Register<AddEditMoveCasingDeliveryNoteViewModel, AddEditMoveCasingDeliveryNoteView>();
        // MoveCasingsListVewModel is spelled exactly as in RegisterServices. Both calls must name
        // the same type for the view model the container builds to match the one paired here.
        navigationService.Register<MoveCasingsListVewModel, MoveCasingsListView>();
        // The email and document summary pairs for move casings are swapped relative to their
        // order in RegisterServices; both pairs are present in each method.
        navigationService.Register<MoveCasingsEmailViewModel, MoveCasingsEmailView>();
        navigationService.Register<MoveCasingsDocumentSummaryViewModel, MoveCasingsDocumentSummaryView>();
        navigationService.Register<MoveCasingsDuplicateBarcodeListViewModel, MoveCasingsDuplicateBarcodeListView>();
        navigationService.Register<PreviousDocumentsListViewModel, PreviousDocumentsListView>();
        navigationService.Register<ExternalDealerSearchViewModel, ExternalDealerSearchView>();
        // Like the other duplicate barcode view models, this one has a dedicated view and is
        // registered once here and once in RegisterServices.
        navigationService.Register<RetreaderToRetreaderDuplicateBarcodeViewModel, RetreaderToRetreaderDuplicateBarcodeView>();
        navigationService.Register<NewTireProductSizeBrandPatternSearchViewModel, NewTireProductSizeBrandPatternSearchView>();
        navigationService.Register<NewTireRequestViewModel, NewTireRequestView>();
        // The seven service checkpoint pairs run from here to
        // ServiceCheckpointCasingDetailsViewModel. Compared with RegisterServices, the duplicate
        // barcode and printer settings entries are swapped.
        navigationService.Register<ServiceCheckpointListViewModel, ServiceCheckpointListView>();
        navigationService.Register<ServiceCheckpointSummaryViewModel, ServiceCheckpointSummaryView>();
        navigationService.Register<SelectCasingServiceViewModel, SelectCasingServiceView>();
        navigationService.Register<ServiceCheckpointDuplicateBarcodeViewModel, ServiceCheckpointDuplicateBarcodeView>();
        navigationService.Register<ServiceCheckpointPrinterSettingsViewModel, ServiceCheckpointPrinterSettingsView>();
        navigationService.Register<ServiceCheckpointSelectItemCodeViewModel, ServiceCheckpointSelectItemCodeView>();
        navigationService.Register<ServiceCheckpointCasingDetailsViewModel, ServiceCheckpointCasingDetailsView>();
        // ClaimFormViewModel is the last entry here. In RegisterServices it follows the popup
        // registrations, but it is a page pair, so unlike those popups it gets an entry in this
        // method.
        navigationService.Register<ClaimFormViewModel, ClaimFormView>();
    }
}
