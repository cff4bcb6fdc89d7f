/*
 * Declares inventory snapshot operations for a retread shop: creating, listing and deleting
 * snapshots, recording PCT details, and scanning finished goods and casings. It also covers
 * reviewing summaries, completing a snapshot and syncing PCT inventory. The PCT methods take and
 * return Local types, while the finished-goods and casing scans return results wrapped in
 * APIResponse. CreateInventorySnapshotAsync returns a snapshot id, and most of the other methods
 * take a snapshot id as an argument.
 */
using System.Linq.Expressions;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface IInventorySnapshotService
{
    // General Operations
    Task<InventorySnapshot> GetInventorySnapshotByIdAsync(long snapshotId);
    Task<List<InventorySnapshot>> GetInventorySnapshotsAsync(long shopId);
    /// <summary>
    /// This returns the API's error code together with the new snapshot id.
    /// </summary>
    Task<(int errorCode, long id)> CreateInventorySnapshotAsync(InventorySnapshotType snapshotType, long retreadShopId, long? accountId);
    /// <summary>
    /// Deleting needs the snapshot type as well as the id.
    /// </summary>
    Task<bool> DeleteInventorySnapshotAsync(long snapshotId, InventorySnapshotType snapshotType);
    /// <summary>
    /// Takes a shop id and a snapshot type, passed as auditType.
    /// </summary>
    Task<bool> AuditExistsAsync(long retreadShopId, InventorySnapshotType auditType);
    
    // PCT Operations
    Task<List<PCTInventorySnapshotDetailLocal>> GetPCTInventorySnapshotDetailsAsync(long snapshotId, Expression<Func<PCTInventorySnapshotDetailLocal, bool>> predicate = null);
    Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId);
    /// <summary>
    /// Takes both a nullable PCT brand-pattern-width id and a nullable cushion gum id alongside the
    /// snapshot id.
    /// </summary>
    Task<bool> HasPCTInventorySnapshotDetailAsync(long snapshotId, long? pctBrandPatternWidthId, long? cushionGumId);
    Task<bool> InsertSnapshotDetailAsync(PCTInventorySnapshotDetailLocal newSnapshotDetail);
    Task<bool> InsertInventoryDetailAsync(PCTInventoryDetailLocal newInventoryDetail);
    Task<List<PCTInventorySummary>> GetPCTInventorySummaryForReviewAsync(long snapshotId);
    /// <summary>
    /// An overload of the earlier GetPCTInventoryDetailsAsync that also takes one PCT snapshot
    /// detail id.
    /// </summary>
    Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId, long pctSnapshotDetailId);
    /// <summary>
    /// Returns an int, not a bool, and the caller supplies the review date.
    /// </summary>
    Task<int> CompleteInventorySnapshotAsync(long snapshotId, DateTime reviewDate);

    // Finished Goods (FG)
    Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode);
    /// <summary>
    /// Each scan kind has two overloads, one taking a barcode and one taking a casing id. Both take
    /// the shop where the scan happened first and the snapshot id second.
    /// </summary>
    Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId);
    Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode);
    Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId);
    Task<bool> DeleteFinishedGoodsSnapshotDetailAsync(long snapshotId, long snapshotDetailId);
    Task<bool> DeleteCasingSnapshotDetailAsync(long snapshotId, long snapshotDetailId);
    Task<List<FinishedGoodsSnapshotDetail>> GetFinishedGoodsSnapshotDetailsAsync(long snapshotId);
    Task<List<FinishedGoodsImportFile>> GetFinishedGoodsImportFileAsync(long snapshotId, long retreadShopId);
    Task<bool> AssignFinishedGoodsImportFiles(long snapshotId, long retreadShopId, DateTime lastDownloadedDate, List<long> fileIds);
    Task<List<CasingSnapshotDetail>> GetCasingSnapshotDetailsAsync(long snapshotId);

    // Tire Inventory
    Task<List<TireInventorySummary>> GetTireInventorySummaryForReviewAsync(long snapshotId);
    /// <summary>
    /// Takes the key fields of one row from GetTireInventorySummaryForReviewAsync. Among the ids,
    /// snapshotId and itemCodeId are non-nullable, while the tire size, tire pattern and retread
    /// pattern ids are nullable.
    /// </summary>
    Task<List<TireInventorySummaryDetail>> GetTireInventorySummaryDetailsForReviewAsync(long snapshotId, long itemCodeId, int? tireSizeId, int? tirePatternId, long? retreadTirePatternId, string grade, string finishedGoodItemTwoOrThreePartCode);

    // Inventory Sync
    Task<bool> SyncPCTInventoryAsync();
}
