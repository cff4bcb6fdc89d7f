/*
 * Shows the casings that share one scanned barcode and returns the one the user picks. Navigation
 * passes in a list of casings. Labels are localized first, then each casing is mapped to a row
 * view model and added to the bound collection. Tapping a row closes the modal page and hands that
 * row back to the page that opened it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

public partial class ServiceCheckpointDuplicateBarcodeViewModel : BaseViewModel
{
    public ObservableRangeCollection<ServiceCheckpointDuplicateBarcodeItemViewModel> DuplicateBarcodeListItems { get; } = [];

    [ObservableProperty] private string _headerMessageLabel;
    [ObservableProperty] private string _dotAgeLabel;
    [ObservableProperty] private string _timesRetreadedLabel;

    public ServiceCheckpointDuplicateBarcodeViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ICachedMasterDataProvider cachedMasterDataProvider) : base(navigationService, localizationManager)
    {

    }

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // Any parameter that is not a list of checkpoint casings becomes null, which leaves the
        // list empty while the labels and base navigation still run.
        var duplicateCasings = parameter as List<ServiceCheckpointCasing>;

        PopulateLabels();

        if (duplicateCasings != null)
        {
            LoadDetails(duplicateCasings);
        }

        return await base.OnNavigatingTo(parameter);
    }

    private void PopulateLabels()
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.DuplicateBarcode);
        HeaderMessageLabel = LocalizationManager.GetString(MessageKeys.MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire);
        DotAgeLabel = LocalizationManager.GetString(MessageKeys.DOTAge);
        TimesRetreadedLabel = LocalizationManager.GetString(MessageKeys.TimesRetreadedLbl);
    }

    private void LoadDetails(List<ServiceCheckpointCasing> duplicateCasings)
    {
        // Rows are collected here first, then added to the bound collection in one range call
        // rather than one at a time.
        var items = new List<ServiceCheckpointDuplicateBarcodeItemViewModel>();

        foreach (var casing in duplicateCasings)
        {
            var listItem = new ServiceCheckpointDuplicateBarcodeItemViewModel() 
            { 
                Barcode = casing.Barcode,
                CasingId = casing.Id,
                ItemCode = casing.ItemCode,
                AccountLocationName = casing.IsLocal ? casing.AccountLocation + " L" : casing.AccountLocation,
                TireDetail = casing.TireDetails,
                WorkorderNumberLineNumber = casing.WorkOrderDetails,
                DotAge = casing.DotAge,
                Life = casing.Life,
                Status = casing.Status
            };

            items.Add(listItem);
        }

        DuplicateBarcodeListItems.AddRange(items);
    }

    /// <summary>
    /// The toolkit generates SelectCasingFromListCommand from this method, and the tapped row
    /// becomes the modal page's result.
    /// </summary>
    [RelayCommand]
    private async Task SelectCasingFromListAsync(ServiceCheckpointDuplicateBarcodeItemViewModel selectedItem)
    {
        await NavigationService.PopModalAsync(selectedItem);
    }
}
