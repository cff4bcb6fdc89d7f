/*
 * Fills the claim form's bindable properties from the stored claim in _claim, fetching the linked
 * account, location and master data through the account and master-data services. The customer
 * section follows one of two paths: a linked account becomes a search list item, otherwise the
 * free-text customer fields are copied. Pattern and width treat an id of -1 as "not in list" and
 * build a local entry instead of fetching one. The retread brand is set after pattern and width,
 * and failure details load only when a failure category matched.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

public partial class ClaimFormViewModel : BaseValidatableViewModel<ClaimFormViewModel>
{
    private async Task LoadAsync()
    {
        // The customer type depends only on whether the claim has an account id: none (or no
        // claim) selects Other, and any value selects CasingOwner.
        SelectedClaimCustomerType = _claim?.AccountId is null
            ? ClaimCustomerTypes.FirstOrDefault(x => x.CustomerType == ClaimCustomerType.Other)
            : ClaimCustomerTypes.FirstOrDefault(x => x.CustomerType == ClaimCustomerType.CasingOwner);

        if (_claim?.AccountId is not null)
        {
            // The location is fetched only when the claim has a location id; otherwise the item
            // carries a null Location.
            SelectedAccount = new AccountSearchListItemViewModel(
               new AccountLocationSearchItem
               {
                   Account = await _accountService.GetAccountByIdAsync(_claim.AccountId!.Value),
                   Location = _claim.AccountLocationId is not null 
                       ? await _accountService.GetLocationByIdAsync(_claim.AccountLocationId!.Value) 
                       : null
               },
                CashAccountLabel,
                LocalLabel);
            IsCasingOwnerSelected = true;
        }
        else if (!string.IsNullOrWhiteSpace(_claim?.CustomerAccountName))
        {
            AccountName = _claim.CustomerAccountName;
            // Missing address parts become empty strings rather than null.
            Address1 = _claim.CustomerAddressLine1 ?? string.Empty;
            Address2 = _claim.CustomerAddressLine2 ?? string.Empty;
            City = _claim.CustomerPlaceName ?? string.Empty;
            State = _claim.CustomerRegionName ?? string.Empty;
            PostalCode = _claim.CustomerPostalCode ?? string.Empty;
            IsOtherSelected = true;
        }

        // The fetched list is kept in _typeOfAdjustments as well as exposed for binding.
        TypeOfAdjustments = _typeOfAdjustments = await _masterDataService.GetClaimAdjustmentTypesAsync();

        SelectedTypeOfAdjustment = _typeOfAdjustments?.FirstOrDefault(x => x.Id == _claim.ClaimAdjustmentTypeId);
        // The retread brand field is shown for only three adjustment types; with no matching type,
        // SelectedTypeOfAdjustment is null and the field stays hidden.
        IsRetreadBrandVisible = SelectedTypeOfAdjustment?.Id == (int)ClaimAdjustmentTypes.PostCureInflation
                                || SelectedTypeOfAdjustment?.Id == (int)ClaimAdjustmentTypes.MissingTreadRubber
                                || SelectedTypeOfAdjustment?.Id == (int)ClaimAdjustmentTypes.Other;

        // An id of -1 marks a pattern chosen as not in the list, so a local entry with the
        // localized label is built instead of a lookup.
        SelectedRetreadPattern = _claim?.PCTPatternId == -1L
            ? new PCTPatternMapping
            {
                Id = -1L,
                UniqueName = LocalizationManager.GetString(MessageKeys.NotInList)
            }
            : await _masterDataService.GetPCTPatternByIdAsync((int?)_claim?.PCTPatternId);

        // Width follows the same -1 rule; otherwise the single id is sent as a list and the first
        // result is taken.
        SelectedWidth = _claim?.PCTWidthId == -1L
            ? new PCTWidth { Id = -1L, Name = LocalizationManager.GetString(MessageKeys.NotInList) }
            : (await _masterDataService.GetPCTWidthsByIdAsync(new List<long?> { _claim?.PCTWidthId }))?.FirstOrDefault();

        // Without an enabled brand, the Unknown_Off_List brand replaces any stored brand. The brand
        // comes last, so that its handler picks the pattern above, and through it the width, from
        // their lists.
        if (!IsRetreadBrandEnabled)
        {
            SelectedRetreadBrand = await _masterDataService.GetRetreadBrandByIdAsync((int)RetreadBrands.Unknown_Off_List);
        }
        else
        {
            SelectedRetreadBrand = RetreadBrandList.FirstOrDefault(x => x.Id == _claim?.PCTBrandId);
        }

        SelectedTypeOfFailure = 
            _typeOfFailures?.FirstOrDefault(x => 
                x.Id == _claim.FailureDamageCategoryId);

        if (SelectedTypeOfFailure is not null && _claim.FailureDamageId is not null)
        {
            // The details list for the matched category is sorted by code, ignoring case, and kept
            // in _failureInformationList.
            _failureInformationList = (await _masterDataService.GetTireFailureInformationByCategoryAsync(
                    (byte)SelectedTypeOfFailure.Id,
                    true))
                ?.OrderBy(x => x.Code, StringComparer.OrdinalIgnoreCase)
                .ToList();

            FailureInformation = _failureInformationList!;
            SelectedFailureInformation = _failureInformationList?.FirstOrDefault(x =>
                x.Id == _claim.FailureDamageId);
        }

        // A null reading stays null; otherwise the cast to int? gives text with no fractional
        // part.
        RtdReading1 = ((int?)_claim.TreadRemainingReading1)?.ToString();
        RtdReading2 = ((int?)_claim.TreadRemainingReading2)?.ToString();
        RtdReading3 = ((int?)_claim.TreadRemainingReading3)?.ToString();
        RtdReading4 = ((int?)_claim.TreadRemainingReading4)?.ToString();

        if (_claim.LastRetreadedWeekNumber is not null && _claim.LastRetreadedDOTYearId is not null)
        {
            // The DOT years are fetched at most once and then reused from _dotYears.
            _dotYears ??= await _masterDataService.GetDOTYearsAsync();

            // The week is padded to two digits, so week 7 with a DisplayDOTYear of 23 gives
            // "0723"; an unmatched year leaves only the week.
            LastRetread = $"{_claim.LastRetreadedWeekNumber:00}" +
                $"{_dotYears.FirstOrDefault(x => x.Id == _claim.LastRetreadedDOTYearId)?.DisplayDOTYear}";
        }
        else
        {
            // Both the week and the year are needed; if either is missing, the field is cleared.
            LastRetread = null;
        }

        // A null price leaves the field null rather than empty text.
        CasingValue = _claim.CasingPrice is not null ? $"{_claim.CasingPrice}" : null;
        AdjustmentNotes = _claim.Notes;
    }
}
