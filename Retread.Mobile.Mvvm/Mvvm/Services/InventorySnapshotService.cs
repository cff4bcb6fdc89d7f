/*
 * Forwards every inventory audit call to the snapshot repository unchanged and holds no state of
 * its own; the only logic added is a match-all default for the PCT detail filter. The calls cover
 * the audit lifecycle (create, list, delete, complete), PCT detail recording and review, scans by
 * barcode or casing id answered with API responses, and the finished-goods import files.
 */
using System.Linq.Expressions;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The inventory audits, as the audit screens use them; the work is the repository's.
/// </summary>
internal class InventorySnapshotService(IInventorySnapshotRepository repository) : IInventorySnapshotService
{
    /// <summary>
    /// Snapshots are fetched singly by id and listed per shop.
    /// </summary>
    public Task<InventorySnapshot> GetInventorySnapshotByIdAsync(long snapshotId) => repository.GetInventorySnapshotByIdAsync(snapshotId);

    public Task<List<InventorySnapshot>> GetInventorySnapshotsAsync(long shopId) => repository.GetInventorySnapshotsAsync(shopId);

    /// <summary>The first value is the API's error code: ErrorCodes.Success when the audit was created.</summary>
    public async Task<(int errorCode, long id)> CreateInventorySnapshotAsync(InventorySnapshotType snapshotType, long retreadShopId, long? accountId)
        => await repository.CreateInventorySnapshotAsync(snapshotType, retreadShopId, accountId);

    public Task<bool> DeleteInventorySnapshotAsync(long snapshotId, InventorySnapshotType snapshotType) => repository.DeleteInventorySnapshotAsync(snapshotId, snapshotType);

    /// <summary>
    /// Checks by shop and audit type, not by snapshot id.
    /// </summary>
    public Task<bool> AuditExistsAsync(long retreadShopId, InventorySnapshotType auditType) => repository.AuditExistsAsync(retreadShopId, auditType);

    /// <summary>
    /// A null predicate becomes x =&gt; true, so the repository always receives a filter and
    /// returns every detail of the snapshot when none is given.
    /// </summary>
    public Task<List<PCTInventorySnapshotDetailLocal>> GetPCTInventorySnapshotDetailsAsync(long snapshotId, Expression<Func<PCTInventorySnapshotDetailLocal, bool>> predicate = null!)
        => repository.GetPCTInventorySnapshotDetailsAsync(snapshotId, predicate ?? (x => true));

    /// <summary>
    /// Every inventory detail of the snapshot; the overload below narrows them to one snapshot
    /// detail.
    /// </summary>
    public Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId) => repository.GetPCTInventoryDetailsAsync(snapshotId);

    /// <summary>
    /// Both ids are nullable and passed on as they are, so the repository decides how a null one
    /// matches.
    /// </summary>
    public Task<bool> HasPCTInventorySnapshotDetailAsync(long snapshotId, long? pctBrandPatternWidthId, long? cushionGumId)
        => repository.HasPCTInventorySnapshotDetailAsync(snapshotId, pctBrandPatternWidthId, cushionGumId);

    public Task<bool> InsertSnapshotDetailAsync(PCTInventorySnapshotDetailLocal newSnapshotDetail) => repository.InsertSnapshotDetailAsync(newSnapshotDetail);

    public Task<bool> InsertInventoryDetailAsync(PCTInventoryDetailLocal newInventoryDetail) => repository.InsertInventoryDetailAsync(newInventoryDetail);

    public Task<List<PCTInventorySummary>> GetPCTInventorySummaryForReviewAsync(long snapshotId) => repository.GetPCTInventorySummaryForReviewAsync(snapshotId);

    /// <summary>
    /// Narrows the snapshot's inventory details to those of one PCT snapshot detail.
    /// </summary>
    public Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId, long pctSnapshotDetailId) => repository.GetPCTInventoryDetailsAsync(snapshotId, pctSnapshotDetailId);

    public Task<int> CompleteInventorySnapshotAsync(long snapshotId, DateTime reviewDate) => repository.CompleteInventorySnapshotAsync(snapshotId, reviewDate);

    /// <summary>
    /// Scans come in pairs, by barcode text or by casing id, for finished goods and for casings;
    /// each returns the repository's API response with its result data.
    /// </summary>
    public Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode) => repository.ScanFinishedGoodsSnapshotDetailAsync(scannedAtRetreadShopId, snapshotId, barcode);

    public Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId) => repository.ScanFinishedGoodsSnapshotDetailByCasingIdAsync(scannedAtRetreadShopId, snapshotId, casingId);

    public Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode) => repository.ScanCasingSnapshotDetailAsync(scannedAtRetreadShopId, snapshotId, barcode);

    public Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId) => repository.ScanCasingSnapshotDetailByCasingIdAsync(scannedAtRetreadShopId, snapshotId, casingId);

    /// <summary>
    /// Deletes take the snapshot id along with the detail id.
    /// </summary>
    public Task<bool> DeleteFinishedGoodsSnapshotDetailAsync(long snapshotId, long snapshotDetailId) => repository.DeleteFinishedGoodsSnapshotDetailAsync(snapshotId, snapshotDetailId);

    public Task<bool> DeleteCasingSnapshotDetailAsync(long snapshotId, long snapshotDetailId) => repository.DeleteCasingSnapshotDetailAsync(snapshotId, snapshotDetailId);

    public Task<List<FinishedGoodsSnapshotDetail>> GetFinishedGoodsSnapshotDetailsAsync(long snapshotId) => repository.GetFinishedGoodsSnapshotDetailsAsync(snapshotId);

    /// <summary>
    /// Import files are listed per snapshot and shop, then assigned to the snapshot with the last
    /// download time passed through.
    /// </summary>
    public Task<List<FinishedGoodsImportFile>> GetFinishedGoodsImportFileAsync(long snapshotId, long retreadShopId) => repository.GetFinishedGoodsImportFileAsync(snapshotId, retreadShopId);

    public Task<bool> AssignFinishedGoodsImportFiles(long snapshotId, long retreadShopId, DateTime lastDownloadedDate, List<long> fileIds) => repository.AssignFinishedGoodsImportFiles(snapshotId, retreadShopId, lastDownloadedDate, fileIds);

    public Task<List<CasingSnapshotDetail>> GetCasingSnapshotDetailsAsync(long snapshotId) => repository.GetCasingSnapshotDetailsAsync(snapshotId);

    public Task<List<TireInventorySummary>> GetTireInventorySummaryForReviewAsync(long snapshotId) => repository.GetTireInventorySummaryForReviewAsync(snapshotId);

    /// <summary>
    /// All seven filters go through in the same order, and the nullable ones are passed as given.
    /// </summary>
    public Task<List<TireInventorySummaryDetail>> GetTireInventorySummaryDetailsForReviewAsync(long snapshotId, long itemCodeId, int? tireSizeId, int? tirePatternId,
        long? retreadTirePatternId, string grade, string finishedGoodItemTwoOrThreePartCode) => repository.GetTireInventorySummaryDetailsForReviewAsync(snapshotId, itemCodeId, tireSizeId, tirePatternId, retreadTirePatternId, grade, finishedGoodItemTwoOrThreePartCode);

    public Task<bool> SyncPCTInventoryAsync() => repository.SyncPCTInventoryAsync();
}
