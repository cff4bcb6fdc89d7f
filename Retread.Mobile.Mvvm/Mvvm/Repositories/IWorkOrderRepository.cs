/*
 * Declares the work-order store used by the view models. It covers work orders, their casings and
 * signatures, and collector email report history, each addressed by long ids. It also declares
 * upload, duplicate-barcode checks and PDF retrieval. Adds and updates return a bool, while
 * deletes return a bare Task with no result.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IWorkOrderRepository
{
    Task DownloadWorkOrdersAsync();
    Task<List<WorkOrder>> GetLocalWorkOrdersAsync();
    Task<WorkOrder> GetWorkOrderByDeliveryNoteIdAsync(long deliveryNoteId);
    /// <summary>
    /// downloadIfNotFound defaults to false, so a plain call never asks for a download.
    /// </summary>
    Task<WorkOrder> GetWorkOrderByIdAsync(long workOrderId, bool downloadIfNotFound = false);
    /// <summary>
    /// The result is keyed by work order id. Each value pairs the scanned casing count with the
    /// total casing count; for example, (3, 10) means three of ten casings are scanned.
    /// </summary>
    Task<Dictionary<long, (int ScannedCasingCount, int CasingCount)>> GetWorkOrderCasingCountsAsync(List<long> workOrderIds);
    Task<int> GetLocalWorkOrdersCountAsync();
    Task<int?> GetNewWorkOrderNumberAsync(long? billingShopId);
    Task<bool> AddUpdateWorkOrderAsync(WorkOrder workOrder);
    Task DeleteWorkOrderByIdAsync(long workOrderId);

    Task<List<WorkOrderCasing>> GetLocalCasingsByBarcodeAsync(string barcode);
    Task<List<WorkOrderCasing>> GetLocalCasingsByRfidAsync(string rfid);
    Task<WorkOrderCasing> GetLocalCasingByIdAsync(long casingId);
    Task<List<WorkOrderCasing>> GetLocalCasingsAsync(long workOrderId);
    /// <summary>
    /// Saves one casing together with its photo bytes and a claim in a single call. The batch
    /// overload below takes only the casings.
    /// </summary>
    Task<bool> AddUpdateCasingAsync(WorkOrderCasing casing, byte[] photoBytes, Claim claim);
    Task<bool> AddUpdateCasingsAsync(List<WorkOrderCasing> casings);

    Task<WorkOrderSignature> GetSignatureByIdAsync(long workOrderId);
    Task<bool> AddUpdateSignatureAsync(WorkOrderSignature signature);
    Task DeleteSignatureByIdAsync(long workOrderId);

    /// <summary>
    /// Uploads the listed work orders together. The UnscannedCasingOption travels with the request,
    /// and the result comes back wrapped in an APIResponse.
    /// </summary>
    Task<APIResponse<UploadWorkOrdersResult>> UploadWorkOrdersAsync(List<long> workOrderIds, UnscannedCasingOption unscannedCasingOption);

    /// <summary>
    /// This overload checks a whole work order and returns a list. The overload below checks one
    /// barcode for one casing and returns a single result.
    /// </summary>
    Task<List<DuplicatedBarcode>> CheckForDuplicateBarcodesAsync(long workOrderId);
    Task<DuplicatedBarcode> CheckForDuplicateBarcodesAsync(long casingId, string barcode);

    Task DeleteCasingByIdAsync(long casingId);

    Task<bool> AddCollectorEmailReportHistoryAsync(CollectorEmailReportHistory collectorEmailReportHistory);
    Task DeleteCollectorEmailReportHistoryAsync(long workOrderId);

    Task<List<WorkOrderSummary>> GetUploadedWorkOrdersByDateAsync(DateTime date);

    Task<byte[]> GetPDFAsBytesAsync(long workOrderId);

    /// <summary>
    /// Returns a tuple of a nullable existing casing id and a flag telling whether there were
    /// multiple results.
    /// </summary>
    Task<(long? ExistingCasingId, bool HasMultipleResults)> CheckForLocalDuplicateBarcodesAsync(string barcode, int count);
}
