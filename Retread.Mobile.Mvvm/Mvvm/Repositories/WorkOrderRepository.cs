/*
 * Keeps work orders, their casings, claims, signatures and e-mail report history in the local
 * database and moves them to and from the server. Orders arrive through DownloadWorkOrdersAsync,
 * which adds only ids not yet held, are edited locally, and leave through UploadWorkOrdersAsync.
 * That method packs everything tied to the chosen orders into one query and removes each order the
 * server reports as successful through DeleteWorkOrderByIdAsync. Casing photos live in the storage
 * service under the casing id, so every path that deletes casings also removes their photos.
 * Barcode checks run against the server through CheckAsync, or against local casings.
 */
using System.Globalization;
using System.Net.Http;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The work orders on the device with their casings, signatures and e-mail reports, and the calls
/// to the API that download collection requests (api/workorders/requests/{site}), number new
/// orders, upload finished ones (which then leave the device), list the uploaded ones and build
/// their PDF, and check barcodes against the casings the server holds.
/// </summary>
internal class WorkOrderRepository(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager,
    IUserSessionService userSessionService,
    IStorageService storageService,
    ILogger<WorkOrderRepository> logger) : IWorkOrderRepository
{
    /// <summary>
    /// Copies downloaded Casing objects into WorkOrderCasing rows; with AllowNullCollections a null
    /// collection on the source stays null instead of becoming empty.
    /// </summary>
    private static readonly IMapper Mapper = new MapperConfiguration(config =>
    {
        config.AllowNullCollections = true;
        config.CreateMap<Casing, WorkOrderCasing>();
    }).CreateMapper();

    /// <summary>Stores the site's collection requests that are not on the device yet; those that are keep the work done on them.</summary>
    public async Task DownloadWorkOrdersAsync()
    {
        // The site comes from the signed-in user's context, so a session must exist before this is
        // called.
        var response = await httpClientManager.Get<APIResponse<List<WorkOrder>>>($"api/workorders/requests/{userSessionService.CurrentUserContext.SiteId}");
        // A refused request is raised as HttpRequestException, the same type a network failure
        // throws, so callers handle both the same way.
        if (!response.IsSuccess)
        {
            throw new HttpRequestException(response.ErrorMessage);
        }

        await using var db = await dbFactory.CreateDbContextAsync();
        // Ids of every held order, rows flagged Deleted included, so a locally deleted order is
        // not downloaded again and a held one keeps its local edits.
        var held = await db.WorkOrders.Select(x => x.Id).ToListAsync();
        foreach (var workOrder in response.Data.Where(x => !held.Contains(x.Id)))
        {
            db.WorkOrders.Add(workOrder);
            // The casings are stored as mapped WorkOrderCasing copies in their own table.
            db.WorkOrderCasings.AddRange(workOrder.Casings.Select(x => Mapper.Map<WorkOrderCasing>(x)));
        }

        // Nothing is written before this single save, so a failure here stores none of the new
        // orders.
        await db.SaveChangesAsync();
    }

    public Task<List<WorkOrder>> GetLocalWorkOrdersAsync()
        => dbFactory.ReadAsync(db => db.WorkOrders.Where(x => !x.Deleted).OrderBy(x => x.CreatedAt).ToListAsync());

    /// <summary>The work order of the first casing on the device that belongs to the delivery note.</summary>
    public async Task<WorkOrder> GetWorkOrderByDeliveryNoteIdAsync(long deliveryNoteId)
    {
        // Casings with WorkOrderId 0 belong to no order and are skipped; the cast to long? makes
        // the case of no casing come back as null instead of 0.
        var workOrderId = await dbFactory.ReadAsync(db => db.DeliveryCasings
            .Where(x => x.DeliveryNoteId == deliveryNoteId && x.WorkOrderId != 0).Select(x => (long?)x.WorkOrderId).FirstOrDefaultAsync());
        // Asks for the server fallback, since the order may not be on the device.
        return workOrderId == null ? null! : await GetWorkOrderByIdAsync(workOrderId.Value, true);
    }

    public async Task<WorkOrder> GetWorkOrderByIdAsync(long workOrderId, bool downloadIfNotFound = false)
    {
        var workOrder = await dbFactory.ReadAsync(db => db.WorkOrders.FirstOrDefaultAsync(x => x.Id == workOrderId && !x.Deleted));
        // A deleted local order counts as missing; without downloadIfNotFound a miss returns null.
        if (workOrder != null || !downloadIfNotFound)
        {
            return workOrder!;
        }

        // The downloaded order is returned but not stored on the device; a refused request gives
        // null, while a network failure propagates.
        var response = await httpClientManager.Get<APIResponse<WorkOrder>>($"api/workorders/{workOrderId}");
        return response.IsSuccess ? response.Data : null!;
    }

    public async Task<Dictionary<long, (int ScannedCasingCount, int CasingCount)>> GetWorkOrderCasingCountsAsync(List<long> workOrderIds)
    {
        // One grouped query counts each order's non-deleted casings and how many of them are
        // scanned.
        var counts = await dbFactory.ReadAsync(db => db.WorkOrderCasings
            .Where(x => workOrderIds.Contains(x.WorkOrderId) && !x.Deleted)
            .GroupBy(x => x.WorkOrderId)
            .Select(x => new { x.Key, Scanned = x.Count(c => c.Scanned), Total = x.Count() })
            .ToListAsync());
        // Every requested id gets an entry, (0, 0) when it has no casings: for ids [1, 2], with
        // order 1 holding three casings of which two are scanned, the result is {1: (2, 3), 2: (0,
        // 0)}. A repeated id in the list makes ToDictionary throw.
        return workOrderIds.ToDictionary(x => x, x => counts.FirstOrDefault(c => c.Key == x) is { } c ? (c.Scanned, c.Total) : (0, 0));
    }

    public Task<int> GetLocalWorkOrdersCountAsync() => dbFactory.ReadAsync(db => db.WorkOrders.CountAsync(x => !x.Deleted));

    /// <summary>The next work order number of the billing shop; null when the server has none or cannot be reached.</summary>
    public async Task<int?> GetNewWorkOrderNumberAsync(long? billingShopId)
    {
        try
        {
            // Only a network failure is caught and logged; a refused request returns null without
            // a log entry.
            var response = await httpClientManager.Get<APIResponse<int>>($"api/workorders/number/{billingShopId}");
            return response.IsSuccess ? response.Data : null;
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "No work order number was given");
            return null;
        }
    }

    public async Task<bool> AddUpdateWorkOrderAsync(WorkOrder workOrder)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // The UTC timestamp is set on the passed object before saving; the result is whether any
        // row was written.
        workOrder.UpdatedAt = DateTime.UtcNow;
        db.WorkOrders.Add(workOrder);
        return await db.SaveChangesAsync() > 0;
    }

    /// <summary>Removes the work order and all it holds from the device.</summary>
    public async Task DeleteWorkOrderByIdAsync(long workOrderId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // The casing ids are collected first because the claims and photos are found through them,
        // and the casing rows are deleted next.
        var casingIds = await db.WorkOrderCasings.Where(x => x.WorkOrderId == workOrderId).Select(x => x.Id).ToListAsync();
        // Each ExecuteDeleteAsync runs straight against the database without SaveChanges and also
        // removes rows flagged Deleted; dependent rows go before the order itself.
        await db.Claims.Where(x => casingIds.Contains(x.CasingId)).ExecuteDeleteAsync();
        await db.WorkOrderCasings.Where(x => x.WorkOrderId == workOrderId).ExecuteDeleteAsync();
        await db.WorkOrderSignature.Where(x => x.WorkOrderId == workOrderId).ExecuteDeleteAsync();
        await db.CollectorEmailReportHistory.Where(x => x.WorkOrderId == workOrderId).ExecuteDeleteAsync();
        await db.WorkOrders.Where(x => x.Id == workOrderId).ExecuteDeleteAsync();
        // Photos are removed only after the rows are gone.
        casingIds.ForEach(storageService.RemoveCasingPhoto);
    }

    public Task<List<WorkOrderCasing>> GetLocalCasingsByBarcodeAsync(string barcode)
        => dbFactory.ReadAsync(db => db.WorkOrderCasings.Where(x => x.Barcode == barcode && !x.Deleted).ToListAsync());

    public Task<List<WorkOrderCasing>> GetLocalCasingsByRfidAsync(string rfid)
        => dbFactory.ReadAsync(db => db.WorkOrderCasings.Where(x => x.RFID == rfid && !x.Deleted).ToListAsync());

    public async Task<WorkOrderCasing> GetLocalCasingByIdAsync(long casingId)
        => (await dbFactory.ReadAsync(db => db.WorkOrderCasings.FirstOrDefaultAsync(x => x.Id == casingId && !x.Deleted)))!;

    public Task<List<WorkOrderCasing>> GetLocalCasingsAsync(long workOrderId)
        => dbFactory.ReadAsync(db => db.WorkOrderCasings.Where(x => x.WorkOrderId == workOrderId && !x.Deleted).OrderBy(x => x.LineNumber).ToListAsync());

    /// <summary>Saves the casing, its new photo (kept in the device's storage) and its claim.</summary>
    public async Task<bool> AddUpdateCasingAsync(WorkOrderCasing casing, byte[] photoBytes, Claim claim)
    {
        // A null photo leaves the stored photo and ImageUpdated as they are; a new photo sets
        // ImageUpdated, which is what makes UploadWorkOrdersAsync send it.
        if (photoBytes != null)
        {
            // The photo is stored under casing.Id before any database write, and the claim below
            // takes the same id, so the casing's id must already be set.
            await storageService.SaveCasingPhotoAsync(casing.Id, photoBytes);
            casing.ImageUpdated = true;
        }

        await using var db = await dbFactory.CreateDbContextAsync();
        casing.UpdatedAt = DateTime.UtcNow;
        db.WorkOrderCasings.Add(casing);
        if (claim != null)
        {
            claim.CasingId = casing.Id;
            db.Claims.Add(claim);
        }

        return await db.SaveChangesAsync() > 0;
    }

    public async Task<bool> AddUpdateCasingsAsync(List<WorkOrderCasing> casings)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // Each casing gets a UTC timestamp before the batch is saved in one call.
        casings.ForEach(x => x.UpdatedAt = DateTime.UtcNow);
        db.WorkOrderCasings.AddRange(casings);
        return await db.SaveChangesAsync() > 0;
    }

    /// <summary>
    /// Found by work order id, whatever its Deleted flag; null when the order has no signature.
    /// </summary>
    public async Task<WorkOrderSignature> GetSignatureByIdAsync(long workOrderId)
        => (await dbFactory.ReadAsync(db => db.WorkOrderSignature.FirstOrDefaultAsync(x => x.WorkOrderId == workOrderId)))!;

    public async Task<bool> AddUpdateSignatureAsync(WorkOrderSignature signature)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        db.WorkOrderSignature.Add(signature);
        return await db.SaveChangesAsync() > 0;
    }

    public async Task DeleteSignatureByIdAsync(long workOrderId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        await db.WorkOrderSignature.Where(x => x.WorkOrderId == workOrderId).ExecuteDeleteAsync();
    }

    /// <summary>
    /// Sends the work orders with their casings, photos, sign-offs, e-mail reports and claims; those
    /// the server stored leave the device.
    /// </summary>
    public async Task<APIResponse<UploadWorkOrdersResult>> UploadWorkOrdersAsync(List<long> workOrderIds, UnscannedCasingOption unscannedCasingOption)
    {
        // Orders, casings, signatures and e-mail history are read in one ReadAsync call. Orders
        // and signatures are taken whatever their Deleted flag, while casings and e-mails are
        // taken only when not deleted. The device's local time zone id goes with the query.
        var query = await dbFactory.ReadAsync(async db => new UploadWorkOrdersQuery
        {
            WorkOrders = await db.WorkOrders.Where(x => workOrderIds.Contains(x.Id)).ToListAsync(),
            Casings = (await db.WorkOrderCasings.Where(x => workOrderIds.Contains(x.WorkOrderId) && !x.Deleted).ToListAsync()).Cast<Casing>().ToList(),
            SignOffs = await db.WorkOrderSignature.Where(x => workOrderIds.Contains(x.WorkOrderId)).Select(x => new CollectorCustomerSignOff
            {
                WorkOrderId = x.WorkOrderId,
                CollectorName = x.CollectorName,
                CollectorSignature = x.CollectorSignature,
                CustomerName = x.CustomerName,
                CustomerSignature = x.CustomerSignature,
            }).ToListAsync(),
            Emails = await db.CollectorEmailReportHistory.Where(x => workOrderIds.Contains(x.WorkOrderId) && !x.Deleted).ToListAsync(),
            UnscannedCasingOption = unscannedCasingOption,
            TimeZone = TimeZoneInfo.Local.Id,
        });
        var casingIds = query.Casings.Select(x => x.Id).ToList();
        // Claims are found through the casing ids, so they are read in a second pass.
        query.Claims = await dbFactory.ReadAsync(db => db.Claims.Where(x => casingIds.Contains(x.CasingId) && !x.Deleted).ToListAsync());
        query.CasingPhotos = [];
        // Only casings flagged ImageUpdated send a photo, and one without a stored photo is
        // skipped.
        foreach (var casing in query.Casings.Where(x => x.ImageUpdated))
        {
            if (await storageService.GetCasingPhotoAsync(casing.Id) is { } photo)
            {
                query.CasingPhotos.Add(new CasingPhoto { CasingId = casing.Id, PhotoBytes = photo });
            }
        }

        APIResponse<UploadWorkOrdersResult> response;
        // Only a network failure is caught: it yields an error response built here and deletes
        // nothing. Other exceptions propagate.
        try
        {
            response = await httpClientManager.Post<APIResponse<UploadWorkOrdersResult>, UploadWorkOrdersQuery>("api/workorders/upload", query);
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The work orders were not uploaded");
            return new APIResponse<UploadWorkOrdersResult> { ErrorCode = ErrorCodes.WorkOrderUploadUnknownError, ErrorMessage = MessageKeys.UnableToUploadPleaseTryAgain };
        }

        // Only the ids the server lists as successful are removed, each with its casings, claims,
        // signature, e-mails and photos; a missing Data or list removes nothing, and the other
        // orders stay on the device for another try.
        foreach (var id in response.Data?.Successful ?? [])
        {
            await DeleteWorkOrderByIdAsync(id);
        }

        // The server's response is passed back unchanged, failures included.
        return response;
    }

    /// <summary>
    /// Checks every non-deleted casing of the order in one request; only casings with at least one
    /// duplicate are returned.
    /// </summary>
    public async Task<List<DuplicatedBarcode>> CheckForDuplicateBarcodesAsync(long workOrderId)
        => await CheckAsync(await GetLocalCasingsAsync(workOrderId));

    /// <summary>
    /// Never null: without duplicates it returns a DuplicatedBarcode for the casing with no
    /// Duplicates set.
    /// </summary>
    public async Task<DuplicatedBarcode> CheckForDuplicateBarcodesAsync(long casingId, string barcode)
        => (await CheckAsync([new WorkOrderCasing { Id = casingId, Barcode = barcode }])).FirstOrDefault()
            ?? new DuplicatedBarcode { CasingId = casingId, Barcode = barcode };

    public async Task DeleteCasingByIdAsync(long casingId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // Claims go first, then the casing row, then its photo, all without SaveChanges.
        await db.Claims.Where(x => x.CasingId == casingId).ExecuteDeleteAsync();
        await db.WorkOrderCasings.Where(x => x.Id == casingId).ExecuteDeleteAsync();
        storageService.RemoveCasingPhoto(casingId);
    }

    public async Task<bool> AddCollectorEmailReportHistoryAsync(CollectorEmailReportHistory collectorEmailReportHistory)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // The UTC timestamp is set before the row is added.
        collectorEmailReportHistory.UpdatedAt = DateTime.UtcNow;
        db.CollectorEmailReportHistory.Add(collectorEmailReportHistory);
        return await db.SaveChangesAsync() > 0;
    }

    public async Task DeleteCollectorEmailReportHistoryAsync(long workOrderId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        await db.CollectorEmailReportHistory.Where(x => x.WorkOrderId == workOrderId).ExecuteDeleteAsync();
    }

    /// <summary>The work orders the signed-in user uploaded on that day.</summary>
    public async Task<List<WorkOrderSummary>> GetUploadedWorkOrdersByDateAsync(DateTime date)
    {
        // The invariant yyyy-MM-dd format keeps the query the same under any device culture and
        // drops the time of day; a refused request gives an empty list, and a network failure
        // propagates.
        var response = await httpClientManager.Get<APIResponse<List<WorkOrderSummary>>>(
            $"api/workorders/uploaded?date={date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}");
        return response.IsSuccess ? response.Data : [];
    }

    /// <summary>The report of an uploaded work order, as the server builds it; null when it has none.</summary>
    public async Task<byte[]> GetPDFAsBytesAsync(long workOrderId)
    {
        var response = await httpClientManager.Get<APIResponse<byte[]>>($"api/workorders/{workOrderId}/pdf");
        return response.IsSuccess ? response.Data : null!;
    }

    /// <summary>
    /// The casing holding the barcode, and whether the barcodes that follow it in a range of
    /// <paramref name="count"/> are held too.
    /// </summary>
    public async Task<(long? ExistingCasingId, bool HasMultipleResults)> CheckForLocalDuplicateBarcodesAsync(string barcode, int count)
    {
        // The range starts at the scanned barcode and grows with WorkOrderService.NextBarcode
        // until it holds count entries: count 3 gives [b, NextBarcode(b),
        // NextBarcode(NextBarcode(b))], and a count of 1 or less gives just [b].
        var barcodes = new List<string> { barcode };
        while (barcodes.Count < count)
        {
            barcodes.Add(WorkOrderService.NextBarcode(barcodes[^1]));
        }

        // Only local, non-deleted casings are searched; a barcode held by several casings yields
        // several rows.
        var held = await dbFactory.ReadAsync(db => db.WorkOrderCasings
            .Where(x => barcodes.Contains(x.Barcode!) && !x.Deleted).Select(x => new { x.Id, x.Barcode }).ToListAsync());
        // Gives the first id found for the scanned barcode, or null when there is none;
        // HasMultipleResults is true when any later barcode of the range is already held.
        return (held.FirstOrDefault(x => x.Barcode == barcode)?.Id, held.Any(x => x.Barcode != barcode));
    }

    /// <summary>Asks the server which of the casings' barcodes other casings already hold.</summary>
    private async Task<List<DuplicatedBarcode>> CheckAsync(List<WorkOrderCasing> casings)
    {
        // Empty and repeated barcodes are dropped before asking, and with none left no request is
        // made.
        var barcodes = casings.Where(x => !string.IsNullOrEmpty(x.Barcode)).Select(x => x.Barcode!).Distinct().ToList();
        if (barcodes.Count == 0)
        {
            return [];
        }

        // A network failure propagates here; a response without Data counts as no duplicates.
        var response = await httpClientManager.Post<APIResponse<List<CasingBarcodeDuplicate>>, CasingBarcodeDuplicateQuery>(
            "api/casings/duplicates", new CasingBarcodeDuplicateQuery { Barcodes = barcodes });
        // A duplicate is a server casing with the same barcode but another id, so a casing never
        // reports itself; casings without duplicates are left out.
        return casings
            .Select(x => new DuplicatedBarcode
            {
                CasingId = x.Id,
                Barcode = x.Barcode ?? string.Empty,
                Duplicates = (response.Data ?? []).Where(d => d.Barcode == x.Barcode && d.CasingId != x.Id).ToList(),
            })
            .Where(x => x.Duplicates.Count > 0)
            .ToList();
    }
}
