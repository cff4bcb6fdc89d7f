/*
 * Turns one delivery note summary into a bindable list row. The constructor copies and formats the
 * summary's fields into observable properties once, and keeps both the summary itself and the
 * options command passed in by the caller. Missing dates become DateTime.MaxValue, and missing
 * counts or a missing location id become 0, so the row holds no nulls for those values.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Models;
using System;

namespace Retread.Mobile.Mvvm.ViewModels.Documents
{
    public partial class DeliveryNoteListItemViewModel : BaseDocumentListItemViewModel
    {

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryDateDisplay))]
        string _dateLabel;

        [ObservableProperty]
        string _accountName;

        [ObservableProperty]
        string _accountLocationName;

        [ObservableProperty]
        string _accountAddressLine1;

        [ObservableProperty]
        string _accountAddressLine2;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(DeliveryDateDisplay))]
        DateTime _deliveryDate;

        [ObservableProperty]
        string _accountType;

        [ObservableProperty]
        int _totalCasingCount;

        [ObservableProperty]
        int _processedCasingCount;

        [ObservableProperty]
        long _accountLocationID;

        [ObservableProperty]
        string _dealerDOT;

        [ObservableProperty]
        string _dealerDOTName;

        /// <summary>
        /// Dealer-sent electronic notes show only the local short date. Every other type puts
        /// DateLabel first, so a label "Delivered" gives "Delivered: " followed by the date. The
        /// view is told to re-read this whenever DateLabel or DeliveryDate changes.
        /// </summary>
        public string DeliveryDateDisplay
        {
            get
            {
                return DeliveryNoteType == DeliveryNoteType.E_Note_from_dealer
                    ? DeliveryDate.ToLocalTime().ToShortDateString()
                    : DateLabel + ": " + DeliveryDate.ToLocalTime().ToShortDateString();
            }
        }

        public IAsyncRelayCommand<DeliveryNoteListItemViewModel> ShowDeliveryNoteOptionsCommand { get; set; }
        public DeliveryNoteSummary DeliveryNoteSummary { get; set; }

        public DeliveryNoteListItemViewModel(DeliveryNoteSummary summary, IAsyncRelayCommand<DeliveryNoteListItemViewModel> command, string documentTitle, string localAccountTypeLabel, string cashAccountTypeLabel, string dateLabel)
        {
            Title = documentTitle;
            DateLabel = dateLabel;
            IsFromWeb = summary.IsFromWeb;
            Id = summary.Id;
            RetreadShopId = summary.RetreadShopId;
            DealerDOT = summary.DealerDOT;
            DealerDOTName = summary.DealerDOTName;
            DeliveryNoteNumber = summary.DeliveryNoteNumber;
            DeliveryNoteType = summary.DeliveryNoteType;
            AccountName = summary.AccountName;
            AccountLocationName = summary.AccountLocationName;

            // Trim removes the newline when either address line is empty. When both are null or
            // empty, the result is an empty string, which is replaced by null below.
            AccountAddressLine1 = (summary.AddressLine1 + System.Environment.NewLine + summary.AddressLine2).Trim();
            AccountAddressLine2 = (summary.City + ", " + summary.Region + " " + summary.PostalCode).Trim();

            if (AccountAddressLine1 == String.Empty)
                AccountAddressLine1 = null;
            // When City, Region and PostalCode are all empty, the joined text is ", " plus a
            // space, which trims to a lone comma, so that case also becomes null.
            if (AccountAddressLine2 == ",")
                AccountAddressLine2 = null;


            AccountType = summary.AccountType;
            DeliveryDate = summary.DeliveryDate ?? DateTime.MaxValue;
            TotalCasingCount = summary.CasingCount ?? 0;
            ProcessedCasingCount = summary.ProcessedCasingCount ?? 0;
            AccountLocationID = summary.AccountLocationId ?? 0;
            ShowDeliveryNoteOptionsCommand = command;
            DeliveryNoteSummary = summary;
        }
    }
}
