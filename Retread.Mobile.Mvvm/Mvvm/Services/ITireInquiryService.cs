/*
 * Declares tire inquiry operations: emailing a report or rendering a PDF for a set of casing ids,
 * looking up a barcode, and returning a casing to inventory, which yields a casing summary.
 */
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface ITireInquiryService
{
    Task<bool> EmailReportAsync(List<long> casingIds, ReportEmailInfo emailInfo);
    Task<byte[]> GenerateReportPDFAsync(List<long> casingIds);
    Task<TireInquiryBarcodeLookupResult> LookupBarcodeAsync(string barcode);
    Task<TireInquiryCasingSummary> ReturnToInventoryAsync(long casingId);
}
