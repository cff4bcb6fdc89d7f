/*
 * Passes lookups, updates, completion and NRT rule requests straight to the repository, and adds
 * two steps of its own. AugmentCasing turns a server casing into the screen's view, with names
 * from the cached master data and DOT years from the master data service. PrintLabelAsync takes
 * that view, the chosen services and the pass result. It finds the printer and the casing's shop,
 * builds a CasingDetail, has the label creator lay it out and sends it to the printer. Each
 * failure becomes a localized message instead of an exception.
 */
using System.Net;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;
using Retread.Mobility.Labels.Models;
using Retread.Mobility.Labels.Services;
using Label = Retread.Mobility.Labels.Models.Label;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The service checkpoint: the server calls go through the repository; a casing is shown with the
/// names of its master data; the service label is laid out by the labels library (the home-market
/// service layout) and sent to the shop printer, whose address setting is "ip" or "ip:port".
/// </summary>
internal class ServiceCheckpointService(
    IServiceCheckpointRepository repository,
    IMasterDataService masterDataService,
    ICachedMasterDataProvider cachedMasterData,
    ILocalizationManager localizationManager,
    ILabelCreator labelCreator,
    ILabelPrinter labelPrinter) : IServiceCheckpointService
{
    public Task<APIResponse<ServiceCheckpointCasingResult>> LookupBarcodeAsync(string barcode, long retreadShopId)
        => repository.LookupBarcodeAsync(barcode, retreadShopId);

    public Task<bool> CompleteServiceCheckpointRequest(CompleteServiceCheckpointQuery request)
        => repository.CompleteServiceCheckpointRequest(request);

    public Task<APIResponse<ServiceCheckpointCasingResult>> UpdateCasingAsync(Casing casing) => repository.UpdateCasingAsync(casing);

    public Task<ScrappingRule> GetNRTRuleIdAsync(long customerLocationId) => repository.GetNRTRuleIdAsync(customerLocationId);

    public async Task<ServiceCheckpointCasing> AugmentCasing(Casing casing)
    {
        var dotYear = (await masterDataService.GetDOTYearsAsync()).FirstOrDefault(x => x.Id == casing.DotYearId)?.DisplayDOTYear;
        // Size, brand and pattern names are joined with spaces, leaving out empty or null ones:
        // size "A", no brand and pattern "C" give "A C".
        string[] tire = [await cachedMasterData.GetTireSizeByIdAsync(casing.TireSizeId), await cachedMasterData.GetTireBrandByIdAsync(casing.TireBrandId), await cachedMasterData.GetTirePatternByIdAsync(casing.TirePatternId)];
        return new ServiceCheckpointCasing
        {
            Id = casing.Id,
            Barcode = casing.Barcode ?? string.Empty,
            ItemCode = await cachedMasterData.GetItemCodeByIdAsync(casing.ItemCodeId),
            AccountLocation = await cachedMasterData.GetAccountLocationNameByIdAsync(casing.AccountLocationId),
            TireDetails = string.Join(" ", tire.Where(x => !string.IsNullOrEmpty(x))),
            WorkOrderDetails = $"{casing.WorkOrderNumber} / {casing.LineNumber}",
            DotAge = casing.DotWeek is null || dotYear is null ? string.Empty : $"{casing.DotWeek:00}{dotYear}",
            Life = casing.Life,
            Status = casing.StatusId is null ? string.Empty : await cachedMasterData.GetCasingStatusByIdAsync(casing.StatusId),
            RTD = casing.MinimumRetreadDepth,
            Casing = casing,
        };
    }

    public async Task<(bool Success, string ErrorMessage)> PrintLabelAsync(
        ServiceCheckpointCasing scannedCasing,
        List<ServiceCheckpointSummaryItemViewModel> serviceListItems,
        bool isPassed,
        long printerId)
    {
        // The printer id must match one of the label printers in master data; with no match the
        // method returns before any label is built.
        var printer = (await masterDataService.GetLabelPrintersAsync()).FirstOrDefault(x => x.Id == printerId);
        if (printer is null)
            return (false, localizationManager.GetString(MessageKeys.PrinterNotSelected));

        var casing = scannedCasing.Casing;
        // A shop that is not found leaves ShopNumber empty and ShopName null on the label instead
        // of failing.
        var shop = (await masterDataService.GetRetreadShopsAsync(x => x.Id == casing.RetreadShopId)).FirstOrDefault();
        // PrintNRT is set for a casing that did not pass, and IsUseAsIs for any repair designation
        // other than NotIdentified. The remaining tread depth is formatted with the invariant
        // culture, so its decimal separator is a dot whatever the device culture.
        var detail = new CasingDetail
        {
            IsServiceOnly = true,
            PrintNRT = !isPassed,
            BarcodeNumber = scannedCasing.Barcode,
            AccountLocation = scannedCasing.AccountLocation,
            WorkOrderNumber = $"{casing.WorkOrderNumber}",
            LineNumber = $"{casing.LineNumber}",
            ItemCode = scannedCasing.ItemCode,
            ShopNumber = $"{shop?.ShopNumber}",
            ShopName = shop?.UniqueName,
            CasingBrandSize = await cachedMasterData.GetTireSizeByIdAsync(casing.TireSizeId),
            CasingBrandName = await cachedMasterData.GetTireBrandByIdAsync(casing.TireBrandId),
            CasingBrandPattern = await cachedMasterData.GetTirePatternByIdAsync(casing.TirePatternId),
            DOT = scannedCasing.DotAge,
            RetreadDOT = casing.RetreadDOT,
            TimesCapped = casing.Life,
            CustomerReferenceNumber = casing.CustomerReferenceNumber,
            VehicleNumber = casing.VehicleNumber,
            WheelTypeName = await cachedMasterData.GetWheelTypeByIdAsync(casing.WheelType),
            RemainingTreadDepth = scannedCasing.RTD?.ToString("G29", System.Globalization.CultureInfo.InvariantCulture),
            Tag = casing.TireTag,
            CasingStatusName = scannedCasing.Status,
            ScrapReason = await cachedMasterData.GetRejectCauseAsync(casing.RejectCauseId),
            NRTComments = casing.RejectComments,
            IsUseAsIs = casing.RepairDesignationId != RepairDesignationIds.NotIdentified,
            ServiceList = serviceListItems.Select(x => new ServiceListItem { ServiceName = x.ServiceName, Quantity = x.Quantity }).ToList(),
        };
        // An account whose buffed-diameter setting is null prints without the buffed diameter.
        var settings = new LabelSettings
        {
            LabelRegion = LabelRegion.HomeMarket,
            ShowBuffedDiameter = await cachedMasterData.GetShowBuffedDiameterOnLabelByAccountAsync(casing.AccountId) ?? false,
        };

        // A null label from the creator is reported as CannotPrintLabel, and nothing is sent to
        // the printer.
        Label label = labelCreator.CreateLabel(detail, settings);
        if (label is null)
            return (false, localizationManager.GetString(MessageKeys.CannotPrintLabel));

        // An IP written with ":9100" parses into that address and port 9100. An IP alone parses
        // with port 0, which is sent as no port. A value that does not parse, such as a host name,
        // is sent unchanged as the address with no port.
        var address = IPEndPoint.TryParse(printer.IPAddress, out var endPoint) ? endPoint : null;
        var result = await labelPrinter.PrintLabelAsync(label, new PrinterSettings
        {
            Address = address?.Address.ToString() ?? printer.IPAddress,
            Port = address?.Port is > 0 ? address.Port : null,
        });

        // Only ConnectionFailed gets its own message; every other printer error code is reported
        // as CannotPrintLabel.
        return result switch
        {
            PrinterErrorCode.Success => (true, string.Empty),
            PrinterErrorCode.ConnectionFailed => (false, localizationManager.GetString(MessageKeys.PrinterConnectIssue)),
            _ => (false, localizationManager.GetString(MessageKeys.CannotPrintLabel)),
        };
    }
}
