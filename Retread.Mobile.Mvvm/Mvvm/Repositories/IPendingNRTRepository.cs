/*
 * Works on pending NRT headers and their details: casing lookup by barcode, listing headers for a
 * site, creating, saving, deleting and completing review. Every member returns an APIResponse, and
 * writes return one with no payload.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Responses;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IPendingNRTRepository
{
    Task<APIResponse<PendingNRTCasingDetails>> GetCasingByBarcodeAsync(string barcode);
    Task<APIResponse<List<PendingNRTHeader>>> GetPendingNRTHeadersBySiteAsync(long siteId);
    Task<APIResponse<PendingNRTHeader>> GetPendingNRTHeaderByIdAsync(long headerId);
    Task<APIResponse<PendingNRTHeader>> CreateNewPendingNRTHeaderAsync(PendingNRTHeaderCreateRequest request);
    Task<APIResponse> SavePendingNRTDetailAsync(PendingNRTDetail detail);
    Task<APIResponse> DeletePendingNRTHeaderAsync(long headerId);
    Task<APIResponse> DeletePendingNRTDetailAsync(long detailId);
    Task<APIResponse> CompleteReviewAsync(long headerId);
}
