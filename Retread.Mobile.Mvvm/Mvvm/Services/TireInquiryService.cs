/*
 * Looks up a casing by barcode, returns a casing to inventory, and builds or e-mails a report, all
 * through the repository. Only an HttpRequestException is caught; it is logged and turned into a
 * message, null or false. Every casing that comes back goes through SummaryAsync, which fills the
 * account, shop, status, pattern and other display texts from the account and master data
 * services.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Looks casings up by barcode on the server and shows them with the texts of the local master
/// data; returns a casing to inventory, and builds or e-mails the inquiry report of casings.
/// </summary>
internal class TireInquiryService(
    ITireInquiryRepository tireInquiryRepository,
    IMasterDataService masterDataService,
    IAccountService accountService,
    ILocalizationManager localizationManager,
    ILogger<TireInquiryService> logger) : ITireInquiryService
{
    /// <summary>
    /// Any of these three designations marks the casing as use-as-is in the summary; any other,
    /// including NotIdentified, does not.
    /// </summary>
    private static readonly RepairDesignationIds[] UseAsIs = [RepairDesignationIds.UseAsIsCollection, RepairDesignationIds.UseAsIsPlant, RepairDesignationIds.UseAsIsStore];

    /// <summary>The casing of the barcode; without one, the server's reason, or that it cannot be reached.</summary>
    public async Task<TireInquiryBarcodeLookupResult> LookupBarcodeAsync(string barcode)
    {
        APIResponse<TireInquiryCasing> response;
        try
        {
            response = await tireInquiryRepository.LookupBarcodeAsync(barcode);
        }
        catch (HttpRequestException e)
        {
            // Only transport failures are caught here; other exceptions from the repository reach
            // the caller.
            logger.LogWarning(Events.FailedApiCall, e, "The inquiry of {Barcode} failed", barcode);
            return new() { Message = localizationManager.GetString(MessageKeys.NoInternetConnection) };
        }

        // A success with no data is treated as not found. The server's ErrorMessage is used as a
        // localization key, and BarCodeNotFoundFullStop is used when it is null.
        return response.IsSuccess && response.Data != null
            ? new() { Casing = await SummaryAsync(response.Data) }
            : new() { Message = localizationManager.GetString(response.ErrorMessage ?? MessageKeys.BarCodeNotFoundFullStop) };
    }

    /// <summary>The casing as it is now in stock; null when the server refuses or cannot be reached.</summary>
    public async Task<TireInquiryCasingSummary> ReturnToInventoryAsync(long casingId)
        => await OnlineAsync(() => tireInquiryRepository.ReturnToInventoryAsync(casingId)) is { IsSuccess: true, Data: { } casing } ? await SummaryAsync(casing) : null!;

    /// <summary>Null when the server builds no report or cannot be reached.</summary>
    public Task<byte[]> GenerateReportPDFAsync(List<long> casingIds) => OnlineAsync(() => tireInquiryRepository.GetReportAsPDF(casingIds))!;

    /// <summary>False when the server sends no e-mail or cannot be reached.</summary>
    public Task<bool> EmailReportAsync(List<long> casingIds, ReportEmailInfo emailInfo) => OnlineAsync(() => tireInquiryRepository.EmailReportAsync(casingIds, emailInfo));

    /// <summary>
    /// Returns default for T on a transport failure: null bytes for the PDF, false for the e-mail,
    /// and a null response for the inventory return. Each caller's failure value follows from its
    /// type.
    /// </summary>
    private async Task<T?> OnlineAsync<T>(Func<Task<T>> call)
    {
        try
        {
            return await call();
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "A tire inquiry call failed");
            return default;
        }
    }

    private async Task<TireInquiryCasingSummary> SummaryAsync(TireInquiryCasing casing)
    {
        // The account comes from the casing's account id, or else from its location's account. The
        // location name is shown when there is one, otherwise the account name.
        var location = await accountService.GetLocationByIdAsync(casing.AccountLocationId);
        var account = await accountService.GetAccountByIdAsync(casing.AccountId ?? location?.AccountId);
        // Shops are read once and used for both the retread shop and the billing shop.
        var shops = await masterDataService.GetRetreadShopsAsync();
        var shop = shops.FirstOrDefault(x => x.Id == casing.RetreadShopId);
        var dotYear = (await masterDataService.GetDOTYearsAsync()).FirstOrDefault(x => x.Id == casing.DotYearId);
        // Applied pattern and width win over the requested ones. Their names are joined with a
        // space, leaving out empty ones, so a width "W" with no pattern gives "W".
        var pattern = await masterDataService.GetPCTPatternByIdAsync(casing.AppliedPCTPatternId ?? casing.RequestedPCTPatternId);
        var width = (await masterDataService.GetPCTWidthsByIdAsync([casing.AppliedPCTWidthId ?? casing.RequestedPCTWidthId])).FirstOrDefault();
        // DotAge needs both a week and a matching year: week 7 with a year shown as "19" gives
        // "0719". Account types other than Local and National leave AccountType null.
        return new TireInquiryCasingSummary
        {
            Id = casing.Id,
            Barcode = casing.Barcode,
            RFID = casing.RFID,
            WorkOrderNumber = casing.WorkOrderNumber,
            LineNumber = casing.LineNumber,
            ItemCodeId = casing.ItemCodeId,
            ItemCode = (await masterDataService.GetItemCodesAsync()).FirstOrDefault(x => x.Id == casing.ItemCodeId)?.Description,
            AccountId = account?.Id,
            AccountLocationId = casing.AccountLocationId,
            AccountLocation = location?.LocationName ?? account?.Name,
            AccountType = (AccountTypeIds?)account?.AccountTypeId switch
            {
                AccountTypeIds.Local => localizationManager.GetString(MessageKeys.Local),
                AccountTypeIds.National => localizationManager.GetString(MessageKeys.National),
                _ => null,
            },
            RetreadShop = shop?.UniqueName,
            ShopNumber = shop?.ShopNumber?.ToString(),
            BillingShop = shops.FirstOrDefault(x => x.Id == casing.CurrentBillingShopId)?.UniqueName,
            StatusId = casing.StatusId,
            Status = casing.StatusId is { } statusId ? (await masterDataService.GetCasingStatusByIdAsync(statusId))?.Name : null,
            IsRejected = casing.IsRejected,
            RejectCause = (await masterDataService.GetDamageByIdAsync(casing.RejectCauseId))?.DisplayName,
            ProductionResult = casing.ProductionResult,
            IsUseAsIs = UseAsIs.Contains(casing.RepairDesignationId),
            DotAge = casing.DotWeek != null && dotYear != null ? $"{casing.DotWeek:00}{dotYear.DisplayDOTYear}" : null,
            Life = casing.Life,
            TireSize = (await masterDataService.GetTireSizeByIdAsync(casing.TireSizeId))?.Name,
            TireBrand = (await masterDataService.GetTireBrandByIdAsync(casing.TireBrandId))?.Name,
            TireSeries = (await masterDataService.GetTireSeriesByIdAsync(casing.TirePatternId))?.Name,
            RetreadPatternWidth = string.Join(" ", new[] { pattern?.DisplayName, width?.Name }.Where(x => !string.IsNullOrEmpty(x))),
            VehicleNumber = casing.VehicleNumber,
            TireTag = casing.TireTag,
            Grade = casing.Grade,
            CollectedAt = casing.CollectedAt,
            RequestedBy = casing.RequestDeliveryDate,
        };
    }
}
