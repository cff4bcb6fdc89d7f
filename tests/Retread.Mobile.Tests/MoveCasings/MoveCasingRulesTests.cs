/*
 * Exercises the move-casing delivery-note service directly, below the pages, against the test API,
 * with the admin signed in and shop 1's open notes already fetched. Each test creates or uploads
 * notes through the service and checks the error codes and lists it returns. The first test covers
 * the barcode rules when casings are added. The second covers completion: a note with no casings
 * cannot be completed, while a completed note moves from the open list to the previous documents.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.MoveCasings;

/// <summary>The move-casing service's rules for which casings and new barcodes a note takes, and when it completes.</summary>
[Collection("AppData")]
public class MoveCasingRulesTests
{
    /// <summary>
    /// Starts the app against the API, signs in as admin and fetches shop 1's open-note summary
    /// once before handing back the service, so every test begins from the same signed-in state.
    /// </summary>
    private static async Task<IMoveCasingDeliveryNoteService> SignedInAsync(ApiAndApp app)
    {
        var services = app.Start();
        await services.GetRequiredService<IUserSessionService>().LoginAsync("admin", "Admin123!");
        var moves = services.GetRequiredService<IMoveCasingDeliveryNoteService>();
        await moves.GetMoveCasingDeliveryNotesSummaryAsync(1);
        return moves;
    }

    /// <summary>
    /// Builds a lookup for one barcode that carries the note's id, type and casing group, so a rule
    /// tied to the note's group applies; the shop is always 1.
    /// </summary>
    private static DeliveryNoteCasingQuery Scan(DeliveryNoteSummary note, string barcode)
        => new() { DeliveryNoteId = note.Id, DeliveryNoteType = note.DeliveryNoteType, RetreadShopId = 1, CasingGroup = note.CasingGroup, Barcode = barcode };

    [Fact]
    public async Task ACasingOnAnotherOpenNoteIsRefusedAndANewBarcodeCountsAsInUseOnlyWhenAnotherCasingHoldsIt()
    {
        using var app = new ApiAndApp();
        var moves = await SignedInAsync(app);
        var note = new DeliveryNoteSummary { Id = 1, RetreadShopId = 1, DeliveryNoteType = DeliveryNoteType.StockToFleet, CasingGroup = CasingGroup.StockToFleet, AccountId = 501, AccountLocationId = 1001 };
        Assert.True((await moves.UploadMoveCasingNoteAsync(note)).IsSuccess);

        // 910000003 is refused because it is still active on another open note, and 910000007 is
        // refused as not valid for a stock-to-fleet move.
        Assert.Equal(ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote, (await moves.LookupBarcodeAsync(Scan(note, "910000003"))).ErrorCode);
        Assert.Equal(ErrorCodes.StockToFleetCasingInvalid, (await moves.LookupBarcodeAsync(Scan(note, "910000007"))).ErrorCode);

        var casing = (await moves.LookupBarcodeAsync(Scan(note, "910000001"))).Casing;
        // A new barcode that another casing already carries, 400000003, makes the upload fail; an
        // unused one, 410000001, is accepted.
        casing.NewBarcode = "400000003";
        Assert.False((await moves.UploadMoveCasingCasingAsync(note, casing)).IsSuccess);
        casing.NewBarcode = "410000001";
        Assert.True((await moves.UploadMoveCasingCasingAsync(note, casing)).IsSuccess);
        // The note's own casing list now reports no duplicates, while note 9001's list still
        // reports 400000003 as its duplicate.
        Assert.Empty(await moves.CheckForDuplicateBarcodesAsync(await moves.GetMoveCasingCasingsSummaryAsync(note.Id)));
        Assert.Equal("400000003", (await moves.CheckForDuplicateBarcodesAsync(await moves.GetMoveCasingCasingsSummaryAsync(9001))).Single().Barcode);
    }

    [Fact]
    public async Task ANoteWithoutCasingsDoesNotCompleteAndACompletedOneLeavesTheOpenNotes()
    {
        using var app = new ApiAndApp();
        var moves = await SignedInAsync(app);
        var note = new DeliveryNoteSummary { Id = 2, RetreadShopId = 1, DeliveryNoteType = DeliveryNoteType.RetreaderTransferExport, CasingGroup = CasingGroup.RetreadersExportCasing, DestinationDealerDOTId = 1 };
        await moves.UploadMoveCasingNoteAsync(note);

        // Note 2 holds no casings, so completing it fails with the unknown-error code and it stays
        // among the open notes beside the seeded 9001.
        Assert.Equal(ErrorCodes.MoveCasingCompleteUnknownError, (await moves.CompleteMoveCasingNoteAsync(2, null)).ErrorCode);
        Assert.Equal([2L, 9001L], (await moves.GetMoveCasingDeliveryNotesSummaryAsync(1)).Data.Select(x => x.Id).Order());

        // Once completed, 9001 leaves the open list, can no longer be fetched by id, and appears
        // among the previous documents dated from yesterday onward.
        Assert.True((await moves.CompleteMoveCasingNoteAsync(9001, null)).IsSuccess);
        Assert.Equal([2L], (await moves.GetMoveCasingDeliveryNotesSummaryAsync(1)).Data.Select(x => x.Id));
        Assert.Null(await moves.GetMoveCasingDeliveryNoteByIdAsync(9001));
        Assert.Equal(9001, (await moves.GetPreviousDocumentsByDateAsync(DateTime.Today.AddDays(-1), 1)).Single().Id);
    }
}
