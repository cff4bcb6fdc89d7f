/*
 * Lets the app open, count and close a shop's inventory audits whether or not the server answers.
 * Each public call first asks the server through CallAsync, which turns an unreachable server into
 * null. When the server answers, its rows are written over the stored ones through SaveAsync, and
 * the method then reads back from the local database, so the result has the same shape online and
 * offline. Items and counts made offline get negative ids and a WaitingSync mark until
 * SyncPCTInventoryAsync posts them and swaps in the server's rows. Review summaries, scans and
 * deletions need the server and fall back to an empty list, false or an error code.
 */
using System.Linq.Expressions;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Devices;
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
/// The shops' open inventory audits (snapshots), kept by the server (api/inventorysnapshots) and
/// stored locally as they are read, so that an audit opens and is counted without the server.
/// A raw-material (PCT) count is sent to the server at once; without the server it is stored
/// under a local (negative) id, waiting to sync, and SyncPCTInventoryAsync sends it later. The
/// server's rows then replace the local ones. Calls that need the server answer the API's error
/// code, or ServiceQueryFailure when it cannot be reached. A casing or finished-goods (tire) scan
/// goes to the server, which checks it; the audit's tires are stored as they are read.
/// </summary>
internal class InventorySnapshotRepository(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager,
    ILogger<InventorySnapshotRepository> logger) : IInventorySnapshotRepository
{
    /// <summary>
    /// Base route of every call. Sub-paths add the audit id and the kind of row, e.g.
    /// api/inventorysnapshots/42/pct/details.
    /// </summary>
    private const string Api = "api/inventorysnapshots";

    /// <summary>The server's open audits of the shop replace the stored ones; without it, the stored ones.</summary>
    public async Task<List<InventorySnapshot>> GetInventorySnapshotsAsync(long shopId)
    {
        // A null response means the server was not reached, and IsSuccess false means a refusal.
        // Both skip the refresh below, so only the stored audits are returned.
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<InventorySnapshot>>>($"{Api}?retreadShopId={shopId}"));
        if (response?.IsSuccess == true)
        {
            var ids = response.Data.Select(x => x.Id).ToList();
            // Stored audits of this shop that the server no longer lists are treated as closed and
            // removed with all their rows. For example, stored 3 and 5 against server 5 and 7
            // removes 3.
            foreach (var closed in await dbFactory.ReadAsync(db => db.InventorySnapshots.Where(x => x.RetreadShopId == shopId && !ids.Contains(x.Id)).Select(x => x.Id).ToListAsync()))
            {
                await RemoveLocalAsync(closed);
            }

            await SaveAsync(db => db.InventorySnapshots.AddRange(response.Data));
        }

        // The answer always comes from the local database, skipping rows marked Deleted, ordered
        // by ReferenceNumber.
        return await dbFactory.ReadAsync(db => db.InventorySnapshots
            .Where(x => x.RetreadShopId == shopId && !x.Deleted).OrderBy(x => x.ReferenceNumber).ToListAsync());
    }

    public async Task<InventorySnapshot> GetInventorySnapshotByIdAsync(long snapshotId)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<InventorySnapshot>>($"{Api}/{snapshotId}"));
        if (response?.IsSuccess == true)
        {
            await SaveAsync(db => db.InventorySnapshots.Add(response.Data));
        }

        // Null when the audit is neither returned by the server nor stored, or is marked Deleted.
        // The ! only quiets the nullable warning.
        return (await dbFactory.ReadAsync(db => db.InventorySnapshots.FirstOrDefaultAsync(x => x.Id == snapshotId && !x.Deleted)))!;
    }

    public async Task<bool> AuditExistsAsync(long retreadShopId, InventorySnapshotType auditType)
        => (await GetInventorySnapshotsAsync(retreadShopId)).Any(x => x.SnapshotType == auditType);

    /// <summary>Answers the API's error code (Success when created) and the new audit's id.</summary>
    public async Task<(int errorCode, long snapshotId)> CreateInventorySnapshotAsync(InventorySnapshotType snapshotType, long retreadShopId, long? accountId)
    {
        // Only the server creates audits. There is no local fallback, so offline nothing is
        // stored.
        var response = await CallAsync(() => httpClientManager.Post<APIResponse<InventorySnapshot>, CreateInventorySnapshotRequest>(
            Api, new CreateInventorySnapshotRequest { SnapshotType = snapshotType, RetreadShopId = retreadShopId, AccountId = accountId }));
        if (response?.IsSuccess != true)
        {
            // An unreachable server gives (ServiceQueryFailure, 0) and a refusal gives the API's
            // code with id 0, so an id of 0 means no audit was made.
            return (response?.ErrorCode ?? ErrorCodes.ServiceQueryFailure, 0);
        }

        await SaveAsync(db => db.InventorySnapshots.Add(response.Data));
        return (response.ErrorCode, response.Data.Id);
    }

    public async Task<bool> DeleteInventorySnapshotAsync(long snapshotId, InventorySnapshotType snapshotType)
    {
        // The audit type travels as its integer value in the query string.
        var response = await CallAsync(() => httpClientManager.Delete<APIResponse>($"{Api}/{snapshotId}?snapshotType={(int)snapshotType}"));
        if (response?.IsSuccess == true)
        {
            // Local rows are dropped only after the server confirms. Offline the audit stays and
            // the answer is false.
            await RemoveLocalAsync(snapshotId);
        }

        return response?.IsSuccess == true;
    }

    public async Task<int> CompleteInventorySnapshotAsync(long snapshotId, DateTime reviewDate)
    {
        // DeviceInformation joins DeviceInfo.Platform and Environment.OSVersion with a space.
        var query = new CompleteSnapshotQuery
        {
            ReviewDate = reviewDate,
            DeviceInformation = $"{DeviceInfo.Platform} {Environment.OSVersion}",
        };
        var response = await CallAsync(() => httpClientManager.Post<APIResponse, CompleteSnapshotQuery>($"{Api}/{snapshotId}/complete", query));
        if (response?.IsSuccess == true)
        {
            // A completed audit leaves the device together with all its rows.
            await RemoveLocalAsync(snapshotId);
        }

        // On success this is the API's own success code. When the server cannot be reached it is
        // ServiceQueryFailure.
        return response?.ErrorCode ?? ErrorCodes.ServiceQueryFailure;
    }

    public async Task<List<PCTInventorySnapshotDetailLocal>> GetPCTInventorySnapshotDetailsAsync(long snapshotId, Expression<Func<PCTInventorySnapshotDetailLocal, bool>> predicate)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<PCTInventorySnapshotDetailLocal>>>($"{Api}/{snapshotId}/pct/snapshotdetails"));
        if (response?.IsSuccess == true)
        {
            await SaveAsync(async db =>
            {
                // Only rows that came from the server are replaced, so items added here and still
                // WaitingSync survive the refresh. ExecuteDeleteAsync runs against the database at
                // once, while the AddRange is written later by SaveChangesAsync in SaveAsync.
                await db.PCTInventorySnapshotDetails.Where(x => x.SnapshotId == snapshotId && !x.WaitingSync).ExecuteDeleteAsync();
                db.PCTInventorySnapshotDetails.AddRange(response.Data);
            });
        }

        // The caller's predicate narrows the audit's non-deleted rows inside the database query.
        return await dbFactory.ReadAsync(db => db.PCTInventorySnapshotDetails.Where(x => x.SnapshotId == snapshotId && !x.Deleted).Where(predicate).ToListAsync());
    }

    /// <summary>The audit's counts, oldest first: the server's, with the local ones waiting to sync.</summary>
    public async Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<PCTInventoryDetailLocal>>>($"{Api}/{snapshotId}/pct/details"));
        if (response?.IsSuccess == true)
        {
            await SaveAsync(async db =>
            {
                // Whether a count was reversed is known on this device only.
                var reversed = await db.PCTInventoryDetails.Where(x => x.SnapshotId == snapshotId && x.IsScanReversed).Select(x => x.Id).ToListAsync();
                await db.PCTInventoryDetails.Where(x => x.SnapshotId == snapshotId && !x.WaitingSync).ExecuteDeleteAsync();
                response.Data.ForEach(x => x.IsScanReversed = reversed.Contains(x.Id));
                db.PCTInventoryDetails.AddRange(response.Data);
            });
        }

        // Oldest first. Id breaks ties between counts with the same CreatedAt.
        return await dbFactory.ReadAsync(db => db.PCTInventoryDetails
            .Where(x => x.SnapshotId == snapshotId && !x.Deleted).OrderBy(x => x.CreatedAt).ThenBy(x => x.Id).ToListAsync());
    }

    /// <summary>The counts of the item (tread or cushion gum) of one of the audit's snapshot details.</summary>
    public async Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId, long pctSnapshotDetailId)
    {
        // FirstAsync throws when the snapshot detail id is not stored.
        var item = await dbFactory.ReadAsync(db => db.PCTInventorySnapshotDetails.FirstAsync(x => x.Id == pctSnapshotDetailId));
        // Refreshes the audit's counts (when online) and filters them in memory. Both the
        // tread-width id and the cushion-gum id must match, with null equal to null, so an item
        // with no cushion gum gets only counts that have no cushion gum.
        return (await GetPCTInventoryDetailsAsync(snapshotId))
            .Where(x => x.PCTBrandPatternWidthId == item.PCTBrandPatternWidthId && x.CushionGumId == item.CushionGumId).ToList();
    }

    public Task<bool> HasPCTInventorySnapshotDetailAsync(long snapshotId, long? pctBrandPatternWidthId, long? cushionGumId)
        => dbFactory.ReadAsync(db => db.PCTInventorySnapshotDetails.AnyAsync(x =>
            x.SnapshotId == snapshotId && x.PCTBrandPatternWidthId == pctBrandPatternWidthId && x.CushionGumId == cushionGumId && !x.Deleted));

    /// <summary>Lists the variance of each item against the stock; the server reckons it from the synced counts.</summary>
    public async Task<List<PCTInventorySummary>> GetPCTInventorySummaryForReviewAsync(long snapshotId)
    {
        // There is no local copy: an unreachable server and a refusal both give an empty list.
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<PCTInventorySummary>>>($"{Api}/{snapshotId}/pct/summary"));
        return response?.IsSuccess == true ? response.Data : [];
    }

    /// <summary>
    /// Adds an item that the audit did not list. Without the server it waits to sync under a
    /// local id.
    /// </summary>
    public async Task<bool> InsertSnapshotDetailAsync(PCTInventorySnapshotDetailLocal newSnapshotDetail)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // Picks the next id below every stored one and below zero. No rows gives -1, ids 5 and 12
        // give -1, and ids -3 and 7 give -4. Negative ids keep local rows apart from the server's.
        newSnapshotDetail.Id = Math.Min(0, await db.PCTInventorySnapshotDetails.MinAsync(x => (long?)x.Id) ?? 0) - 1;
        newSnapshotDetail.WaitingSync = true;
        db.PCTInventorySnapshotDetails.Add(newSnapshotDetail);
        // Stored before sending, so the item is kept if the send fails.
        await db.SaveChangesAsync();
        // On success the local row is swapped for the server's. The answer is true either way, and
        // a failed send stays WaitingSync for SyncPCTInventoryAsync.
        await SyncSnapshotDetailAsync(newSnapshotDetail);
        return true;
    }

    /// <summary>
    /// A new count (Id 0) goes to the server at once. Without the server it waits to sync under a
    /// local id, unless addIfNotSynced is false: then it is not kept and the answer is false. A
    /// count that has an id is stored over the stored one (a reversal marks the count it reverses).
    /// </summary>
    public async Task<bool> InsertInventoryDetailAsync(PCTInventoryDetailLocal newInventoryDetail, bool addIfNotSynced = true)
    {
        if (newInventoryDetail.Id == 0)
        {
            // Posts a one-item list. saved is null when the server is unreachable or refuses.
            var saved = await PostDetailsAsync(newInventoryDetail.SnapshotId, [newInventoryDetail]);
            if (saved == null && !addIfNotSynced)
            {
                return false;
            }

            await using var db = await dbFactory.CreateDbContextAsync();
            // Takes the server's id when it accepted the count, otherwise the next negative local
            // id, worked out as in InsertSnapshotDetailAsync.
            newInventoryDetail.Id = saved?[0].Id ?? Math.Min(0, await db.PCTInventoryDetails.MinAsync(x => (long?)x.Id) ?? 0) - 1;
            newInventoryDetail.WaitingSync = saved == null;
            db.PCTInventoryDetails.Add(newInventoryDetail);
            await db.SaveChangesAsync();
            return true;
        }

        // A count that already has an id is not posted here; it is only written locally.
        await SaveAsync(db => db.PCTInventoryDetails.Add(newInventoryDetail));
        return true;
    }

    /// <summary>Sends every item and count waiting to sync; true when none is left waiting.</summary>
    public async Task<bool> SyncPCTInventoryAsync()
    {
        // Stays true only while every send succeeds. One failure makes the answer false, but the
        // remaining rows are still tried.
        var synced = true;
        foreach (var item in await dbFactory.ReadAsync(db => db.PCTInventorySnapshotDetails.Where(x => x.WaitingSync).ToListAsync()))
        {
            synced &= await SyncSnapshotDetailAsync(item);
        }

        // Counts go one post per audit, ordered by id, so the list sent and the list returned can
        // be matched by position.
        foreach (var counts in (await dbFactory.ReadAsync(db => db.PCTInventoryDetails.Where(x => x.WaitingSync).OrderBy(x => x.Id).ToListAsync())).GroupBy(x => x.SnapshotId))
        {
            var local = counts.ToList();
            var saved = await PostDetailsAsync(counts.Key, local);
            if (saved == null)
            {
                synced = false;
                // A group that was not sent keeps its local rows and WaitingSync marks for the
                // next run.
                continue;
            }

            await SaveAsync(async db =>
            {
                var ids = local.Select(x => x.Id).ToList();
                // The local negative-id rows of the group are removed and the server's rows take
                // their place.
                await db.PCTInventoryDetails.Where(x => ids.Contains(x.Id)).ExecuteDeleteAsync();
                // Relies on the server answering one row per count, in the order sent. The i-th
                // saved row takes the reversal flag of the i-th local count, which only this
                // device knows.
                for (var i = 0; i < saved.Count; i++)
                {
                    saved[i].IsScanReversed = local[i].IsScanReversed;
                }

                db.PCTInventoryDetails.AddRange(saved);
            });
        }

        return synced;
    }

    public async Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode)
        => ToFinishedGoodsResult(await ScanAsync(snapshotId, "finishedgoods", $"retreadShopId={scannedAtRetreadShopId}&barcode={Uri.EscapeDataString(barcode)}"));

    public async Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId)
        => ToFinishedGoodsResult(await ScanAsync(snapshotId, "finishedgoods", $"retreadShopId={scannedAtRetreadShopId}&casingId={casingId}"));

    public async Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode)
        => ToCasingResult(await ScanAsync(snapshotId, "casings", $"retreadShopId={scannedAtRetreadShopId}&barcode={Uri.EscapeDataString(barcode)}"));

    public async Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId)
        => ToCasingResult(await ScanAsync(snapshotId, "casings", $"retreadShopId={scannedAtRetreadShopId}&casingId={casingId}"));

    public async Task<bool> DeleteFinishedGoodsSnapshotDetailAsync(long snapshotId, long snapshotDetailId)
    {
        var deleted = (await CallAsync(() => httpClientManager.Delete<APIResponse>($"{Api}/{snapshotId}/finishedgoods/{snapshotDetailId}")))?.IsSuccess == true;
        // Refreshes the stored list after the delete whatever its outcome. Offline this leaves the
        // stored rows as they were.
        await GetFinishedGoodsSnapshotDetailsAsync(snapshotId);
        return deleted;
    }

    public async Task<bool> DeleteCasingSnapshotDetailAsync(long snapshotId, long snapshotDetailId)
    {
        var deleted = (await CallAsync(() => httpClientManager.Delete<APIResponse>($"{Api}/{snapshotId}/casings/{snapshotDetailId}")))?.IsSuccess == true;
        // Same refresh after the delete as for finished goods, here for the audit's casings.
        await GetCasingSnapshotDetailsAsync(snapshotId);
        return deleted;
    }

    public async Task<List<TireInventorySummary>> GetTireInventorySummaryForReviewAsync(long snapshotId)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<TireInventorySummary>>>($"{Api}/{snapshotId}/tire/summary"));
        // Again there is no local copy, so a failed call gives an empty list.
        return response?.IsSuccess == true ? response.Data : [];
    }

    public async Task<List<TireInventorySummaryDetail>> GetTireInventorySummaryDetailsForReviewAsync(long snapshotId, long itemCodeId, int? tireSizeId, int? tirePatternId,
        long? retreadTirePatternId, string grade, string finishedGoodItemTwoOrThreePartCode)
    {
        // RetreadPatternId carries retreadTirePatternId. The nullable ids and the grade are passed
        // on exactly as given.
        var query = new TireInventorySummaryDetailRequestQuery
        {
            SnapshotId = snapshotId,
            ItemCodeId = itemCodeId,
            TireSizeId = tireSizeId,
            TirePatternId = tirePatternId,
            RetreadPatternId = retreadTirePatternId,
            Grade = grade,
            FinishedGoodItemTwoOrThreePartCode = finishedGoodItemTwoOrThreePartCode,
        };
        var response = await CallAsync(() => httpClientManager.Post<APIResponse<List<TireInventorySummaryDetail>>, TireInventorySummaryDetailRequestQuery>($"{Api}/{snapshotId}/tire/summarydetails", query));
        return response?.IsSuccess == true ? response.Data : [];
    }

    /// <summary>The audit's finished goods, scanned or not: the server's replace the stored ones; without it, the stored ones.</summary>
    public async Task<List<FinishedGoodsSnapshotDetail>> GetFinishedGoodsSnapshotDetailsAsync(long snapshotId)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<TireInventorySnapshotDetail>>>($"{Api}/{snapshotId}/finishedgoods"));
        if (response?.IsSuccess == true)
        {
            await SaveAsync(async db =>
            {
                // Every stored finished-goods row of the audit is replaced, because in this class
                // these rows are only ever written from server answers.
                await db.FinishedGoodsSnapshotDetails.Where(x => x.SnapshotId == snapshotId).ExecuteDeleteAsync();
                db.FinishedGoodsSnapshotDetails.AddRange(response.Data.Select(x => new FinishedGoodsSnapshotDetail(x)));
            });
        }

        // Ordered by ScannedAt.
        return await dbFactory.ReadAsync(db => db.FinishedGoodsSnapshotDetails.Where(x => x.SnapshotId == snapshotId).OrderBy(x => x.ScannedAt).ToListAsync());
    }

    public async Task<List<FinishedGoodsImportFile>> GetFinishedGoodsImportFileAsync(long snapshotId, long retreadShopId)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<FinishedGoodsImportFile>>>($"{Api}/{snapshotId}/finishedgoods/importfiles?retreadShopId={retreadShopId}"));
        return response?.IsSuccess == true ? response.Data : [];
    }

    public async Task<bool> AssignFinishedGoodsImportFiles(long snapshotId, long retreadShopId, DateTime lastDownloadedDate, List<long> fileIds)
    {
        // UpdatedAfter carries lastDownloadedDate.
        var request = new FinishedGoodsImportFileAssignmentRequest { RetreadShopId = retreadShopId, ImportFileIds = fileIds, UpdatedAfter = lastDownloadedDate };
        return (await CallAsync(() => httpClientManager.Post<APIResponse, FinishedGoodsImportFileAssignmentRequest>($"{Api}/{snapshotId}/finishedgoods/importfiles", request)))?.IsSuccess == true;
    }

    /// <summary>The audit's casings, scanned or not: the server's replace the stored ones; without it, the stored ones.</summary>
    public async Task<List<CasingSnapshotDetail>> GetCasingSnapshotDetailsAsync(long snapshotId)
    {
        var response = await CallAsync(() => httpClientManager.Get<APIResponse<List<TireInventorySnapshotDetail>>>($"{Api}/{snapshotId}/casings"));
        if (response?.IsSuccess == true)
        {
            await SaveAsync(async db =>
            {
                await db.CasingSnapshotDetails.Where(x => x.SnapshotId == snapshotId).ExecuteDeleteAsync();
                db.CasingSnapshotDetails.AddRange(response.Data.Select(x => new CasingSnapshotDetail(x)));
            });
        }

        return await dbFactory.ReadAsync(db => db.CasingSnapshotDetails.Where(x => x.SnapshotId == snapshotId).OrderBy(x => x.ScannedAt).ToListAsync());
    }

    /// <summary>A tire scan: the server's answer, or ServiceQueryFailure when it cannot be reached.</summary>
    private async Task<APIResponse<TireInventorySnapshotDetailQueryResult>> ScanAsync(long snapshotId, string kind, string query)
        => await CallAsync(() => httpClientManager.Post<APIResponse<TireInventorySnapshotDetailQueryResult>, object>($"{Api}/{snapshotId}/{kind}/scan?{query}", new { }))
            ?? new APIResponse<TireInventorySnapshotDetailQueryResult> { ErrorCode = ErrorCodes.ServiceQueryFailure };

    /// <summary>
    /// Copies the error code and message, then converts the scanned row and each duplicate-barcode
    /// row into casing rows. A null Data stays null, as after ServiceQueryFailure.
    /// </summary>
    private static APIResponse<CasingSnapshotDetailResult> ToCasingResult(APIResponse<TireInventorySnapshotDetailQueryResult> response) => new()
    {
        ErrorCode = response.ErrorCode,
        ErrorMessage = response.ErrorMessage,
        Data = response.Data == null ? null! : new CasingSnapshotDetailResult
        {
            CasingSnapshotDetail = response.Data.TireInventorySnapshotDetail == null ? null! : new CasingSnapshotDetail(response.Data.TireInventorySnapshotDetail),
            DuplicateBarcodeList = response.Data.DuplicateBarcodeList.Select(x => new CasingSnapshotDetail(x)).ToList(),
        },
    };

    /// <summary>
    /// Same mapping as ToCasingResult, but into finished-goods rows.
    /// </summary>
    private static APIResponse<FinishedGoodsSnapshotDetailResult> ToFinishedGoodsResult(APIResponse<TireInventorySnapshotDetailQueryResult> response) => new()
    {
        ErrorCode = response.ErrorCode,
        ErrorMessage = response.ErrorMessage,
        Data = response.Data == null ? null! : new FinishedGoodsSnapshotDetailResult
        {
            FinishedGoodsSnapshotDetail = response.Data.TireInventorySnapshotDetail == null ? null! : new FinishedGoodsSnapshotDetail(response.Data.TireInventorySnapshotDetail),
            DuplicateBarcodeList = response.Data.DuplicateBarcodeList.Select(x => new FinishedGoodsSnapshotDetail(x)).ToList(),
        },
    };

    /// <summary>The server's rows, or null when it answers a refusal or cannot be reached.</summary>
    private async Task<List<PCTInventoryDetailLocal>?> PostDetailsAsync(long snapshotId, List<PCTInventoryDetailLocal> counts)
    {
        // One post carries the whole list, so any refusal gives null for every count in it.
        var response = await CallAsync(() => httpClientManager.Post<APIResponse<List<PCTInventoryDetailLocal>>, List<PCTInventoryDetailLocal>>($"{Api}/{snapshotId}/pct/details", counts));
        return response?.IsSuccess == true ? response.Data : null;
    }

    private async Task<bool> SyncSnapshotDetailAsync(PCTInventorySnapshotDetailLocal item)
    {
        // The item is sent with its local id.
        var response = await CallAsync(() => httpClientManager.Post<APIResponse<PCTInventorySnapshotDetailLocal>, PCTInventorySnapshotDetailLocal>($"{Api}/{item.SnapshotId}/pct/snapshotdetails", item));
        if (response?.IsSuccess == true)
        {
            await SaveAsync(async db =>
            {
                // The local row is removed by its id and the server's copy is added. When the
                // server is unreachable or refuses, the row stays as it is.
                await db.PCTInventorySnapshotDetails.Where(x => x.Id == item.Id).ExecuteDeleteAsync();
                db.PCTInventorySnapshotDetails.Add(response.Data);
            });
        }

        return response?.IsSuccess == true;
    }

    /// <summary>Drops a closed or deleted audit and its rows from this device.</summary>
    private Task RemoveLocalAsync(long snapshotId) => SaveAsync(async db =>
    {
        // Each ExecuteDeleteAsync runs at once. The audit's counts, items, casings and finished
        // goods go first and the audit row goes last.
        await db.PCTInventoryDetails.Where(x => x.SnapshotId == snapshotId).ExecuteDeleteAsync();
        await db.PCTInventorySnapshotDetails.Where(x => x.SnapshotId == snapshotId).ExecuteDeleteAsync();
        await db.CasingSnapshotDetails.Where(x => x.SnapshotId == snapshotId).ExecuteDeleteAsync();
        await db.FinishedGoodsSnapshotDetails.Where(x => x.SnapshotId == snapshotId).ExecuteDeleteAsync();
        await db.InventorySnapshots.Where(x => x.Id == snapshotId).ExecuteDeleteAsync();
    });

    /// <summary>
    /// Lets synchronous changes such as Add share the one save path.
    /// </summary>
    private Task SaveAsync(Action<RetreadMobileDbContext> change) => SaveAsync(db =>
    {
        change(db);
        return Task.CompletedTask;
    });

    private async Task SaveAsync(Func<RetreadMobileDbContext, Task> change)
    {
        // Uses a fresh context per change, disposed when done, so no tracked rows carry over
        // between calls.
        await using var db = await dbFactory.CreateDbContextAsync();
        await change(db);
        await db.SaveChangesAsync();
    }

    /// <summary>The server's answer, or null when it cannot be reached.</summary>
    private async Task<T?> CallAsync<T>(Func<Task<T>> call) where T : APIResponse
    {
        try
        {
            // Only HttpRequestException is caught here; any other exception reaches the caller.
            return await call();
        }
        catch (HttpRequestException e)
        {
            // Logged as a warning under Events.FailedApiCall. The null returned is what callers
            // read as offline.
            logger.LogWarning(Events.FailedApiCall, e, "The inventory audit call was not answered");
            return null;
        }
    }
}
