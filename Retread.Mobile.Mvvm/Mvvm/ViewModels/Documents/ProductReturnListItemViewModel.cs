/*
 * Builds a bindable list row for a product return from a delivery note summary. The constructor
 * copies the destination shop, date and casing count into observable properties, and two display
 * strings join labels from the caller with those values.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Models;
using System;

namespace Retread.Mobile.Mvvm.ViewModels.Documents
{
    public partial class ProductReturnListItemViewModel : BaseDocumentListItemViewModel
    {
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ReturnLocationDisplay))]
        string _returnLabel;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(RequestedReturnDateDisplay))]
        string _dateLabel;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ReturnLocationDisplay))]
        string _returnLocationName;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(RequestedReturnDateDisplay))]
        DateTime _requestedDeliveryDate;

        [ObservableProperty]
        int _totalCasingCount;

        [ObservableProperty]
        string _storeReportName;

        /// <summary>
        /// Reads as "label: shop name" and is refreshed whenever ReturnLabel or ReturnLocationName
        /// changes.
        /// </summary>
        public string ReturnLocationDisplay => ReturnLabel + ": " + ReturnLocationName;
        /// <summary>
        /// Shows the local short date after the label. A missing summary date was stored as
        /// DateTime.MaxValue, so that value's date is shown instead.
        /// </summary>
        public string RequestedReturnDateDisplay => DateLabel + ": " + RequestedDeliveryDate.ToLocalTime().ToShortDateString();
        public IAsyncRelayCommand<ProductReturnListItemViewModel> ShowTransferOptionsCommand { get; set; }
        public DeliveryNoteSummary DeliveryNoteSummary { get; set; }
        public ProductReturnListItemViewModel(DeliveryNoteSummary summary, IAsyncRelayCommand<ProductReturnListItemViewModel> command, string documentTitle, string returnLabel, string dateLabel)
        {
            Title = documentTitle;
            ReturnLabel = returnLabel;
            DateLabel = dateLabel;
            IsFromWeb = summary.IsFromWeb;
            Id = summary.Id;
            // For returns, RetreadShopId holds the destination shop, whereas delivery note rows
            // take the summary's RetreadShopId.
            RetreadShopId = summary.DestinationShopId;
            DeliveryNoteType = summary.DeliveryNoteType;
            ReturnLocationName = summary.DestinationShopName;
            RequestedDeliveryDate = summary.DeliveryDate ?? DateTime.MaxValue;
            TotalCasingCount = summary.CasingCount ?? 0;
            DeliveryNoteNumber = summary.DeliveryNoteNumber;
            ShowTransferOptionsCommand = command;
            // The full summary stays on the row next to the copied fields.
            DeliveryNoteSummary = summary;
        }
    }
}
