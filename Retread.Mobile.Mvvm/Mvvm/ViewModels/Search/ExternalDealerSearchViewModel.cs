using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// Picks an external dealer (a dealer DOT of the user's shops) by name or DOT number, each shown
/// with its city and dealer number; the row picked goes back with the DealerDOT as its Item. The dealer given, if any, is
/// shown as the current choice.
/// </summary>
public class ExternalDealerSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IMasterDataService masterDataService)
    : BaseSearchViewModel(navigationService, localizationManager)
{
    public override async Task<bool> OnNavigatingTo(object parameter)
        => await base.OnNavigatingTo(new SearchParameter
        {
            PageTitle = LocalizationManager.GetString(MessageKeys.SelectExternalDealer),
            Items = (await masterDataService.GetDealerDOTsForCurrentUserAsync()).Select(x => new BaseSearchListItemViewModel
            {
                DisplayText = x.Name,
                SecondaryDisplayText = x.DOTNumber,
                City = x.City,
                DealerNumber = x.BSDealerNumber,
                IsSelected = x.Id == (parameter as DealerDOT)?.Id,
                Item = x,
            }).ToList(),
        });

}
