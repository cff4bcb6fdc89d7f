using System;
using System.Net.Http;
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

public partial class CasingInventoryDetailListItemViewModel : BaseListItemViewModel
{
	[ObservableProperty] private string _barcode;
	/// <summary>
	/// Both parts raise change notification for WorkorderNumberLineNumber, since that computed
	/// property has no backing field to notify on its own.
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


	/// <summary>
	/// Interpolating a null int or short yields an empty string, so WorkOrderNumber 4512 with
	/// LineNumber 3 gives "4512-3", while both null give just "-".
	/// </summary>
	public string WorkorderNumberLineNumber => $"{WorkOrderNumber}-{LineNumber}";
}




/// <summary>
/// Groups the audit's site, snapshot and shared services so they can be passed as one object.
/// </summary>
public class CasingInventoryDetailViewModelParameters
{
	public IInventorySnapshotService SnapshotService { get; set; }
	public RetreadShop Site { get; set; }
	public ICachedMasterDataProvider CachedMasterData { get; set; }
	public TireInventorySummary TireInventorySummary { get; set; }
	public InventorySnapshot Snapshot { get; set; }
}
