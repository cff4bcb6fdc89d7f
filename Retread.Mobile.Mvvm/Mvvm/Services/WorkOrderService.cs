/*
 * Wraps the work order repository for the view models: most members pass straight through, and the
 * rest add what the stored records lack. Local work orders become summaries carrying collected and
 * total casing counts, fetched in one batch. Casings become summaries whose master data ids are
 * turned into display names by a cached provider, which is resolved from the service provider for
 * each call and disposed when that call ends. Saving an order first asks the server for a number
 * and stamps the session user. Copying a casing builds numbered copies whose barcodes step up
 * through NextBarcode, then saves them together.
 */
using System.Numerics;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;
using Retread.Mobile.Mvvm.Utilities;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Work orders and their casings: the local ones with their casing counts, numbering of new
/// orders by the server, upload, the uploaded ones and their PDF; casing names, scans and copies.
/// </summary>
internal class WorkOrderService(
    IWorkOrderRepository repository,
    IUserSessionService userSessionService,
    ILocalizationManager localizationManager,
    IServiceProvider services) : IWorkOrderService
{
    /// <summary>
    /// One mapper is built once and shared by every instance, and it maps only the two summary
    /// pairs. With AllowNullCollections, a null collection on the source stays null on the summary
    /// instead of becoming an empty one.
    /// </summary>
    private static readonly IMapper Mapper = new MapperConfiguration(config =>
    {
        config.AllowNullCollections = true;
        config.CreateMap<WorkOrder, WorkOrderSummary>();
        config.CreateMap<WorkOrderCasing, WorkOrderCasingSummary>();
    }).CreateMapper();

    public Task DownloadWorkOrdersAsync() => repository.DownloadWorkOrdersAsync();

    /// <summary>
    /// Every local order goes through the batch path, so counts for all of them come from a single
    /// repository call.
    /// </summary>
    public async Task<IEnumerable<WorkOrderSummary>> GetLocalWorkOrderSummariesAsync()
        => await SummariesAsync(await repository.GetLocalWorkOrdersAsync());

    /// <summary>
    /// A single order reuses the batch path with a one-element list and takes its only summary. A
    /// missing order gives null and asks for no counts.
    /// </summary>
    public async Task<WorkOrderSummary?> GetLocalWorkOrderSummaryByIdAsync(long id)
        => await repository.GetWorkOrderByIdAsync(id) is { } workOrder ? (await SummariesAsync([workOrder]))[0] : null;

    public async Task<WorkOrder?> GetWorkOrderByDeliveryNoteIdAsync(long deliveryNoteId) => await repository.GetWorkOrderByDeliveryNoteIdAsync(deliveryNoteId);

    public async Task<WorkOrder?> GetWorkOrderByIdAsync(long workOrderId, bool downloadIfNotFound = false)
        => await repository.GetWorkOrderByIdAsync(workOrderId, downloadIfNotFound);

    public Task<int> GetLocalWorkOrdersCountAsync() => repository.GetLocalWorkOrdersCountAsync();

    /// <summary>
    /// A new work order, or one whose billing shop changed, takes the next number of its billing
    /// shop when the server gives one; without one it is numbered on upload.
    /// </summary>
    public async Task<bool> AddUpdateWorkOrderAsync(WorkOrder workOrder, bool isBillingShopChanged = false)
    {
        // A number is asked for when the order has none yet or its billing shop changed, so an
        // order moved to another shop is numbered in that shop's sequence.
        if (workOrder.WorkOrderNumber == null || isBillingShopChanged)
        {
            // The retread shop stands in when no billing shop is set. If the call gives null, the
            // existing number is kept, and for a new order that number stays null.
            workOrder.WorkOrderNumber = await repository.GetNewWorkOrderNumberAsync(workOrder.BillingShopId ?? workOrder.RetreadShopId) ?? workOrder.WorkOrderNumber;
        }

        var user = userSessionService.CurrentUserContext.User.Username;
        // CreatedBy is set only on the first save and UpdatedBy on every save, both from the
        // current session's user name.
        workOrder.CreatedBy ??= user;
        workOrder.UpdatedBy = user;
        return await repository.AddUpdateWorkOrderAsync(workOrder);
    }

    public Task DeleteWorkOrderAsync(long workOrderId) => repository.DeleteWorkOrderByIdAsync(workOrderId);

    public Task<List<WorkOrderCasing>> GetLocalCasingsByBarcodeAsync(string barcode) => repository.GetLocalCasingsByBarcodeAsync(barcode);

    public Task<List<WorkOrderCasing>> GetLocalCasingsByRfidAsync(string rfid) => repository.GetLocalCasingsByRfidAsync(rfid);

    public async Task<WorkOrderCasing?> GetLocalCasingByIdAsync(long casingId) => await repository.GetLocalCasingByIdAsync(casingId);

    /// <summary>
    /// Each casing is mapped and then each of its ids is looked up one at a time, awaited in order.
    /// The result keeps the input order, and an empty list gives an empty list.
    /// </summary>
    public async Task<List<WorkOrderCasingSummary>> AugmentWorkOrderCasings(List<WorkOrderCasing> casings)
    {
        // The provider lives only for this call and is disposed when the method returns.
        using var names = services.GetRequiredService<ICachedMasterDataProvider>();
        var summaries = new List<WorkOrderCasingSummary>();
        foreach (var casing in casings)
        {
            var summary = Mapper.Map<WorkOrderCasingSummary>(casing);
            summary.ItemCode = await names.GetItemCodeByIdAsync(casing.ItemCodeId);
            summary.TireSize = await names.GetTireSizeByIdAsync(casing.TireSizeId);
            summary.TireBrand = await names.GetTireBrandByIdAsync(casing.TireBrandId);
            summary.TireSeries = await names.GetTirePatternByIdAsync(casing.TirePatternId);
            summary.RequestedPattern = await names.GetRetreadPatternByIdAsync(casing.RequestedPCTPatternId);
            summary.RequestedPCTWidth = await names.GetPCTWidthByIdAsync(casing.RequestedPCTWidthId);
            summary.WheelTypeName = await names.GetWheelTypeByIdAsync(casing.WheelType);
            summaries.Add(summary);
        }

        return summaries;
    }

    public async Task<List<WorkOrderCasing>?> GetLocalCasingsAsync(long workOrderId) => await repository.GetLocalCasingsAsync(workOrderId);

    /// <summary>
    /// This follows the same pattern as the single work order summary: a missing casing gives null
    /// and looks up no names.
    /// </summary>
    public async Task<WorkOrderCasingSummary?> GetLocalCasingSummaryByIdAsync(long casingId)
        => await repository.GetLocalCasingByIdAsync(casingId) is { } casing ? (await AugmentWorkOrderCasings([casing]))[0] : null;

    public Task<bool> AddUpdateCasingAsync(WorkOrderCasing casing, byte[]? photoBytes, Claim? claim)
        => repository.AddUpdateCasingAsync(casing, photoBytes!, claim!);

    public Task<bool> AddUpdateCasingsAsync(List<WorkOrderCasing> casings) => repository.AddUpdateCasingsAsync(casings);

    public async Task<WorkOrderSignature?> GetSignatureByIdAsync(long workOrderId) => await repository.GetSignatureByIdAsync(workOrderId);

    public Task<bool> AddUpdateSignatureAsync(WorkOrderSignature signature) => repository.AddUpdateSignatureAsync(signature);

    public Task DeleteSignatureByIdAsync(long workOrderId) => repository.DeleteSignatureByIdAsync(workOrderId);

    public Task<APIResponse<UploadWorkOrdersResult>> UploadWorkOrdersAsync(List<(long workOrderId, long userId, bool isOfflineRetreadWorkOrder)> workOrdersToUpload, UnscannedCasingOption unscannedCasingOption)
        => repository.UploadWorkOrdersAsync(workOrdersToUpload.Select(x => x.workOrderId).ToList(), unscannedCasingOption);

    public Task<List<DuplicatedBarcode>> CheckForDuplicateBarcodesAsync(long workOrderId) => repository.CheckForDuplicateBarcodesAsync(workOrderId);

    public Task<DuplicatedBarcode> CheckForDuplicateBarcodesAsync(long casingId, string barcode) => repository.CheckForDuplicateBarcodesAsync(casingId, barcode);

    public Task DeleteCasingByIdAsync(long casingId) => repository.DeleteCasingByIdAsync(casingId);

    /// <summary>A casing of a collection request is collected when it is scanned; scanning it again changes nothing.</summary>
    public async Task<(bool isScanned, string scannedYieldsMessage)> MarkCasingAsScannedAsync(WorkOrderCasing casing)
    {
        // A casing that is already scanned is reported with the localized message and is not saved
        // again, so its CollectedAt keeps the time of the first scan.
        if (casing.Scanned)
        {
            return (false, localizationManager.GetString(MessageKeys.AlreadyScanned));
        }

        casing.Scanned = true;
        // The collection time is stored in UTC. The caller gets the repository's save result
        // together with an empty message.
        casing.CollectedAt = DateTime.UtcNow;
        return (await repository.AddUpdateCasingsAsync([casing]), string.Empty);
    }

    public Task<bool> AddCollectorEmailReportHistoryAsync(CollectorEmailReportHistory emailReportHistory)
        => repository.AddCollectorEmailReportHistoryAsync(emailReportHistory);

    public Task DeleteCollectorEmailReportHistoryAsync(long workOrderId) => repository.DeleteCollectorEmailReportHistoryAsync(workOrderId);

    public async Task<(CasingBarcodeDuplicate? duplicate, bool rangeContainsDuplicateBarcodes)> CheckForLocalDuplicateBarcodesAsync(string barcode, int count)
    {
        // The barcode and count go to the repository as they are. Its multiple-results flag is
        // returned unchanged as the second value on every path.
        var (existingCasingId, hasMultipleResults) = await repository.CheckForLocalDuplicateBarcodesAsync(barcode, count);
        // If there is no match, or the matched casing is no longer found locally, no duplicate
        // details are returned, but the flag still is.
        if (existingCasingId == null || await repository.GetLocalCasingByIdAsync(existingCasingId.Value) is not { } casing)
        {
            return (null, hasMultipleResults);
        }

        // The work order number comes from the order's summary and is 0 when the order is not
        // found. The line number is 0 when it is unset.
        var summary = await GetLocalWorkOrderSummaryByIdAsync(casing.WorkOrderId);
        using var names = services.GetRequiredService<ICachedMasterDataProvider>();
        return (new CasingBarcodeDuplicate
        {
            CasingId = casing.Id,
            Barcode = barcode,
            WorkOrderId = casing.WorkOrderId,
            WorkOrderNumber = summary?.WorkOrderNumber ?? 0,
            WorkOrderLine = casing.LineNumber ?? 0,
            AccountName = await names.GetAccountNameByIdAsync(casing.AccountId),
            AccountLocationName = await names.GetAccountLocationNameByIdAsync(casing.AccountLocationId),
            AccountNumber = await names.GetAccountLocationNumberByIdAsync(casing.AccountLocationId),
            RetreadShopName = await names.GetRetreadShopNameByIdAsync(casing.RetreadShopId),
        }, hasMultipleResults);
    }

    /// <summary>
    /// New casings of the source's work order, on the next lines, with barcodes counting up from
    /// the first; each takes the values the options name. Times retreaded that is not copied is
    /// left empty or zero as <paramref name="isDefaultLifeNull"/> says.
    /// </summary>
    public async Task<List<WorkOrderCasing>> CopyCasing(long sourceCasingId, string firstBarcode, int count, bool isDefaultLifeNull, CopyCasingOptions copyCasingOptions, long userId)
    {
        var source = await repository.GetLocalCasingByIdAsync(sourceCasingId);
        var line = (await repository.GetLocalCasingsAsync(source.WorkOrderId)).Max(x => x.LineNumber) ?? 0;
        var copies = new List<WorkOrderCasing>();
        // The loop makes exactly count copies. The first takes firstBarcode unchanged and each
        // later one takes the next barcode, so "A0099" with a count of 3 gives A0099, A0100 and
        // A0101. A count of zero or less makes no copies and saves an empty list.
        for (var barcode = firstBarcode; copies.Count < count; barcode = GetNextBarcode(barcode))
        {
            // Each copy gets a new id and the source's order, shop, account, reference and billing
            // fields, and it is marked scanned and collected now. A field its option leaves out
            // becomes 0 for the non-nullable ids and wheel type and null for the rest, and
            // IsMountedWheel becomes false.
            var copy = new WorkOrderCasing
            {
                Id = UniqueIdGenerator.GetUniqueId(),
                WorkOrderId = source.WorkOrderId,
                WorkOrderNumber = source.WorkOrderNumber,
                RetreadShopId = source.RetreadShopId,
                AccountId = source.AccountId,
                AccountLocationId = source.AccountLocationId,
                CustomerReferenceNumber = source.CustomerReferenceNumber,
                CurrentBillingShopId = source.CurrentBillingShopId,
                OriginalBillingShopId = source.OriginalBillingShopId,
                Barcode = barcode,
                LineNumber = (short)(line + copies.Count + 1),
                IsActive = true,
                Scanned = true,
                CollectedAt = DateTime.UtcNow,
                ItemCodeId = copyCasingOptions.CopyItemCode ? source.ItemCodeId : 0,
                TireSizeId = copyCasingOptions.CopySize ? source.TireSizeId : 0,
                TireBrandId = copyCasingOptions.CopyBrand ? source.TireBrandId : null,
                TirePatternId = copyCasingOptions.CopySeries ? source.TirePatternId : null,
                RequestedPCTPatternId = copyCasingOptions.CopyRequestedTread ? source.RequestedPCTPatternId : null,
                RequestedPCTWidthId = copyCasingOptions.CopyRequestedTread ? source.RequestedPCTWidthId : null,
                Life = copyCasingOptions.CopyTimesRetreaded ? source.Life : isDefaultLifeNull ? null : 0,
                VehicleNumber = copyCasingOptions.CopyVehicleNumber ? source.VehicleNumber : null,
                Grade = copyCasingOptions.CopyGrade ? source.Grade : null,
                CasingValue = copyCasingOptions.CopyCasingValue ? source.CasingValue : null,
                WheelType = copyCasingOptions.CopyWheelType ? source.WheelType : 0,
                IsMountedWheel = copyCasingOptions.CopyWheelType && source.IsMountedWheel,
                TireTag = copyCasingOptions.CopyTireTag ? source.TireTag : null,
            };
            copies.Add(copy);
        }

        // All copies are saved together in one repository call, after every one is built.
        await repository.AddUpdateCasingsAsync(copies);
        return copies;
    }

    /// <summary>
    /// This instance entry point delegates to the static helper, so callers through the interface
    /// and direct callers of the static follow one rule.
    /// </summary>
    public string GetNextBarcode(string currentBarcode) => NextBarcode(currentBarcode);

    public Task<List<WorkOrderSummary>> GetUploadedWordOrderSummariesByDateAsync(DateTime date) => repository.GetUploadedWorkOrdersByDateAsync(date);

    public async Task<byte[]?> GetPDFAsBytesAsync(long workOrderId) => await repository.GetPDFAsBytesAsync(workOrderId);

    /// <summary>The barcode with its trailing number counted up by one, keeping its width ("A0099" gives "A0100").</summary>
    internal static string NextBarcode(string barcode)
    {
        // The trailing ASCII digits are counted from the end, and prefixLength is where they
        // start. For "AB0099", four digits give a prefix length of 2.
        var prefixLength = barcode.Length - barcode.Reverse().TakeWhile(char.IsAsciiDigit).Count();
        // A barcode with no trailing digits is returned unchanged, so calling this again gives the
        // same barcode.
        if (prefixLength == barcode.Length)
        {
            return barcode;
        }

        // BigInteger parses a digit run of any length without overflow. Parsing drops leading
        // zeros and padding restores them to the original width. PadLeft never truncates, so a
        // number that gains a digit lengthens the barcode: "A99" gives "A100".
        var number = (BigInteger.Parse(barcode[prefixLength..]) + 1).ToString();
        return barcode[..prefixLength] + number.PadLeft(barcode.Length - prefixLength, '0');
    }

    private async Task<List<WorkOrderSummary>> SummariesAsync(List<WorkOrder> workOrders)
    {
        // Casing counts for all the given orders are fetched in one repository call and keyed by
        // order id.
        var counts = await repository.GetWorkOrderCasingCountsAsync(workOrders.Select(x => x.Id).ToList());
        return workOrders.Select(x =>
        {
            // Each summary takes its collected and total counts from the pair stored under its own
            // id.
            var summary = Mapper.Map<WorkOrderSummary>(x);
            (summary.CollectedCasingCount, summary.CasingCount) = counts[x.Id];
            return summary;
        }).ToList();
    }
}
