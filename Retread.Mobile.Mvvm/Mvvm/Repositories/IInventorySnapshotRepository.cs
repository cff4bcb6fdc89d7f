/*
 * Declares inventory snapshot operations: creating, completing and deleting snapshots, scanning
 * casings and finished goods into them, reviewing summaries, and handling PCT inventory detail
 * rows. Scan members return API results wrapped in APIResponse, while insert and delete members
 * report success as a bool.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using System.Linq.Expressions;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface IInventorySnapshotRepository
    {
        /// <summary>
        /// An audit is identified here by shop and InventorySnapshotType only, not by a snapshot
        /// id.
        /// </summary>
        Task<bool> AuditExistsAsync(long retreadShopId, InventorySnapshotType auditType);

        /// <summary>
        /// Returns an int rather than a bool, unlike the other write members.
        /// </summary>
        Task<int> CompleteInventorySnapshotAsync(long snapshotId, DateTime reviewDate);

        /// <summary>
        /// Returns the API's error code and the new snapshot's id; accountId is nullable and may be left
        /// out.
        /// </summary>
        Task<(int errorCode, long snapshotId)> CreateInventorySnapshotAsync(InventorySnapshotType snapshotType, long retreadShopId, long? accountId);

        Task<bool> DeleteInventorySnapshotAsync(long snapshotId, InventorySnapshotType snapshotType);

        Task<InventorySnapshot> GetInventorySnapshotByIdAsync(long snapshotId);

        Task<List<InventorySnapshot>> GetInventorySnapshotsAsync(long shopId);

        Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId);

        /// <summary>
        /// This overload adds pctSnapshotDetailId to narrow the rows returned for the snapshot.
        /// </summary>
        Task<List<PCTInventoryDetailLocal>> GetPCTInventoryDetailsAsync(long snapshotId, long pctSnapshotDetailId);

        /// <summary>
        /// The filter is an expression tree rather than a delegate, so an implementation can
        /// inspect or translate it instead of only invoking it.
        /// </summary>
        Task<List<PCTInventorySnapshotDetailLocal>> GetPCTInventorySnapshotDetailsAsync(long snapshotId, Expression<Func<PCTInventorySnapshotDetailLocal, bool>> predicate);

        Task<List<PCTInventorySummary>> GetPCTInventorySummaryForReviewAsync(long snapshotId);

        /// <summary>
        /// Both ids are nullable, so a check can leave either one out.
        /// </summary>
        Task<bool> HasPCTInventorySnapshotDetailAsync(long snapshotId, long? pctBrandPatternWidthId, long? cushionGumId);

        /// <summary>
        /// Each scan kind comes in two forms, by barcode string and by casing id, with the same
        /// result type.
        /// </summary>
        Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode);
        Task<APIResponse<FinishedGoodsSnapshotDetailResult>> ScanFinishedGoodsSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId);

        Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailAsync(long scannedAtRetreadShopId, long snapshotId, string barcode);
        Task<APIResponse<CasingSnapshotDetailResult>> ScanCasingSnapshotDetailByCasingIdAsync(long scannedAtRetreadShopId, long snapshotId, long casingId);
        Task<bool> DeleteFinishedGoodsSnapshotDetailAsync(long snapshotId, long snapshotDetailId);
        Task<bool> DeleteCasingSnapshotDetailAsync(long snapshotId, long snapshotDetailId);

        Task<List<TireInventorySummary>> GetTireInventorySummaryForReviewAsync(long snapshotId);

        /// <summary>
        /// The nullable ids and the string filters let a caller leave out any of those keys; only
        /// snapshotId and itemCodeId are required.
        /// </summary>
        Task<List<TireInventorySummaryDetail>> GetTireInventorySummaryDetailsForReviewAsync(long snapshotId, long itemCodeId, int? tireSizeId, int? tirePatternId
            , long? retreadTirePatternId, string grade, string finishedGoodItemTwoOrThreePartCode);

        Task<List<FinishedGoodsSnapshotDetail>> GetFinishedGoodsSnapshotDetailsAsync(long snapshotId);

        Task<List<FinishedGoodsImportFile>> GetFinishedGoodsImportFileAsync(long snapshotId, long retreadShopId);

        /// <summary>
        /// lastDownloadedDate is passed along with the file ids for the snapshot and shop.
        /// </summary>
        Task<bool> AssignFinishedGoodsImportFiles(long snapshotId, long retreadShopId, DateTime lastDownloadedDate, List<long> fileIds);


        Task<List<CasingSnapshotDetail>> GetCasingSnapshotDetailsAsync(long snapshotId);

        /// <summary>
        /// When addIfNotSynced is omitted it is true.
        /// </summary>
        Task<bool> InsertInventoryDetailAsync(PCTInventoryDetailLocal newInventoryDetail, bool addIfNotSynced = true);

        Task<bool> InsertSnapshotDetailAsync(PCTInventorySnapshotDetailLocal newSnapshotDetail);

        Task<bool> SyncPCTInventoryAsync();
    }
}
