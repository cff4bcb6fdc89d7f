/*
 * Tire inquiry actions: barcode lookup, return to inventory, and a report for a set of casings
 * sent by email or returned as PDF bytes.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface ITireInquiryRepository
    {
        Task<bool> EmailReportAsync(List<long> casingIds, ReportEmailInfo emailInfo);
        /// <summary>
        /// Returns the PDF as raw bytes for the same list of casing ids the email report takes.
        /// </summary>
        Task<byte[]> GetReportAsPDF(List<long> casingIds);
        Task<APIResponse<TireInquiryCasing>> LookupBarcodeAsync(string barcode);
        Task<APIResponse<TireInquiryCasing>> ReturnToInventoryAsync(long casingId);
    }
}
