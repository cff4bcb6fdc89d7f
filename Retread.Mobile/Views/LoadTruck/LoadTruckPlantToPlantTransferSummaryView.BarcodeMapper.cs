/*
 * Supplies the plant-to-plant transfer summary page with a typed view model and a mapper that
 * turns barcode scan messages into nullable strings, both exposed as overrides of the base page.
 */
using BarcodeScanner.Mobile.Maui;
using Retread.Mobile.Mvvm.Services.Abstractions;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using CommunityToolkit.Mvvm.Messaging;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckPlantToPlantTransferSummaryView : BaseContentPage
{
    /// <summary>
    /// A direct cast, so a BindingContext of any other type throws on access.
    /// </summary>
    protected override LoadTruckPlantToPlantTransferSummaryViewModel ViewModel => (LoadTruckPlantToPlantTransferSummaryViewModel)BindingContext;

    protected override IMapper<BarcodeScannedMessage, string?>? BarcodeScannedMapper => _barcodeScannedMapper;

    /// <summary>
    /// One mapper instance per page, returned by every read of the property above.
    /// </summary>
    private readonly IMapper<BarcodeScannedMessage, string?> _barcodeScannedMapper = new BarcodeScannedMapper();


    public LoadTruckPlantToPlantTransferSummaryView()
	{
		InitializeComponent();
    }
}
