using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingSummaryListView : BaseContentPage
{
    /*
     * PageOptions
     * 
     * Binds ShowPageOptionsCommand and IsBusy.
     * Binding Context MUST be a BaseViewModel.
     */

    /*
     * ItemsEmptyView
     *
     * Requires the following properties:
     * - IsBusy
     */

    /*
     * ScannedItemsErrorsView
     *
     * Requires the following properties:
     * - Site
     * - Snapshot
     * - ScanningErrorCount
     * - ScannedItems
     */
}
