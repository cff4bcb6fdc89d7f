/*
 * Builds the page with no arguments by loading its XAML-defined layout.
 */
namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckPendingNRTTransferSummaryView : BaseContentPage
{
    public LoadTruckPendingNRTTransferSummaryView()
    {
        InitializeComponent();
    }
}
