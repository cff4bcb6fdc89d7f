/*
 * Holds one casing inventory review row: the source TireInventorySummary plus observable display
 * fields, whose generated properties raise change notifications for binding.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings
{
    public partial class CasingInventoryReviewListItemViewModel : BaseListItemViewModel
    {
        public TireInventorySummary TireInventorySummary { get; set; }

        [ObservableProperty]
        private string _itemCode;

        [ObservableProperty]
        private string _tireSize;

        /// <summary>
        /// Setting Grade also notifies GradeFormatted, which is computed from Grade and has no
        /// backing field.
        /// </summary>
        [NotifyPropertyChangedFor(nameof(GradeFormatted))]
        [ObservableProperty]
        private string _grade;

        [ObservableProperty]
        private long _scannedQuantity;

        [ObservableProperty] 
        private long _onHandQuantity;

        [ObservableProperty] 
        private long _quantityVariance;

        [ObservableProperty] 
        private bool _needsReview;

        /// <summary>
        /// For example, a Grade of "A" shows as "(A)", and a null, empty or whitespace Grade shows
        /// as an empty string.
        /// </summary>
        public string GradeFormatted => !string.IsNullOrWhiteSpace(Grade) ? $"({Grade})" : string.Empty;

        public decimal VarianceAsDecimal => QuantityVariance;
    }
}
