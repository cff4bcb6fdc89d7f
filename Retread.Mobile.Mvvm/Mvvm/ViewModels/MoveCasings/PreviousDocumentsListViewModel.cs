/*
 * Shows a site's move-casing notes completed since the start of yesterday, newest completion
 * first, and prints a chosen one. OnNavigatingTo loads the list once, before the page appears. A
 * network failure shows a dialog and leaves the list as it was, and HasDocuments is set afterwards
 * either way so the empty text matches the final list. Printing downloads the note's PDF, writes
 * it to the app cache and hands the file path to the print service.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// The move-casing notes of a site (the parameter) completed since the day before; the PDF the
/// server builds of one is printed.
/// </summary>
public partial class PreviousDocumentsListViewModel : BaseViewModel
{
    private readonly IMoveCasingDeliveryNoteService _moveCasingService;
    private readonly IPrintService _printService;

    [ObservableProperty] private bool _hasDocuments;

    public PreviousDocumentsListViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        IMoveCasingDeliveryNoteService moveCasingService, IPrintService printService)
        : base(navigationService, localizationManager)
    {
        _moveCasingService = moveCasingService;
        _printService = printService;
        PageTitle = localizationManager.GetString(MessageKeys.PreviousDocuments);
        UploadedLabel = localizationManager.GetString(MessageKeys.Uploaded);
        EmptyListText = localizationManager.GetString(MessageKeys.NoDocumentsAvailableToView);
    }

    public string UploadedLabel { get; }
    public string EmptyListText { get; }

    public ObservableRangeCollection<PreviousDocumentsListItemViewModel> CompletedDocuments { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        try
        {
            // DateTime.Today is local midnight, so AddDays(-1) is the start of yesterday. Without
            // a RetreadShop parameter the site id sent is 0.
            var notes = await _moveCasingService.GetPreviousDocumentsByDateAsync(DateTime.Today.AddDays(-1), (parameter as RetreadShop)?.Id ?? 0);
            // The created date falls back to the delivery date and is shown as a local short date;
            // it is null when both are missing. Every row shares this view model's print command.
            CompletedDocuments.ReplaceRange(notes.OrderByDescending(x => x.CompletedAt).Select(x => new PreviousDocumentsListItemViewModel
            {
                DocumentId = x.Id,
                DocumentType = LocalizationManager.GetString(MoveCasingNotes.TitleKey(x)),
                DocumentNumber = x.DeliveryNoteNumber,
                ToLocationName = MoveCasingNotes.Destination(x),
                DocumentCreatedDate = (x.CreatedAt ?? x.DeliveryDate)?.ToLocalTime().ToShortDateString(),
                DocumentCompletedTime = x.CompletedAt,
                NumberOfScannedCasings = x.CasingCount ?? 0,
                ShowDeliveryNoteOptionsCommand = ShowDeliveryNoteOptionsCommand,
            }));
        }
        catch (HttpRequestException)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
        }

        // Computed after the try, so a failed load with an empty list still shows the empty text.
        HasDocuments = CompletedDocuments.Count > 0;
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>Prints the PDF of the document, written to the cache first.</summary>
    [RelayCommand]
    private async Task ShowDeliveryNoteOptionsAsync(PreviousDocumentsListItemViewModel item)
    {
        if (await NavigationService.ShowActionSheetAsync(item.DocumentNumber, MessageKeys.Print) != MessageKeys.Print)
        {
            return;
        }

        // pdf stays null both when the download throws and when the service returns null, so the
        // one check below covers both.
        byte[] pdf = null;
        try
        {
            pdf = await _moveCasingService.GetMoveCasingPDFAsBytesAsync(item.DocumentId);
        }
        catch (HttpRequestException)
        {
        }

        if (pdf == null)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.AnInternetConnectionRequiredToDownloadPdfFile));
            return;
        }

        // The file is named by document number, so printing the same document again overwrites the
        // same cache file.
        var path = Path.Combine(FileSystem.CacheDirectory, $"MoveCasing_{item.DocumentNumber}.pdf");
        await File.WriteAllBytesAsync(path, pdf);
        await _printService.PrintPdfAsync(path);
    }
}
