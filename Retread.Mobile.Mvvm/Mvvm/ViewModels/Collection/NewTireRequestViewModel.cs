/*
 * Builds and submits a request for a new tire product. The category is picked from a server list.
 * Size, brand and series are chained: brands are listed for a stored size, and series for a stored
 * size and brand, while a name typed in the picker becomes a new object holding only that name.
 * Choosing or clearing a parent clears its dependents. An optional camera photo is kept as bytes,
 * and Save validates all four selections, sends both ids and names, and reports known server
 * refusals by message.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Media;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// A request for a tire product the catalogue lacks: its category, and a size, brand and series,
/// each picked from the lists or typed as a new name (Id 0), with a photo when the camera allows.
/// Save sends it to the server, which refuses one it already holds or has been asked for.
/// </summary>
public partial class NewTireRequestViewModel : BaseValidatableViewModel<NewTireRequestViewModel>
{
    private readonly INewTireRequestService _newTireRequestService;
    private readonly IMasterDataService _masterDataService;
    private readonly IUserSessionService _userSessionService;
    /// <summary>
    /// These are the raw photo bytes sent on save. Photo is only the image shown from them.
    /// </summary>
    private byte[]? _photoBytes;

    [ObservableProperty]
    private TireCategory? _selectedTireCategory;

    [ObservableProperty]
    private TireSize? _selectedTireSize;

    [ObservableProperty]
    private TireBrand? _selectedTireBrand;

    [ObservableProperty]
    private TireSeries? _selectedTireSeries;

    [ObservableProperty]
    private ImageSource? _photo;

    public NewTireRequestViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        INewTireRequestService newTireRequestService,
        IMasterDataService masterDataService,
        IUserSessionService userSessionService)
        : base(navigationService, localizationManager)
    {
        _newTireRequestService = newTireRequestService;
        _masterDataService = masterDataService;
        _userSessionService = userSessionService;
        PageTitle = localizationManager.GetString(MessageKeys.RequestNewTireProduct);
    }

    public string TireCategoryLabel => LocalizationManager.GetString(MessageKeys.TireCategory);
    public string TireSizeLabel => LocalizationManager.GetString(MessageKeys.TireSize);
    public string TireBrandLabel => LocalizationManager.GetString(MessageKeys.Brand);
    public string TireSeriesLabel => LocalizationManager.GetString(MessageKeys.Series);
    public string PhotoLabel => LocalizationManager.GetString(MessageKeys.Photo);
    public string DeletePhotoLabel => LocalizationManager.GetString(MessageKeys.DeletePhoto);
    /// <summary>
    /// Gates photo capture on whether the device's media picker supports capture.
    /// </summary>
    public bool IsCameraAvailable => MediaPicker.Default.IsCaptureSupported;

    [RelayCommand]
    private async Task SelectTireCategoryAsync()
    {
        var categories = await _newTireRequestService.GetNewTireProductCategory();
        // The picker marks the current category as selected. A dismissed picker returns null.
        var picked = await NavigationService.PushModalAsync<BaseSearchViewModel, SearchParameter, BaseSearchListItemViewModel>(new SearchParameter
        {
            PageTitle = TireCategoryLabel,
            Items = categories.Select(x => new BaseSearchListItemViewModel { DisplayText = x.Name, Item = x, IsSelected = x.Id == SelectedTireCategory?.Id }).ToList(),
        });
        // A result whose item is not a TireCategory leaves the selection unchanged.
        if (picked?.Item is TireCategory category)
            SelectedTireCategory = category;
    }

    [RelayCommand]
    private void ClearTireCategory() => SelectedTireCategory = null;

    [RelayCommand]
    private async Task SelectTireSizeAsync()
    {
        // A missing site id is sent as 0.
        var sizes = await _masterDataService.GetTireSizesAsync(_userSessionService.CurrentUserContext.SiteId ?? 0);
        // A typed name comes back as a new TireSize with only its Name set.
        var size = await PickAsync(TireSizeLabel, CharLimitThreshold.TireSize, sizes, x => x.Name, x => new TireSize { Name = x });
        // A different size clears brand and series, since those lists depend on the size. Picking
        // the same size keeps them.
        if (size != null && size != SelectedTireSize)
            (SelectedTireSize, SelectedTireBrand, SelectedTireSeries) = (size, null, null);
    }

    /// <summary>
    /// Clearing the size also clears brand and series, which depend on it.
    /// </summary>
    [RelayCommand]
    private void ClearTireSize() => (SelectedTireSize, SelectedTireBrand, SelectedTireSeries) = (null, null, null);

    [RelayCommand]
    private async Task SelectTireBrandAsync()
    {
        // Brands are listed only for a size with a positive Id. A typed new size gives an empty
        // list, so the brand has to be typed too.
        var brands = SelectedTireSize is { Id: > 0 } size ? await _masterDataService.GetTireBrandsBySizeAsync(size.Id) : [];
        var brand = await PickAsync(TireBrandLabel, CharLimitThreshold.TireBrand, brands, x => x.Name, x => new TireBrand { Name = x });
        if (brand != null && brand != SelectedTireBrand)
            (SelectedTireBrand, SelectedTireSeries) = (brand, null);
    }

    [RelayCommand]
    private void ClearTireBrand() => (SelectedTireBrand, SelectedTireSeries) = (null, null);

    [RelayCommand]
    private async Task SelectTireSeriesAsync()
    {
        // Series are listed only when both size and brand have positive ids. Otherwise the list is
        // empty and the series has to be typed.
        var series = SelectedTireSize is { Id: > 0 } size && SelectedTireBrand is { Id: > 0 } brand ? await _masterDataService.GetTireSeriesBySizeAndBrandAsync(size.Id, brand.Id) : [];
        // A dismissed picker returns null, which keeps the current series.
        SelectedTireSeries = await PickAsync(TireSeriesLabel, CharLimitThreshold.TireSeries, series, x => x.Name, x => new TireSeries { Name = x }) ?? SelectedTireSeries;
    }

    [RelayCommand]
    private void ClearTireSeries() => SelectedTireSeries = null;

    [RelayCommand]
    private async Task TakePhotoAsync()
    {
        // Returns with nothing changed when the device cannot capture or the user cancels.
        if (!IsCameraAvailable || await MediaPicker.Default.CapturePhotoAsync() is not { } file)
            return;

        // The whole capture is copied into memory so the bytes outlive the file stream, which is
        // disposed when the method ends.
        await using var stream = await file.OpenReadAsync();
        using var bytes = new MemoryStream();
        await stream.CopyToAsync(bytes);
        _photoBytes = bytes.ToArray();
        // The factory opens a fresh stream over the bytes each time it is called, because a stream
        // can only be read once.
        Photo = ImageSource.FromStream(() => new MemoryStream(_photoBytes));
    }

    [RelayCommand]
    private void DeletePhoto() => (Photo, _photoBytes) = (null, null);

    [RelayCommand]
    private async Task SaveAsync()
    {
        // Enables validation so that failing rules are shown on the page.
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        // The validators have ensured that all four selections are non-null, so the null-forgiving
        // uses hold. The category id is narrowed to a byte, and ids and names are sent together.
        var response = await _newTireRequestService.RequestSaveNewTireProduct(new NewTireProductRequest
        {
            RetreadShopId = _userSessionService.CurrentUserContext.SiteId,
            TireCategoryId = (byte)SelectedTireCategory!.Id,
            CategoryName = SelectedTireCategory.Name,
            SizeId = SelectedTireSize!.Id,
            SizeName = SelectedTireSize.Name,
            BrandId = SelectedTireBrand!.Id,
            BrandName = SelectedTireBrand.Name,
            PatternId = SelectedTireSeries!.Id,
            PatternName = SelectedTireSeries.Name,
            PhotoBytes = _photoBytes,
            IsActive = true,
        });
        if (!response.IsSuccess)
        {
            // The two known refusals map to their own message keys. Anything else uses the
            // server's message, or the retry key when the server gives none.
            var message = response.ErrorCode switch
            {
                ErrorCodes.NewTireProductExist => MessageKeys.NewTireProductRequestAlreadyExistsInTheSystem,
                ErrorCodes.NewTireProductRequestAlreadyRaised => MessageKeys.DuplicateNewTireProductRequest,
                _ => response.ErrorMessage ?? MessageKeys.PleaseTryAgain,
            };
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(message), PageTitle);
            return;
        }

        // On success the page shows a toast and then closes.
        await NavigationService.ShowToastAsync(LocalizationManager.GetString(MessageKeys.NewTireProductRequestSaveSuccess));
        await NavigationService.PopAsync();
    }

    protected override void SetupSynchronousValidators(AbstractValidator<NewTireRequestViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedTireCategory).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.TireCategoryRequired));
        // The length check runs only when a size is set, so a missing size shows just the required
        // message. The limit is the CharLimitThreshold value cast to int.
        validator.RuleFor(x => x.SelectedTireSize).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errTireSizeRequired))
            .Must(x => x!.Name.Length <= (int)CharLimitThreshold.TireSize).When(x => x.SelectedTireSize != null, ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidSizeNamelength));
        validator.RuleFor(x => x.SelectedTireBrand).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.TireBrandRequired))
            .Must(x => x!.Name.Length <= (int)CharLimitThreshold.TireBrand).When(x => x.SelectedTireBrand != null, ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidBrandNamelength));
        validator.RuleFor(x => x.SelectedTireSeries).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.TireSeriesIsRequired))
            .Must(x => x!.Name.Length <= (int)CharLimitThreshold.TireSeries).When(x => x.SelectedTireSeries != null, ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidPatternNamelength));
    }

    /// <summary>A listed item, or a new one made of the name typed; null when the picker is left.</summary>
    private async Task<T?> PickAsync<T>(string title, CharLimitThreshold maxLength, IEnumerable<T> items, Func<T, string> text, Func<string, T> newItem) where T : class
    {
        // Each item is wrapped with its display text. The newItem factory lets the search page
        // build a T from typed text, limited by MaxLength. The result is null when the picker is
        // dismissed or its item is not a T.
        var picked = await NavigationService.PushModalAsync<NewTireProductSizeBrandPatternSearchViewModel, NewTireProductSearchParameter, BaseSearchListItemViewModel>(new NewTireProductSearchParameter
        {
            PageTitle = title,
            MaxLength = maxLength,
            Items = items.Select(x => new BaseSearchListItemViewModel { DisplayText = text(x), Item = x }).ToList(),
            NewItem = newItem,
        });
        return picked?.Item as T;
    }
}
