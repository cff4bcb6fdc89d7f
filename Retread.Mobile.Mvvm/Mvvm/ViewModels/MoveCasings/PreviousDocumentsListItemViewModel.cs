/*
 * Holds one row of a list of earlier documents; the toolkit generates a change-notifying public
 * property from each annotated field.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

public partial class PreviousDocumentsListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private long _documentId;

    [ObservableProperty]
    private string _documentType;

    [ObservableProperty]
    private string _documentNumber;

    [ObservableProperty]
    private string _toLocationName;

    [ObservableProperty]
    private string _documentCreatedDate;

    [ObservableProperty]
    private DateTime? _documentCompletedTime;

    [ObservableProperty]
    private int _numberOfScannedCasings;

    /// <summary>
    /// Starts null, so it must be set before a bound control executes it; its parameter type is
    /// this row class.
    /// </summary>
    public IAsyncRelayCommand<PreviousDocumentsListItemViewModel> ShowDeliveryNoteOptionsCommand { get; set; } = null!;
}
