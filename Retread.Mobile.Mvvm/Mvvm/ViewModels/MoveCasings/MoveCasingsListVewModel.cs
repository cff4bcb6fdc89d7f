/*
 * Lists the open move-casing notes of one site and leads to the screens that add, open, edit or
 * delete them. OnNavigatingTo takes the site from the parameter or asks for one in a modal picker,
 * and cancels navigation when none is chosen. OnNavigatedTo then reloads from the server, so the
 * list refreshes every time the page comes back into view. Loading, refreshing and deleting all
 * end in LoadAsync, which replaces the whole list on success and otherwise shows a single error
 * dialog.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// The open move-casing notes of a site (the parameter, else picked on opening), as the server
/// holds them: a new note is added by its kind, a note opens, is edited or deleted, and the
/// site's completed documents are shown.
/// </summary>
public partial class MoveCasingsListVewModel : BaseViewModel
{
    private readonly IMoveCasingDeliveryNoteService _moveCasingService;

    /// <summary>
    /// The site every call here works on: the load, new notes, and the previous-documents page.
    /// </summary>
    [ObservableProperty] private RetreadShop _site;

    public MoveCasingsListVewModel(INavigationService navigationService, ILocalizationManager localizationManager, IMoveCasingDeliveryNoteService moveCasingService)
        : base(navigationService, localizationManager)
    {
        _moveCasingService = moveCasingService;
        PageTitle = localizationManager.GetString(MessageKeys.MoveCasings);
        AddDocumentToStart = localizationManager.GetString(MessageKeys.AddDocumentToStart);
        AddNewStockToFleet = localizationManager.GetString(MessageKeys.AddNew);
    }

    public string AddDocumentToStart { get; }
    public string AddNewStockToFleet { get; }

    public ObservableRangeCollection<DeliveryNoteListItemViewModel> MoveCasings { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // When the picker returns no site, the method returns false, so the page is not shown and
        // the base navigation is skipped.
        Site = parameter as RetreadShop ?? await NavigationService.PushModalAsync<SiteSelectionViewModel, object, RetreadShop>(null!);
        return Site != null && await base.OnNavigatingTo(parameter);
    }

    /// <summary>Lists the site's notes again, as a note may have been added, changed or completed.</summary>
    public override async Task OnNavigatedTo()
    {
        await LoadAsync();
        await base.OnNavigatedTo();
    }

    private async Task LoadAsync()
    {
        try
        {
            var response = await _moveCasingService.GetMoveCasingDeliveryNotesSummaryAsync(Site.Id);
            if (response.IsSuccess)
            {
                // Each row gets the shared options command and its localized labels, which are
                // looked up again for every row.
                MoveCasings.ReplaceRange(response.Data.Select(x => new DeliveryNoteListItemViewModel(x, ShowDeliveryNoteOptionsCommand,
                    LocalizationManager.GetString(MoveCasingNotes.TitleKey(x)), LocalizationManager.GetString(MessageKeys.Local),
                    LocalizationManager.GetString(MessageKeys.Cash), LocalizationManager.GetString(MessageKeys.Date))));
                return;
            }
        }
        catch (HttpRequestException)
        {
        }

        // Reached both on an unsuccessful response and on an HttpRequestException; the list keeps
        // its earlier rows.
        await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.MoveCasingNotesCouldNotBeLoadedPleaseTryAgainLater));
    }

    [RelayCommand]
    private async Task ShowOptionsAsync()
    {
        // Any other result, such as a dismissed sheet, does nothing.
        var key = await NavigationService.ShowActionSheetAsync(PageTitle, MessageKeys.Refresh, MessageKeys.PreviousDocuments);
        if (key == MessageKeys.Refresh)
        {
            await LoadAsync();
        }
        else if (key == MessageKeys.PreviousDocuments)
        {
            await NavigationService.PushAsync<PreviousDocumentsListViewModel, RetreadShop>(Site);
        }
    }

    /// <summary>A stock-to-fleet note, or an export of casings or finished goods to an external dealer.</summary>
    [RelayCommand]
    private async Task AddNewAsync()
    {
        var kind = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.SelectDocumentType), MoveCasingNotes.Kinds);
        // Only a key from MoveCasingNotes.Kinds opens the add page, so dismissing the sheet does
        // nothing. The chosen kind travels as NoteType along with the current site.
        if (MoveCasingNotes.Kinds.Contains(kind))
        {
            await NavigationService.PushAsync<AddEditMoveCasingDeliveryNoteViewModel, AddEditMoveCasingDeliveryNoteViewModelParameters>(
                new AddEditMoveCasingDeliveryNoteViewModelParameters { NoteType = kind, Site = Site });
        }
    }

    [RelayCommand]
    private Task GoToMoveCasingAsync(DeliveryNoteListItemViewModel item)
        => NavigationService.PushAsync<MoveCasingsDocumentSummaryViewModel, DeliveryNoteSummary>(item.DeliveryNoteSummary);

    [RelayCommand]
    private async Task ShowDeliveryNoteOptionsAsync(DeliveryNoteListItemViewModel item)
    {
        // Edit opens the same add/edit page as new notes, but passes the existing note summary
        // instead of the parameters object. Delete also needs a confirmation.
        var key = await NavigationService.ShowActionSheetAsync(item.Title, [MessageKeys.Delete], MessageKeys.Edit, MessageKeys.Delete);
        if (key == MessageKeys.Edit)
        {
            await NavigationService.PushAsync<AddEditMoveCasingDeliveryNoteViewModel, DeliveryNoteSummary>(item.DeliveryNoteSummary);
        }
        else if (key == MessageKeys.Delete && await NavigationService.ShowConfirmationAsync(
            LocalizationManager.GetString(MessageKeys.ThisWillPermanentlyDeleteTheStockToFleetRetreadBarcodesWillNotBeReassigned),
            LocalizationManager.GetString(MessageKeys.DeleteStockToFleet),
            LocalizationManager.GetString(MessageKeys.Delete),
            LocalizationManager.GetString(MessageKeys.lblCancel)))
        {
            await DeleteAsync(item.Id);
        }
    }

    private async Task DeleteAsync(long deliveryNoteId)
    {
        try
        {
            // A false result and an HttpRequestException both end at the failure dialog. On
            // success the list is reloaded from the server rather than the row being removed
            // locally.
            if (await _moveCasingService.DeleteMoveCasingDeliveryNoteAsync(deliveryNoteId))
            {
                await LoadAsync();
                return;
            }
        }
        catch (HttpRequestException)
        {
        }

        await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDeleteStockToFleet));
    }
}
