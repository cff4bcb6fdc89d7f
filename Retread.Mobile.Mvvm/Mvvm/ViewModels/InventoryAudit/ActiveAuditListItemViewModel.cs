/*
 * Wraps one inventory snapshot, its account name and ready-made type and status labels as an
 * observable list row, formatting the scanned quantity by snapshot type.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit
{
    public partial class ActiveAuditListItemViewModel : BaseListItemViewModel
    {
        public ActiveAuditListItemViewModel(InventorySnapshot inventorySnapshot, string accountName, string typeLabel, string statusLabel)
        {
            Snapshot = inventorySnapshot;
            AccountName = accountName;
            StatusLabel = statusLabel;
            TypeLabel = typeLabel;
        }

        /// <summary>
        /// Raw-material counts show two decimals with grouping (1234.5 as "1,234.50"); other types round
        /// to a whole number (12.4 as "12"). Separators follow the current culture.
        /// </summary>
        public string ScannedDetailQuantityDisplay =>
            Snapshot.SnapshotType == InventorySnapshotType.PCTInventory ?
            $"{Snapshot.ScannedDetailQuantity:#,##0.00}" :
            $"{Snapshot.ScannedDetailQuantity:#0}";

        #region === Properties ===
        /// <summary>
        /// Replacing the snapshot also raises a change notification for
        /// ScannedDetailQuantityDisplay, which is computed from it and has no field of its own;
        /// changing a value inside the same snapshot object raises nothing.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(ScannedDetailQuantityDisplay))]
        private InventorySnapshot _snapshot;

        [ObservableProperty]
        private string _accountName;
        [ObservableProperty]
        private string _typeLabel;
        [ObservableProperty]
        private string _statusLabel;
        /// <summary>
        /// Starts null, since the constructor does not set it.
        /// </summary>
        [ObservableProperty]
        private string _lineNumber;

        [ObservableProperty]
        private bool _isOptionsMenuVisible;
        #endregion
    }
}
