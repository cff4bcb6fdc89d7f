using Retread.Mobile.Mvvm.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Retread.Mobile.Mvvm.ViewModels.Documents;

public partial class TransferListItemViewModel : BaseDocumentListItemViewModel
{
    #region -- Fields --

    /// <summary>
    /// Each label and its value notify the same combined display property, so changing either part
    /// refreshes the bound text.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FromLocationDisplay))]
    private string _fromLabel;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ToLocationDisplay))]
    private string _toLabel;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(RequestedDeliveryDateDisplay))]
    private string _dateLabel;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FromLocationDisplay))]
    private string _fromLocationName;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ToLocationDisplay))]
    private string _toLocationName;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(RequestedDeliveryDateDisplay))]
    private DateTime _requestedDeliveryDate;

    [ObservableProperty]
    private int _totalCasingCount;

    #endregion // Fields

    #region -- Public Properties --

    /// <summary>
    /// Gets a display string for the origin shop name
    /// </summary>
    public string FromLocationDisplay => $"{FromLabel}: {FromLocationName}";

    /// <summary>
    /// Gets a display string for the destination shop name
    /// </summary>
    public string ToLocationDisplay => $"{ToLabel}: {ToLocationName}";

    /// <summary>
    /// Gets a display string for the requested delivery date
    /// </summary>
    public string RequestedDeliveryDateDisplay => $"{DateLabel}: {RequestedDeliveryDate.ToLocalTime().ToShortDateString()}";

    /// <summary>
    /// Gets or sets the command to show the options for this transfer
    /// </summary>
    public IAsyncRelayCommand<TransferListItemViewModel> ShowTransferOptionsCommand { get; set; }

    /// <summary>
    /// Gets or sets the delivery note summary for this item
    /// </summary>
    public DeliveryNoteSummary DeliveryNoteSummary { get; set; }

    #endregion // Public Properties

    #region -- Constructor --
    /// <summary>
    /// The summary must not be null, since its members are read directly with no check.
    /// </summary>
    public TransferListItemViewModel(DeliveryNoteSummary summary, IAsyncRelayCommand<TransferListItemViewModel> command, string documentTitle, string fromLabel, string toLabel, string dateLabel)
    {
        Title = documentTitle;
        ToLabel = toLabel;
        FromLabel = fromLabel;
        DateLabel = dateLabel;
        IsFromWeb = summary.IsFromWeb;
        Id = summary.Id;
        RetreadShopId = summary.RetreadShopId;
        DeliveryNoteType = summary.DeliveryNoteType;
        FromLocationName = summary.OriginShopName;
        ToLocationName = summary.DestinationShopName;
        // A missing delivery date becomes DateTime.MaxValue, so RequestedDeliveryDateDisplay shows
        // that far date instead of an empty one.
        RequestedDeliveryDate = summary.DeliveryDate ?? DateTime.MaxValue;
        // A missing casing count is shown as zero.
        TotalCasingCount = summary.CasingCount ?? 0;
        DeliveryNoteNumber = summary.DeliveryNoteNumber;
        // The command is shared from outside and is given this item as its parameter.
        ShowTransferOptionsCommand = command;
        DeliveryNoteSummary = summary;
    }
    #endregion // Constructor
}
