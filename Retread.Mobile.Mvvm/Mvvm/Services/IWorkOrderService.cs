/*
 * Declares the asynchronous contract for work orders and the data attached to them: casings,
 * signatures, collector email report history, PDF bytes and uploads. Every member except
 * GetNextBarcode returns a Task, so callers await each operation. Work orders and casings are
 * looked up by long ids, and casings can also be looked up by barcode or RFID. Casing lookups
 * return WorkOrderCasing, or WorkOrderCasingSummary when augmented. Nullable results let callers
 * handle a missing record without an exception.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface IWorkOrderService
{
    Task DownloadWorkOrdersAsync();
    Task<IEnumerable<WorkOrderSummary>> GetLocalWorkOrderSummariesAsync();
    Task<WorkOrderSummary?> GetLocalWorkOrderSummaryByIdAsync(long id);
    Task<WorkOrder?> GetWorkOrderByDeliveryNoteIdAsync(long deliveryNoteId);
    /// <summary>
    /// The optional flag defaults to false, so callers that omit it pass false.
    /// </summary>
    Task<WorkOrder?> GetWorkOrderByIdAsync(long workOrderId, bool downloadIfNotFound = false);
    Task<int> GetLocalWorkOrdersCountAsync();
    Task<bool> AddUpdateWorkOrderAsync(WorkOrder workOrder, bool isBillingShopChanged = false);
    Task DeleteWorkOrderAsync(long workOrderId);

    Task<List<WorkOrderCasing>> GetLocalCasingsByBarcodeAsync(string barcode);
    Task<List<WorkOrderCasing>> GetLocalCasingsByRfidAsync(string rfid);
    Task<WorkOrderCasing?> GetLocalCasingByIdAsync(long casingId);
    Task<List<WorkOrderCasingSummary>> AugmentWorkOrderCasings(List<WorkOrderCasing> casings);
    Task<List<WorkOrderCasing>?> GetLocalCasingsAsync(long workOrderId);
    Task<WorkOrderCasingSummary?> GetLocalCasingSummaryByIdAsync(long casingId);
    /// <summary>
    /// Both photoBytes and claim are nullable, so a casing can be passed with neither.
    /// </summary>
    Task<bool> AddUpdateCasingAsync(WorkOrderCasing casing, byte[]? photoBytes, Claim? claim);
    Task<bool> AddUpdateCasingsAsync(List<WorkOrderCasing> casings);
    Task<WorkOrderSignature?> GetSignatureByIdAsync(long workOrderId);
    Task<bool> AddUpdateSignatureAsync(WorkOrderSignature signature);
    Task DeleteSignatureByIdAsync(long workOrderId);
    /// <summary>
    /// Each tuple pairs a work order id with a user id and an offline flag, while one
    /// unscannedCasingOption applies to the whole batch.
    /// </summary>
    Task<APIResponse<UploadWorkOrdersResult>> UploadWorkOrdersAsync(List<(long workOrderId, long userId, bool isOfflineRetreadWorkOrder)> workOrdersToUpload, UnscannedCasingOption unscannedCasingOption);
    /// <summary>
    /// This overload takes a work order id and returns a list, while the next one takes a casing id
    /// and barcode and returns a single result.
    /// </summary>
    Task<List<DuplicatedBarcode>> CheckForDuplicateBarcodesAsync(long workOrderId);
    Task<DuplicatedBarcode> CheckForDuplicateBarcodesAsync(long casingId, string barcode);
    Task DeleteCasingByIdAsync(long casingId);
    Task<(bool isScanned, string scannedYieldsMessage)> MarkCasingAsScannedAsync(WorkOrderCasing casing);
    Task<bool> AddCollectorEmailReportHistoryAsync(CollectorEmailReportHistory emailReportHistory);
    Task DeleteCollectorEmailReportHistoryAsync(long workOrderId);
    Task<(CasingBarcodeDuplicate? duplicate, bool rangeContainsDuplicateBarcodes)> CheckForLocalDuplicateBarcodesAsync(string barcode, int count);
    Task<List<WorkOrderCasing>> CopyCasing(long sourceCasingId, string firstBarcode, int count, bool isDefaultLifeNull, CopyCasingOptions copyCasingOptions, long userId);
    /// <summary>
    /// This is the only synchronous member of the interface.
    /// </summary>
    string GetNextBarcode(string currentBarcode);
    Task<List<WorkOrderSummary>> GetUploadedWordOrderSummariesByDateAsync(DateTime date);
    Task<byte[]?> GetPDFAsBytesAsync(long workOrderId);
}
