/*
 * Combines receiving API calls with a local table of the casings scanned so far, keyed by shop and
 * casing id. Single or batched look-ups post ReceivingCasingQuery objects to the API.
 * SaveLocalCasingAsync, DeleteLocalCasingAsync and ClearLocalCasingsAsync maintain the local list,
 * and GetLocalCasingsOptimizedAsync turns it into list rows. UploadReceivingSessionAsync sends
 * each casing paired with its document; it leaves the local rows in place, and
 * ClearLocalCasingsAsync removes them.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Models.Messages;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using ReceivingSessionCasing = Retread.Mobile.Mvvm.Models.ReceivingSessionCasing;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Receiving: look-ups, documents and the upload through the API (api/receiving/...); the casings
/// scanned so far are kept per shop in the local ReceivingSessionCasings table (id, barcode and
/// scan order), so a session survives a restart.
/// </summary>
internal class ReceivingRepository(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager) : IReceivingRepository
{
    /// <summary>
    /// A barcode look-up leaves CasingId unset, while LookupCasingAsync below sets only the id;
    /// both go through the same endpoint.
    /// </summary>
    public Task<APIResponse<ReceivingCasingQueryResult>> LookupBarcodeAsync(string barcode, long retreadShopId)
        => LookupAsync(new ReceivingCasingQuery { Barcode = barcode, RetreadShopId = retreadShopId });

    public Task<APIResponse<ReceivingCasingQueryResult>> LookupCasingAsync(long? casingId, long retreadShopId)
        => LookupAsync(new ReceivingCasingQuery { CasingId = casingId, RetreadShopId = retreadShopId });

    /// <summary>
    /// Every query in the batch gets the same shop id, while each message supplies its own casing
    /// id and barcode.
    /// </summary>
    public Task<APIResponse<ReceivingCasingBatchResult>> LookupCasingsBatchAsync(List<ReceivingBarcodeLookupRequestMessage> requests, long retreadShopId)
        => httpClientManager.Post<APIResponse<ReceivingCasingBatchResult>, ReceivingCasingBatchQuery>("api/receiving/lookup/batch", new ReceivingCasingBatchQuery
        {
            Casings = requests.Select(x => new ReceivingCasingQuery { CasingId = x.CasingId, Barcode = x.Barcode, RetreadShopId = retreadShopId }).ToList(),
        });

    /// <summary>A casing saved again keeps its place in the scan order.</summary>
    public async Task SaveLocalCasingAsync(long retreadShopId, ReceivingSessionCasing casing)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // FindAsync checks tracked entities before querying. The key values are passed shop first,
        // then casing id, matching the stub's composite key.
        var stub = await db.ReceivingSessionCasings.FindAsync(retreadShopId, casing.Id);
        if (stub == null)
        {
            // The cast to int? makes MaxAsync yield null for a shop with no rows instead of
            // throwing, so the first casing gets ScanOrder 1. With rows at 1, 2 and 5 the next one
            // gets 6, and gaps left by deletions are never refilled.
            var last = await db.ReceivingSessionCasings.Where(x => x.ReceivingSiteId == retreadShopId).MaxAsync(x => (int?)x.ScanOrder) ?? 0;
            stub = new ReceivingSessionCasingStub { ReceivingSiteId = retreadShopId, CasingId = casing.Id, ScanOrder = last + 1 };
            db.ReceivingSessionCasings.Add(stub);
        }

        // Set on both new and existing rows, so saving a casing again updates its barcode but
        // never its ScanOrder.
        stub.Barcode = casing.Barcode;
        await db.SaveChangesAsync();
    }

    public async Task DeleteLocalCasingAsync(long retreadShopId, long id)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // ExecuteDeleteAsync deletes in the database without loading or tracking rows. Deleting a
        // casing that is not stored changes nothing.
        await db.ReceivingSessionCasings.Where(x => x.ReceivingSiteId == retreadShopId && x.CasingId == id).ExecuteDeleteAsync();
    }

    public async Task ClearLocalCasingsAsync(long retreadShopId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // Removes every stored casing of this shop in one statement and leaves other shops'
        // sessions untouched.
        await db.ReceivingSessionCasings.Where(x => x.ReceivingSiteId == retreadShopId).ExecuteDeleteAsync();
    }

    /// <summary>
    /// Ordered by ScanOrder, so the list follows the order in which casings were first saved.
    /// </summary>
    public Task<List<ReceivingSessionCasingStub>> GetLocalCasingsAsync(long retreadShopId)
        => dbFactory.ReadAsync(db => db.ReceivingSessionCasings.Where(x => x.ReceivingSiteId == retreadShopId).OrderBy(x => x.ScanOrder).ToListAsync());

    /// <summary>
    /// The shop's saved casings, and a list row for each: scanned, numbered in scan order, and not
    /// yet valid until a look-up gives it its casing details and document.
    /// </summary>
    public async Task<(List<ReceivingBarcodeListItemViewModel> displayList, List<ReceivingSessionCasingStub> stubs)> GetLocalCasingsOptimizedAsync(long retreadShopId)
    {
        var stubs = await GetLocalCasingsAsync(retreadShopId);
        // EntryNumber is the ScanOrder as text, so after a deletion the numbers can skip, for
        // example 1, 2, 4. The casing carries only its id and barcode until a look-up fills in the
        // rest.
        var displayList = stubs.Select(x => new ReceivingBarcodeListItemViewModel
        {
            Barcode = x.Barcode!,
            EntryNumber = x.ScanOrder.ToString(),
            IsScanned = true,
            Casing = new ReceivingSessionCasing { Id = x.CasingId, Barcode = x.Barcode },
        }).ToList();
        // The stubs are returned as well, so the caller can look the casings up without reading
        // the table again.
        return (displayList, stubs);
    }

    /// <summary>
    /// The document type is sent as its integer value in the type query parameter.
    /// </summary>
    public Task<APIResponse<ReceivingDocumentSummary>> GetReceivingDocumentAsync(long documentId, ReceivingDocumentType documentType)
        => httpClientManager.Get<APIResponse<ReceivingDocumentSummary>>($"api/receiving/documents/{documentId}?type={(int)documentType}");

    /// <summary>
    /// emailData may be null, in which case the ?. leaves all three email fields null. The local
    /// time, time zone id and OS description are taken on the device when this call is made.
    /// </summary>
    public Task<APIResponse<UploadReceivingSessionResult>> UploadReceivingSessionAsync(long retreadShopId
        , IEnumerable<(ReceivingSessionCasing casing, ReceivingSessionDocument document)> casings, ReportEmailInfo emailData)
        => httpClientManager.Post<APIResponse<UploadReceivingSessionResult>, UploadReceivingSessionQuery>("api/receiving/upload", new UploadReceivingSessionQuery
        {
            RetreadShopId = retreadShopId,
            DeviceInformation = System.Runtime.InteropServices.RuntimeInformation.OSDescription,
            EmailRecipients = emailData?.Recipients,
            EmailSubject = emailData?.Subject,
            EmailBody = emailData?.Body,
            CurrentLocalDateTime = DateTime.Now,
            TimeZone = TimeZoneInfo.Local.Id,
            ReceivedCasings = casings.Select(x => new Api.Models.ReceivingSessionCasing
            {
                CasingId = x.casing.Id,
                DocumentId = x.document.Id,
                DocumentType = x.document.DocumentType,
            }).ToList(),
        });

    /// <summary>
    /// Checks the whole table across all shops, not just one shop.
    /// </summary>
    public Task<bool> HasLocalReceivingSessionCasingsAsync()
        => dbFactory.ReadAsync(db => db.ReceivingSessionCasings.AnyAsync());

    /// <summary>
    /// Shared by both single look-ups, so a barcode query and an id query reach the same endpoint.
    /// </summary>
    private Task<APIResponse<ReceivingCasingQueryResult>> LookupAsync(ReceivingCasingQuery query)
        => httpClientManager.Post<APIResponse<ReceivingCasingQueryResult>, ReceivingCasingQuery>("api/receiving/lookup", query);
}
