using System.Net.Http;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The load-truck notes on the device (LoadTruckDeliveryNotes, their casings in LoadTruckCasings,
/// their e-mail reports in DeliveryEmailReportHistory) and the API calls that download the
/// notes waiting to be loaded at the user's sites (api/loadtruck/notes), the note holding a
/// barcode, check a scanned casing against a note (api/loadtruck/casings/lookup) and upload the
/// loaded notes, which then leave the device. The pending deliveries (PendingDeliveryNotes, their
/// casings in DeliveryCasings, signatures in DeliverySignatures) come down and go up through
/// api/delivery. The move-casing members join with those screens.
/// </summary>
internal class DeliveryNoteRepository(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager,
    IUserSessionService userSessionService) : IDeliveryNoteRepository
{
    private static readonly IMapper Mapper = new MapperConfiguration(config =>
    {
        config.AllowNullCollections = true;
        config.CreateMap<DeliveryNote, LoadTruckDeliveryNote>().ForMember(x => x.Casings, x => x.Ignore());
        config.CreateMap<LoadTruckDeliveryNote, DeliveryNote>().ForMember(x => x.Casings, x => x.Ignore());
        config.CreateMap<DeliveryNoteCasing, LoadTruckCasing>();
        config.CreateMap<LoadTruckCasing, DeliveryNoteCasing>();
    }).CreateMapper();

    /// <summary>Stores the notes of the user's sites that are not on the device yet, with their casings; those held keep the work done on them.</summary>
    public async Task GetLoadTruckDeliveryNotesAsync()
    {
        var response = await httpClientManager.Get<APIResponse<List<DeliveryNote>>>("api/loadtruck/notes");
        if (!response.IsSuccess)
        {
            throw new HttpRequestException(response.ErrorMessage);
        }

        await using var db = await dbFactory.CreateDbContextAsync();
        var held = await db.LoadTruckDeliveryNotes.Select(x => x.Id).ToListAsync();
        foreach (var note in response.Data.Where(x => !held.Contains(x.Id)))
        {
            Store(db, note);
        }

        await db.SaveChangesAsync();
    }

    /// <summary>The server's note that holds a casing of this barcode, stored on the device unless it is there already; null when none does.</summary>
    public async Task<LoadTruckDeliveryNote> GetLoadTruckDeliveryNoteAsync(string barcode)
    {
        var response = await httpClientManager.Get<APIResponse<DeliveryNote>>($"api/loadtruck/notes/barcode/{Uri.EscapeDataString(barcode)}");
        if (!response.IsSuccess)
        {
            return null!;
        }

        await using var db = await dbFactory.CreateDbContextAsync();
        var note = await db.LoadTruckDeliveryNotes.FirstOrDefaultAsync(x => x.Id == response.Data.Id);
        if (note == null)
        {
            note = Store(db, response.Data);
            await db.SaveChangesAsync();
        }

        return note;
    }

    public Task<LoadTruckDeliveryNote> GetLocalLoadTruckDeliveryNoteByIdAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.LoadTruckDeliveryNotes.FirstOrDefaultAsync(x => x.Id == deliveryNoteId && !x.Deleted))!;

    public Task<List<LoadTruckDeliveryNote>> GetLocalLoadTruckDeliveryNotes()
        => dbFactory.ReadAsync(db => db.LoadTruckDeliveryNotes.Where(x => !x.Deleted).OrderBy(x => x.CreatedAt).ToListAsync());

    /// <summary>Adds the note, or updates it when the device holds it already.</summary>
    public async Task<bool> AddLoadTruckDeliveryNoteAsync(LoadTruckDeliveryNote loadTruckDeliveryNote)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        db.LoadTruckDeliveryNotes.Add(loadTruckDeliveryNote);
        return await db.SaveChangesAsync() > 0;
    }

    /// <summary>Removes the note with its casings and e-mail reports.</summary>
    public async Task DeleteLoadTruckDeliveryNoteByIdAsync(long deliveryNoteId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        await DeleteLoadTruckNotesAsync(db, [deliveryNoteId]);
    }

    public Task<int> GetLocalLoadTruckDeliveryNoteCountAsync()
        => dbFactory.ReadAsync(db => db.LoadTruckDeliveryNotes.CountAsync(x => !x.Deleted));

    /// <summary>The casings of a server note, as the server holds them now.</summary>
    public async Task<List<LoadTruckCasing>> GetLoadTruckCasingsAsync(long deliveryNoteId)
    {
        var response = await httpClientManager.Get<APIResponse<List<DeliveryNoteCasing>>>($"api/loadtruck/notes/{deliveryNoteId}/casings");
        return response.IsSuccess ? response.Data.Select(Mapper.Map<LoadTruckCasing>).ToList() : [];
    }

    public Task<List<LoadTruckCasing>> GetLocalLoadTruckCasingsAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.LoadTruckCasings.Where(x => x.DeliveryNoteId == deliveryNoteId && !x.Deleted).OrderBy(x => x.LineNumber).ToListAsync());

    public Task<Dictionary<long, int>> GetLocalLoadTruckScannedCasingCounts()
        => dbFactory.ReadAsync(db => db.LoadTruckCasings.Where(x => x.Scanned && !x.Deleted)
            .GroupBy(x => x.DeliveryNoteId).ToDictionaryAsync(x => x.Key, x => x.Count()));

    public Task<Dictionary<long, int>> GetLocalLoadTruckCasingCounts()
        => dbFactory.ReadAsync(db => db.LoadTruckCasings.Where(x => !x.Deleted)
            .GroupBy(x => x.DeliveryNoteId).ToDictionaryAsync(x => x.Key, x => x.Count()));

    /// <summary>Whether another note on the device has a casing of this barcode loaded (scanned).</summary>
    public Task<bool> LocalLoadTruckBarcodeExistsInOther(string barcode, long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.LoadTruckCasings.AnyAsync(x => x.Barcode == barcode && x.DeliveryNoteId != deliveryNoteId && x.Scanned && !x.Deleted));

    /// <summary>Stores whether the casing is loaded; false when the device does not hold it.</summary>
    public async Task<bool> SaveLoadTruckCasing(LoadTruckCasingSummary loadTruckCasingSummary)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        var casing = await db.LoadTruckCasings.FirstOrDefaultAsync(x => x.Id == loadTruckCasingSummary.Id);
        if (casing == null)
        {
            return false;
        }

        casing.Scanned = loadTruckCasingSummary.IsScanned;
        casing.DeliveryNoteId = loadTruckCasingSummary.DeliveryNoteId;
        casing.UpdatedAt = DateTime.UtcNow;
        await db.SaveChangesAsync();
        return true;
    }

    public async Task<bool> AddLocalLoadTruckCasing(LoadTruckCasing loadTruckCasing)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        db.LoadTruckCasings.Add(loadTruckCasing);
        return await db.SaveChangesAsync() > 0;
    }

    public async Task DeleteLocalLoadTruckCasingAsync(long casingId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        await db.LoadTruckCasings.Where(x => x.Id == casingId).ExecuteDeleteAsync();
    }

    /// <summary>
    /// Sends the notes with their loaded casings and e-mail reports; those the server took leave
    /// the device.
    /// </summary>
    public async Task<APIResponse<UploadDeliveryNotesResult>> UploadLoadTruckNotesAsync(List<long> deliveryNoteIds, bool markAllAsDelivered)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        var query = new UploadDeliveryNotesQuery
        {
            DeliveryNotes = (await db.LoadTruckDeliveryNotes.AsNoTracking().Where(x => deliveryNoteIds.Contains(x.Id)).ToListAsync())
                .Select(Mapper.Map<DeliveryNote>).ToList(),
            DeliveryNoteCasings = (await db.LoadTruckCasings.AsNoTracking().Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId) && x.Scanned && !x.Deleted).ToListAsync())
                .Select(Mapper.Map<DeliveryNoteCasing>).ToList(),
            Emails = await db.DeliveryEmailReportHistory.AsNoTracking().Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId) && !x.Deleted).ToListAsync(),
            RetreadShopId = userSessionService.CurrentUserContext.SiteId ?? 0,
            TimeZone = TimeZoneInfo.Local.Id,
            MarkAllAsDelivered = markAllAsDelivered,
        };

        var response = await httpClientManager.Post<APIResponse<UploadDeliveryNotesResult>, UploadDeliveryNotesQuery>("api/loadtruck/upload", query);
        if (response.IsSuccess && response.Data?.Successful is { Count: > 0 } uploaded)
        {
            await DeleteLoadTruckNotesAsync(db, uploaded);
        }

        return response;
    }

    public async Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        db.DeliveryEmailReportHistory.Add(emailReportHistory);
        return await db.SaveChangesAsync() > 0;
    }

    public Task<DeliveryNoteEmailReportHistory> GetDeliveryNoteEmailAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.DeliveryEmailReportHistory.FirstOrDefaultAsync(x => x.DeliveryNoteId == deliveryNoteId && !x.Deleted))!;

    public Task<DeliveryNote> GetDeliveryNoteByIdAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.Set<DeliveryNote>().FirstOrDefaultAsync(x => x.Id == deliveryNoteId && !x.Deleted))!;

    /// <summary>Checks a scanned barcode against a note on the server.</summary>
    public Task<APIResponse<DeliveryNoteCasingsQueryResult>> LookupBarcodeAsync(DeliveryNoteCasingQuery request)
        => httpClientManager.Post<APIResponse<DeliveryNoteCasingsQueryResult>, DeliveryNoteCasingQuery>(
            IsMoveCasing(request.DeliveryNoteType) ? "api/movecasings/casings/lookup" : "api/loadtruck/casings/lookup", request);

    private static LoadTruckDeliveryNote Store(RetreadMobileDbContext db, DeliveryNote note)
    {
        var local = Mapper.Map<LoadTruckDeliveryNote>(note);
        db.LoadTruckDeliveryNotes.Add(local);
        db.LoadTruckCasings.AddRange((note.Casings ?? []).Select(Mapper.Map<LoadTruckCasing>));
        return local;
    }

    private static async Task DeleteLoadTruckNotesAsync(RetreadMobileDbContext db, List<long> deliveryNoteIds)
    {
        await db.LoadTruckCasings.Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).ExecuteDeleteAsync();
        await db.DeliveryEmailReportHistory.Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).ExecuteDeleteAsync();
        await db.LoadTruckDeliveryNotes.Where(x => deliveryNoteIds.Contains(x.Id)).ExecuteDeleteAsync();
    }

    #region Pending deliveries (the delivery screens)

    private static readonly IMapper DeliveryMapper = new MapperConfiguration(config =>
    {
        config.AllowNullCollections = true;
        config.CreateMap<DeliveryNote, PendingDeliveryNote>().ForMember(x => x.Casings, x => x.Ignore());
        config.CreateMap<PendingDeliveryNote, DeliveryNote>().ForMember(x => x.Casings, x => x.Ignore());
        config.CreateMap<DeliveryNoteCasing, DeliveryCasing>();
        config.CreateMap<DeliveryCasing, DeliveryNoteCasing>();
    }).CreateMapper();

    /// <summary>
    /// Stores the notes on the user's truck (api/delivery/pending) that are not on the device yet,
    /// with their casings; those held keep the deliveries marked and the signatures taken on them.
    /// </summary>
    public async Task GetPendingDeliveryNotesAsync()
    {
        var response = await httpClientManager.Get<APIResponse<List<DeliveryNote>>>("api/delivery/pending");
        if (!response.IsSuccess)
        {
            throw new HttpRequestException(response.ErrorMessage);
        }

        await using var db = await dbFactory.CreateDbContextAsync();
        var held = await db.PendingDeliveryNotes.Select(x => x.Id).ToListAsync();
        foreach (var note in response.Data.Where(x => !held.Contains(x.Id)))
        {
            db.PendingDeliveryNotes.Add(DeliveryMapper.Map<PendingDeliveryNote>(note));
            db.DeliveryCasings.AddRange((note.Casings ?? []).Select(DeliveryMapper.Map<DeliveryCasing>));
        }

        await db.SaveChangesAsync();
    }

    public Task<List<PendingDeliveryNote>> GetLocalPendingDeliveryNotesAsync()
        => dbFactory.ReadAsync(db => db.PendingDeliveryNotes.Where(x => !x.Deleted).OrderBy(x => x.DeliveryDate).ThenBy(x => x.Id).ToListAsync());

    public Task<int> GetPendingDeliveryCountAsync() => dbFactory.ReadAsync(db => db.PendingDeliveryNotes.CountAsync(x => !x.Deleted));

    public Task<PendingDeliveryNote> GetLocalPendingDeliveryNoteByIdAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.PendingDeliveryNotes.FirstOrDefaultAsync(x => x.Id == deliveryNoteId && !x.Deleted))!;

    public Task<List<DeliveryCasing>> GetLocalPendingDeliveryCasingsAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => PendingCasings(db).Where(x => x.DeliveryNoteId == deliveryNoteId).OrderBy(x => x.LineNumber).ToListAsync());

    public Task<DeliveryCasing> GetLocalPendingDeliveryCasingByIdAsync(long deliveryNoteCasingId)
        => dbFactory.ReadAsync(db => PendingCasings(db).FirstOrDefaultAsync(x => x.Id == deliveryNoteCasingId))!;

    public Task<Dictionary<long, int>> GetLocalPendingDeliveryScannedCasingCounts()
        => dbFactory.ReadAsync(db => PendingCasings(db).Where(x => x.Scanned).GroupBy(x => x.DeliveryNoteId).ToDictionaryAsync(x => x.Key, x => x.Count()));

    public Task<DeliverySignature> GetSignatureByIdAsync(long deliveryNoteId)
        => dbFactory.ReadAsync(db => db.DeliverySignatures.FirstOrDefaultAsync(x => x.DeliveryNoteId == deliveryNoteId))!;

    /// <summary>Adds the note's signature, or replaces the one the device holds.</summary>
    public async Task<bool> AddUpdateSignatureAsync(DeliverySignature signature)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        signature.UpdatedAt = DateTime.Now;
        db.DeliverySignatures.Add(signature);
        return await db.SaveChangesAsync() > 0;
    }

    public async Task DeleteSignatureByIdAsync(long deliveryNoteId)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        await db.DeliverySignatures.Where(x => x.DeliveryNoteId == deliveryNoteId).ExecuteDeleteAsync();
    }

    /// <summary>Stores whether the casing is delivered (scanned) and when; false when the device does not hold it.</summary>
    public async Task<bool> SaveDeliveryCasing(CasingSummary casingSummary)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        var casing = await PendingCasings(db).FirstOrDefaultAsync(x => x.Id == casingSummary.Id);
        if (casing == null)
        {
            return false;
        }

        casing.Scanned = casingSummary.IsScanned;
        casing.DeliveryAt = casingSummary.IsScanned ? casingSummary.ScannedAt ?? DateTime.UtcNow : null;
        casing.UpdatedAt = DateTime.UtcNow;
        await db.SaveChangesAsync();
        return true;
    }

    /// <summary>Removes the notes with their casings, signatures and e-mail reports.</summary>
    public async Task DeletePendingDeliveriesAsync(RetreadMobileDbContext dbContext, List<long> deliveryNoteIds)
    {
        // A bulk delete cannot single out the hierarchy's own rows, so they are read first.
        dbContext.DeliveryCasings.RemoveRange(await PendingCasings(dbContext).Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).ToListAsync());
        await dbContext.SaveChangesAsync();
        await dbContext.DeliverySignatures.Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).ExecuteDeleteAsync();
        await dbContext.DeliveryEmailReportHistory.Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).ExecuteDeleteAsync();
        await dbContext.PendingDeliveryNotes.Where(x => deliveryNoteIds.Contains(x.Id)).ExecuteDeleteAsync();
    }

    /// <summary>
    /// Sends the notes with their casings (those delivered marked scanned), sign-offs and e-mail
    /// reports (api/delivery/upload); those the server took leave the device.
    /// </summary>
    public async Task<APIResponse<UploadPendingDeliveryResult>> UploadPendingDeliveriesAsync(List<long> deliveryNoteIds)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        var query = new UploadPendingDeliveriesQuery
        {
            PendingDeliveryNotes = (await db.PendingDeliveryNotes.AsNoTracking().Where(x => deliveryNoteIds.Contains(x.Id)).ToListAsync())
                .Select(DeliveryMapper.Map<DeliveryNote>).ToList(),
            PendingDeliveryNoteCasings = (await PendingCasings(db).AsNoTracking().Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).ToListAsync())
                .Select(DeliveryMapper.Map<DeliveryNoteCasing>).ToList(),
            SignOffs = await db.DeliverySignatures.AsNoTracking().Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId)).Select(x => new DriverCustomerSignOff
            {
                DeliveryNoteId = x.DeliveryNoteId,
                DriverName = x.DriverName,
                DriverSignature = x.DriverSignature,
                CustomerName = x.CustomerName,
                CustomerSignature = x.CustomerSignature,
                UpdatedAt = x.UpdatedAt,
            }).ToListAsync(),
            Emails = await db.DeliveryEmailReportHistory.AsNoTracking().Where(x => deliveryNoteIds.Contains(x.DeliveryNoteId) && !x.Deleted).ToListAsync(),
            RetreadShopId = userSessionService.CurrentUserContext.SiteId ?? 0,
            TimeZone = TimeZoneInfo.Local.Id,
        };

        var response = await httpClientManager.Post<APIResponse<UploadPendingDeliveryResult>, UploadPendingDeliveriesQuery>("api/delivery/upload", query);
        if (response.IsSuccess && response.Data?.Successful is { Count: > 0 } uploaded)
        {
            await DeletePendingDeliveriesAsync(db, uploaded);
        }

        return response;
    }

    /// <summary>The casings of pending deliveries: the hierarchy's own rows, without those of loaded or moved notes.</summary>
    private static IQueryable<DeliveryCasing> PendingCasings(RetreadMobileDbContext db)
        => db.DeliveryCasings.Where(x => !(x is LoadTruckCasing) && !(x is MoveCasingCasing) && !x.Deleted);

    #endregion

    #region Move casings

    // The move-casing notes live on the server (api/movecasings): the device keeps a copy of the
    // open notes of the site it last listed, or created or edited, in MoveCasingDeliveryNotes.

    private static bool IsMoveCasing(DeliveryNoteType type) => type is DeliveryNoteType.StockToFleet or DeliveryNoteType.RetreaderTransferExport;

    /// <summary>The site's open notes on the server, which replace the device's copy of them.</summary>
    public async Task<APIResponse<List<DeliveryNote>>> GetMoveCasingDeliveryNotesAsync(long retreadShopId)
    {
        var response = await httpClientManager.Get<APIResponse<List<DeliveryNote>>>($"api/movecasings/notes?retreadShopId={retreadShopId}");
        if (response.IsSuccess)
        {
            await using var db = await dbFactory.CreateDbContextAsync();
            await db.MoveCasingDeliveryNotes.Where(x => x.RetreadShopId == retreadShopId).ExecuteDeleteAsync();
            db.MoveCasingDeliveryNotes.AddRange(response.Data.Select(MoveCasingMapper.Map<MoveCasingDeliveryNote>));
            await db.SaveChangesAsync();
        }

        return response;
    }

    public async Task<List<MoveCasingCasing>> GetMoveCasingCasingsAsync(long deliveryNoteId)
    {
        var response = await httpClientManager.Get<APIResponse<List<DeliveryNoteCasing>>>($"api/movecasings/notes/{deliveryNoteId}/casings");
        return response.IsSuccess ? response.Data.Select(MoveCasingMapper.Map<MoveCasingCasing>).ToList() : [];
    }

    /// <summary>Creates or changes the note on the server (with a first casing, when given); the note the server holds then stands on the device.</summary>
    public async Task<APIResponse<UploadDeliveryNotesResult>> UploadMoveCasingNoteAsync(DeliveryNote deliveryNote, MoveCasingCasing deliveryNoteCasing)
    {
        var response = await httpClientManager.Post<APIResponse<UploadDeliveryNotesResult>, UploadDeliveryNoteCasingQuery>("api/movecasings/notes", Query(deliveryNote, deliveryNoteCasing));
        if (response.IsSuccess && response.Data?.Outstanding?.FirstOrDefault(x => x.Id == deliveryNote.Id) is { } stored)
        {
            await using var db = await dbFactory.CreateDbContextAsync();
            db.MoveCasingDeliveryNotes.Add(MoveCasingMapper.Map<MoveCasingDeliveryNote>(stored));
            await db.SaveChangesAsync();
        }

        return response;
    }

    public Task<APIResponse> UploadMoveCasingCasingAsync(DeliveryNote deliveryNote, MoveCasingCasing deliveryNoteCasing)
        => httpClientManager.Post<APIResponse, UploadDeliveryNoteCasingQuery>("api/movecasings/casings", Query(deliveryNote, deliveryNoteCasing));

    public Task<APIResponse> DeleteMoveCasingCasingAsync(long deliveryNoteId, long casingId)
        => httpClientManager.Delete<APIResponse>($"api/movecasings/notes/{deliveryNoteId}/casings/{casingId}");

    public async Task<APIResponse> DeleteMoveCasingDeliveryNoteAsync(long deliveryNoteId)
    {
        var response = await httpClientManager.Delete<APIResponse>($"api/movecasings/notes/{deliveryNoteId}");
        await ForgetMoveCasingNoteAsync(response, deliveryNoteId);
        return response;
    }

    /// <summary>Closes the note on the server, which sends its e-mail report; the note leaves the device.</summary>
    public async Task<APIResponse> CompleteMoveCasingNoteAsync(long deliveryNoteId, DeliveryNoteEmailReportHistory emailData)
    {
        var response = await httpClientManager.Post<APIResponse, UploadMoveCasingNoteQuery>("api/movecasings/complete", new UploadMoveCasingNoteQuery
        {
            DeliveryNoteId = deliveryNoteId,
            Email = emailData == null ? [] : [emailData],
            TimeZone = TimeZoneInfo.Local.Id,
        });
        await ForgetMoveCasingNoteAsync(response, deliveryNoteId);
        return response;
    }

    /// <summary>The casings whose new barcode (or barcode, when none) other casings on the server hold.</summary>
    public async Task<List<MoveCasingsDuplicatedBarcode>> CheckForDuplicateBarcodesAsync(List<MoveCasingCasingSummary> casings)
    {
        var barcodes = casings.Select(x => x.NewBarcode ?? x.Barcode).Where(x => !string.IsNullOrEmpty(x)).ToList();
        if (barcodes.Count == 0)
        {
            return [];
        }

        var response = await httpClientManager.Post<APIResponse<List<CasingBarcodeDuplicate>>, CasingBarcodeDuplicateQuery>(
            "api/movecasings/duplicates", new CasingBarcodeDuplicateQuery { Barcodes = barcodes });
        var found = response.Data ?? [];
        return casings
            .Select(x => new MoveCasingsDuplicatedBarcode
            {
                Barcode = x.NewBarcode ?? x.Barcode,
                Casing = x,
                Duplicates = found.Where(d => d.CasingId != x.Id && string.Equals(d.Barcode, x.NewBarcode ?? x.Barcode, StringComparison.OrdinalIgnoreCase)).ToList(),
            })
            .Where(x => x.Duplicates.Count > 0)
            .ToList();
    }

    /// <summary>The site's notes completed on the date or later.</summary>
    public async Task<List<DeliveryNote>> GetPreviousDocumentsByDateAsync(DateTime date, long retreadShopId)
    {
        var response = await httpClientManager.Get<APIResponse<List<DeliveryNote>>>(
            $"api/movecasings/completed?retreadShopId={retreadShopId}&date={date:yyyy-MM-dd}");
        return response.IsSuccess ? response.Data : [];
    }

    public async Task<byte[]> GetMoveCasingPDFAsBytesAsync(long documentId)
    {
        var response = await httpClientManager.Get<APIResponse<byte[]>>($"api/movecasings/notes/{documentId}/pdf");
        return response.IsSuccess ? response.Data : null!;
    }

    /// <summary>The external dealers of the site (master data on the device).</summary>
    public Task<List<DealerDOT>> GetDealerDOTByShopIdAsync(long retreadShopId)
        => dbFactory.ReadAsync(db => db.DealerDOTs.Where(x => x.RetreadShopId == retreadShopId && x.IsActive && !x.Deleted).OrderBy(x => x.Name).ToListAsync());

    private static readonly IMapper MoveCasingMapper = new MapperConfiguration(config =>
    {
        config.AllowNullCollections = true;
        config.CreateMap<DeliveryNote, MoveCasingDeliveryNote>().ForMember(x => x.Casings, x => x.Ignore());
        config.CreateMap<DeliveryNoteCasing, MoveCasingCasing>();
        config.CreateMap<MoveCasingCasing, DeliveryNoteCasing>();
    }).CreateMapper();

    private static UploadDeliveryNoteCasingQuery Query(DeliveryNote deliveryNote, MoveCasingCasing deliveryNoteCasing) => new()
    {
        DeliveryNote = deliveryNote,
        DeliveryNoteCasing = deliveryNoteCasing == null ? null : MoveCasingMapper.Map<DeliveryNoteCasing>(deliveryNoteCasing),
        TimeZone = TimeZoneInfo.Local.Id,
    };

    private async Task ForgetMoveCasingNoteAsync(APIResponse response, long deliveryNoteId)
    {
        if (response.IsSuccess)
        {
            await using var db = await dbFactory.CreateDbContextAsync();
            await db.MoveCasingDeliveryNotes.Where(x => x.Id == deliveryNoteId).ExecuteDeleteAsync();
        }
    }

    #endregion Move casings
}
