using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Documents;

/// <summary>One document of a document list (a delivery note, a transfer, a product return).</summary>
public partial class BaseDocumentListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private string _title;

    /// <summary>The document came from the server; only then does it have a number to show.</summary>
    [ObservableProperty]
    private bool _isFromWeb;

    [ObservableProperty]
    private long _id;

    [ObservableProperty]
    private long? _retreadShopId;

    [ObservableProperty]
    private string _deliveryNoteNumber;

    [ObservableProperty]
    private DeliveryNoteType _deliveryNoteType;
}
