using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The tire inquiry is online only: the casings are looked up, returned to inventory and reported
/// on by the API. The reports are in the user's language and the device's time zone.
/// </summary>
internal class TireInquiryRepository(IHttpClientManager httpClientManager, IUserSessionService userSessionService) : ITireInquiryRepository
{
    public Task<APIResponse<TireInquiryCasing>> LookupBarcodeAsync(string barcode)
        => httpClientManager.Get<APIResponse<TireInquiryCasing>>($"api/tireinquiry/casings?barcode={Uri.EscapeDataString(barcode)}");

    public Task<APIResponse<TireInquiryCasing>> ReturnToInventoryAsync(long casingId)
        => httpClientManager.Post<APIResponse<TireInquiryCasing>, object?>($"api/tireinquiry/casings/{casingId}/returntoinventory", null);

    /// <summary>Null when the API builds no report.</summary>
    public async Task<byte[]> GetReportAsPDF(List<long> casingIds)
        => (await httpClientManager.Post<APIResponse<byte[]>, TireInquiryReportQuery>("api/tireinquiry/report/pdf", Query(casingIds))).Data;

    public async Task<bool> EmailReportAsync(List<long> casingIds, ReportEmailInfo emailInfo)
    {
        var query = Query(casingIds);
        query.EmailRecipients = emailInfo.Recipients;
        query.EmailSubject = emailInfo.Subject;
        query.EmailBody = emailInfo.Body;
        query.ReportFormat = emailInfo.ReportFormat;
        return (await httpClientManager.Post<APIResponse, TireInquiryReportQuery>("api/tireinquiry/report/email", query)).IsSuccess;
    }

    private TireInquiryReportQuery Query(List<long> casingIds) => new()
    {
        CasingIds = casingIds,
        CurrentLocalDateTime = DateTime.Now,
        TimeZone = TimeZoneInfo.Local.Id,
        LanguageCode = userSessionService.CurrentUserContext?.User?.LanguageCode,
    };
}
