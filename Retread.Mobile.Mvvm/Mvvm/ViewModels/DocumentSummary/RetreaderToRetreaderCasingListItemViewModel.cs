using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.DocumentSummary;

/// <summary>
/// A barcode scanned onto an export note: being checked, refused with the reason (and the casings
/// that hold it, when several do), or the casing put on the note.
/// </summary>
public partial class RetreaderToRetreaderCasingListItemViewModel : BaseMoveCasingsCasingListItemViewModel
{
    [ObservableProperty] private bool _isProcessing;
    [ObservableProperty] private bool _isValid = true;
    [ObservableProperty] private string _statusMessage;
    [ObservableProperty] private bool _isResolveLabelVisible;
    [ObservableProperty] private string _accountLocation;
    [ObservableProperty] private string _treadDesign;

    public string ProcessingLabel { get; set; }
    public string ResolveLabel { get; set; }
    public bool IsFinishedGoodExport { get; set; }
    public IAsyncRelayCommand<RetreaderToRetreaderCasingListItemViewModel> ShowItemOptionsCommand { get; set; }

    /// <summary>The casings that hold the barcode, when it was refused for that.</summary>
    public List<DeliveryNoteCasing> DuplicateCasings { get; set; } = [];

    public void Refuse(string message, List<DeliveryNoteCasing> duplicates)
    {
        IsValid = false;
        StatusMessage = message;
        DuplicateCasings = duplicates;
        IsResolveLabelVisible = duplicates.Count > 0;
    }
}
