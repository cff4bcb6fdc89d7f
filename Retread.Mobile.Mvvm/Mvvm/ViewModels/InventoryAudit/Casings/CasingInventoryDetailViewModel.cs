/*
 * Defines the list item, navigation parameters and detail view model for the casings of one casing
 * audit row. On navigation, the detail view model casts its parameter to the parameters type,
 * passes the site, snapshot and summary to OpenAsync, and then defers to the base navigation.
 * CreateItem maps each summary detail, with the account names it is given, into an observable list
 * item.
 */
using System;
using System.Net.Http;
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

public partial class CasingInventoryDetailListItemViewModel : BaseListItemViewModel
{
	[ObservableProperty] private string _barcode;
	/// <summary>
	/// Both work order number and line number notify WorkorderNumberLineNumber, so a bound view
	/// refreshes the combined text when either changes.
	/// </summary>
	[ObservableProperty] [NotifyPropertyChangedFor(nameof(WorkorderNumberLineNumber))] private int? _workOrderNumber;
	[ObservableProperty] [NotifyPropertyChangedFor(nameof(WorkorderNumberLineNumber))] private short? _lineNumber;
	[ObservableProperty] private string _accountName;
	[ObservableProperty] private string _accountLocationName;
	[ObservableProperty] private string _scannedBy;
	[ObservableProperty] private DateTime? _scannedAt;
	[ObservableProperty] private DateTime? _collectionDate;
	[ObservableProperty] private bool _isScanned;
	[ObservableProperty] private bool _isNotScannedLabelVisible;


	public string WorkorderNumberLineNumber => $"{WorkOrderNumber}-{LineNumber}";
}




public class CasingInventoryDetailViewModelParameters
{
	public IInventorySnapshotService SnapshotService { get; set; }
	public RetreadShop Site { get; set; }
	public ICachedMasterDataProvider CachedMasterData { get; set; }
	public TireInventorySummary TireInventorySummary { get; set; }
	public InventorySnapshot Snapshot { get; set; }
}

/// <summary>The casings of one row of a casing audit's review; one not scanned shows its collection date.</summary>
public partial class CasingInventoryDetailViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData)
    : TireAuditDetailViewModel<CasingInventoryDetailListItemViewModel>(navigationService, localizationManager, inventorySnapshotService, cachedMasterData)
{
    /// <summary>The row of the casing's grid that holds the collection date (that of the scan's user and time, which it replaces).</summary>
    public int CollectionDateRow => 5;

    /// <summary>
    /// Reads the localized text on each access rather than caching it.
    /// </summary>
    public string CollectionDateLabel => LocalizationManager.GetString(MessageKeys.lblRequestedCollectionDate);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // A parameter of another type throws InvalidCastException; a null one passes the cast and
        // then fails on row.Site.
        var row = (CasingInventoryDetailViewModelParameters)parameter;
        await OpenAsync(row.Site, row.Snapshot, row.TireInventorySummary);
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// The not-scanned label flag is computed here as the inverse of IsScanned, so a scanned casing
    /// gets false and one not scanned gets true.
    /// </summary>
    protected override CasingInventoryDetailListItemViewModel CreateItem(TireInventorySummaryDetail detail, string accountName, string accountLocationName) => new()
    {
        Barcode = detail.Barcode,
        WorkOrderNumber = detail.WorkOrderNumber,
        LineNumber = detail.LineNumber,
        AccountName = accountName,
        AccountLocationName = accountLocationName,
        ScannedBy = detail.ScannedBy,
        ScannedAt = detail.ScannedAt,
        CollectionDate = detail.CollectionDate,
        IsScanned = detail.IsScanned,
        IsNotScannedLabelVisible = !detail.IsScanned,
    };
}
