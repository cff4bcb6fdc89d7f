/*
 * Lists the site's scan files that no audit has claimed yet and lets the user tick some and import
 * them into the open audit. Navigation fills the header and builds the file rows. SelectFile and
 * SelectAll keep the row ticks and the select-all box in step. Save sends the ticked file ids with
 * the audit's last download time and goes back on success.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

/// <summary>
/// The shop's external scan files not yet imported: the chosen ones are imported into the audit
/// (their tires scanned) and the audit opens again.
/// </summary>
public partial class FinishedGoodsImportViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// Set once on navigation; Site.Id and Snapshot.Id key both the file query and the import.
    /// </summary>
    [ObservableProperty] private RetreadShop _site = null!;
    [ObservableProperty] private InventorySnapshot _snapshot = null!;
    [ObservableProperty] private string _typeLabel = null!;
    [ObservableProperty] private string _accountName = null!;
    [ObservableProperty] private bool _isSelectAllChecked;
    [ObservableProperty] private ObservableCollection<FinishedGoodsImportFileListItemViewModel> _fileItems = [];

    public string StartDateLabel => LocalizationManager.GetString(MessageKeys.StartDate);
    public string ReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.ReferenceNumber);
    public string CustomerLabel => LocalizationManager.GetString(MessageKeys.Customer);
    public string CreatedByLabel => LocalizationManager.GetString(MessageKeys.CreatedBy);
    public string SelectAllLabel => LocalizationManager.GetString(MessageKeys.SelectAll);
    public string FileDateLabel => LocalizationManager.GetString(MessageKeys.FileDate);
    public string TiresLabel => LocalizationManager.GetString(MessageKeys.Tires);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The list page pushes its review parameters here, so the same type is expected.
        var audit = (FinishedGoodsReviewViewModelParameters)parameter;
        (Site, Snapshot, TypeLabel) = (audit.Site, audit.Snapshot, audit.SnapshotType);
        PageTitle = LocalizationManager.GetString(MessageKeys.ImportInventoryData);
        // A shop audit has no account, so AccountName stays null. A customer audit's name comes
        // from cached master data.
        AccountName = Snapshot.AccountId == null ? null! : await cachedMasterData.GetAccountNameByIdAsync(Snapshot.AccountId);
        // Files already tied to an audit (InventorySnapshotId set) are dropped. Each row shows the
        // file's update time converted to local time in the general short format, and its record
        // count as the tire count.
        FileItems = new(from file in await inventorySnapshotService.GetFinishedGoodsImportFileAsync(Snapshot.Id, Site.Id)
                        where file.InventorySnapshotId == null
                        select new FinishedGoodsImportFileListItemViewModel { File = file, FileDate = $"{file.UpdatedAt.ToLocalTime():g}", TireCount = file.RecordCount });
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private void SelectFile(FinishedGoodsImportFileListItemViewModel item)
    {
        // Flips one row. Select-all is then ticked only when every row is ticked, so unticking any
        // one row clears it.
        item.IsChecked = !item.IsChecked;
        IsSelectAllChecked = FileItems.All(x => x.IsChecked);
    }

    /// <summary>Ticks every file, or none when every file was ticked.</summary>
    [RelayCommand]
    private void SelectAll()
    {
        // The select-all state is flipped first and then copied to every row. If the user had
        // already ticked every row one by one, it is already true, so this unticks them all.
        IsSelectAllChecked = !IsSelectAllChecked;
        foreach (var item in FileItems)
        {
            item.IsChecked = IsSelectAllChecked;
        }
    }

    /// <summary>Imports the chosen files; none chosen is refused.</summary>
    [RelayCommand]
    private async Task Save()
    {
        // Only the ids of the ticked files are sent, not the row objects.
        var chosen = FileItems.Where(x => x.IsChecked).Select(x => x.File.Id).ToList();
        if (chosen.Count == 0)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoFilesSelected), LocalizationManager.GetString(MessageKeys.FilesNotSelected));
            return;
        }

        // When the connectivity check fails nothing is sent, and the ticks are kept for another
        // try.
        if (!await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        IsBusy = true;
        // The audit's last download time is stored as UTC ticks. An audit with none sends the
        // current UTC time instead.
        var lastDownload = Snapshot.LastDownloadDateTicks == null ? DateTime.UtcNow : new DateTime(Snapshot.LastDownloadDateTicks.Value, DateTimeKind.Utc);
        var imported = await inventorySnapshotService.AssignFinishedGoodsImportFiles(Snapshot.Id, Site.Id, lastDownload, chosen);
        // Busy is cleared before either outcome is shown.
        IsBusy = false;
        if (imported)
        {
            // Returns to the page that pushed this one.
            await NavigationService.PopAsync();
        }
        else
        {
            // On failure the page stays open with its ticks kept.
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage), LocalizationManager.GetString(MessageKeys.Error));
        }
    }
}
