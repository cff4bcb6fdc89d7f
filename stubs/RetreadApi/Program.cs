// Stand-in for the company's REST API (retread-api), which is not here: an ASP.NET Core
// minimal-API server on 127.0.0.1 that keeps its data in memory, seeded at start from seed.json,
// and answers each call from what it holds. Sign-in is a plain stand-in: the seed's users and
// passwords, a random token per login (signed, so that it outlives a restart of the server), checked
// on every later call ("Authorization: Bearer").
//
// Settings (appsettings.json, or the command line: --Port 5080 --Seed seed.json --MaxPageSize 5000):
// Port (0 takes a free one), Seed, MaxPageSize (the most rows one page answers).
//
// Routes. Answers are APIResponse / APIResponse<T> JSON of the API models; a refused token gets 401.
//   POST   api/auth/login                       {Username, Password} -> the token; a wrong password
//                                                ErrorMessage InvalidCredentialsUserLoginPage; an expired
//                                                one PasswordExpired, with a token for api/auth/password only
//   POST   api/auth/password                    {Password} with the expired login's token -> new password
//   POST   api/auth/logout                      drops the token
//   GET    api/user/context                     -> RetreadContext of the token's user
//   GET    api/user/permissions                 -> List<UserFeaturePermission>
//   GET    api/version                          -> VersionInfo                     (no token needed)
//   GET    api/languages                        -> List<Language>                  (no token needed)
//   POST   api/translations                     TranslationRequestQuery -> List<Translation> of that
//                                                locale (all sets when ResourceSets is empty)   (no token needed)
//   POST   api/translations/baseline            List<Translation> -> adds those not held (same locale, set, id)
//   POST   api/setup/sync/{set}                 PagedAPIRequest -> PagedAPIResponse of the set's rows
//                                                updated after UpdatedAfter, oldest first; rows holding
//                                                a UserId only for that user. Sets: the "sets" of
//                                                seed.json, and "collectors" (the seed's users)
//   PUT    api/usersettings                     UserSetting -> the stored UserSetting of the token's user; one it
//                                                does not hold keeps its id unless another holds that id (a
//                                                device keeps the ids over a restart), new ids follow every id held
//   POST   api/userfavorites/locations/{id}     -> the user's favourite account location (UserAccountLocationMapping)
//   DELETE api/userfavorites/locations/{id}     -> the same, marked Deleted
//   Inventory audits (InventoryAuditRoutes.cs); an audit that is closed, deleted or unknown answers NotFound:
//   GET    api/inventorysnapshots?retreadShopId= -> List<InventorySnapshot> open or under review at the shop
//   GET    api/inventorysnapshots/{id}          -> InventorySnapshot
//   POST   api/inventorysnapshots               CreateInventorySnapshotRequest -> the new InventorySnapshot;
//                                                InventoryAuditConflictsExist while one of its type is open
//   DELETE api/inventorysnapshots/{id}?snapshotType= -> marks it Deleted
//   POST   api/inventorysnapshots/{id}/complete CompleteSnapshotQuery -> marks it Complete
//   GET    api/inventorysnapshots/{id}/pct/snapshotdetails -> List<PCTInventorySnapshotDetail> (items and stock)
//   POST   api/inventorysnapshots/{id}/pct/snapshotdetails PCTInventorySnapshotDetail -> the item, listed if it was not
//   GET    api/inventorysnapshots/{id}/pct/details -> List<PCTInventoryDetail> (the counts)
//   POST   api/inventorysnapshots/{id}/pct/details List<PCTInventoryDetail> -> the stored counts, new ones with ids
//   GET    api/inventorysnapshots/{id}/pct/summary -> List<PCTInventorySummary>: counts against stock
//   Casing and finished-goods audits (TireAuditRoutes.cs; {kind} is casings or finishedgoods):
//   GET    api/inventorysnapshots/{id}/{kind}   -> List<TireInventorySnapshotDetail>, scanned or not
//   POST   api/inventorysnapshots/{id}/{kind}/scan?retreadShopId=&barcode= (or &casingId=)
//                                                -> TireInventorySnapshotDetailQueryResult; a barcode two tires
//                                                carry: InventoryAuditDuplicateCasingBarcode with the tires
//   DELETE api/inventorysnapshots/{id}/{kind}/{detailId} -> takes the scan back
//   GET    api/inventorysnapshots/{id}/tire/summary -> List<TireInventorySummary>: scanned against listed
//   POST   api/inventorysnapshots/{id}/tire/summarydetails TireInventorySummaryDetailRequestQuery
//                                                -> List<TireInventorySummaryDetail> of one summary row
//   GET    api/inventorysnapshots/{id}/finishedgoods/importfiles?retreadShopId= -> List<FinishedGoodsImportFile>
//   POST   api/inventorysnapshots/{id}/finishedgoods/importfiles FinishedGoodsImportFileAssignmentRequest
//                                                -> scans the files' barcodes into the audit
//   POST   api/receiving/lookup                 ReceivingCasingQuery -> ReceivingCasingQueryResult (the casing
//                                                and its document) or ErrorCode NotFound, CasingAlreadyReceived,
//                                                CasingWrongRetreadShop / CasingInTransferToAnotherDestination
//   POST   api/receiving/lookup/batch           ReceivingCasingBatchQuery -> ReceivingCasingBatchResult
//   GET    api/receiving/documents/{id}?type=   -> ReceivingDocumentSummary (seed key "Receiving")
//   POST   api/receiving/upload                 UploadReceivingSessionQuery -> UploadReceivingSessionResult;
//                                                receives the casings and records the receipt
//   POST   api/servicecheckpoint/lookup         ServiceCheckpointCasingQuery -> ServiceCheckpointCasingResult: the
//                                                shop's casing of that barcode (leading zeros aside) and its
//                                                services; NotFound, or DuplicateCasingsFoundForServiceCheckpoint
//                                                with each casing in DuplicateCasings
//   PUT    api/servicecheckpoint/casing         Casing -> the casing changed (ServiceCheckpointCasingResult); an
//                                                unknown item code ServiceCheckpointInvalidItemCode
//   GET    api/servicecheckpoint/nrtrule/{id}   -> the ScrappingRule of account location {id} (else its account's)
//   POST   api/servicecheckpoint/complete       CompleteServiceCheckpointQuery -> Pass (stores the services), Fail
//                                                (rejects under the location's rule), SendToPlant, ResetCasing;
//                                                a completed casing ServiceCheckpointPreviouslyCompleted until reset
// Collection (CollectionRoutes.cs; work orders from the seed's "WorkOrders", profiles from its "AccountProfiles"):
//   GET    api/workorders/requests/{shopId}     -> List<WorkOrder>: the shop's collection requests with their casings
//   GET    api/workorders/number/{billingShopId} -> int: the next work order number
//   GET    api/workorders/{id}                  -> WorkOrder
//   POST   api/workorders/upload                UploadWorkOrdersQuery -> UploadWorkOrdersResult: stores the orders
//                                                (numbered, open) with casings, sign-offs, photos, claims, e-mails;
//                                                unscanned casings as UnscannedCasingOption says; no account: Failed
//   GET    api/workorders/uploaded?date=        -> List<WorkOrderSummary> the token's user uploaded that day
//   GET    api/workorders/{id}/pdf              -> byte[]: the PDF report of the stored order
//   POST   api/casings/duplicates               CasingBarcodeDuplicateQuery -> List<CasingBarcodeDuplicate> of stored orders
//   POST   api/accounts/search                  AdvancedAccountSearchParameters -> List<AccountLocationSearchItem> (at most 100)
//   POST   api/accounts/locations               AccountLocation -> the stored location (a new name within its account)
//   GET    api/accounts/{id}/profile?accountLocationId= -> AccountProfileSummary of the location, else of the account
// New tire products (NewTireRoutes.cs; categories from the seed set "tirecategories"):
//   GET    api/newtireproducts/categories       -> List<TireCategory>
//   POST   api/newtireproducts/requests         NewTireProductRequest -> kept in the set "newtireproductrequests";
//                                                ErrorCode NewTireProductExist when the catalogue has the size,
//                                                brand and series, NewTireProductRequestAlreadyRaised when asked before
// Load truck (LoadTruckRoutes.cs; notes waiting at the shops and casings in stock from the seed's "LoadTruck"):
//   GET    api/loadtruck/notes                  -> List<DeliveryNote>: the waiting notes of the user's shops, with casings
//   GET    api/loadtruck/notes/{id}/casings     -> List<DeliveryNoteCasing> of the note
//   GET    api/loadtruck/notes/barcode/{barcode} -> DeliveryNote: the waiting note holding a casing of the barcode
//   POST   api/loadtruck/casings/lookup         DeliveryNoteCasingQuery -> DeliveryNoteCasingsQueryResult: the casing
//                                                for the note; refused with its error code (not found, duplicates,
//                                                on another note, wrong shop, unfit for the note's type)
//   POST   api/loadtruck/upload                 UploadDeliveryNotesQuery -> UploadDeliveryNotesResult: stores the notes
//                                                (numbered, in delivery with no casing delivered yet, or in transfer,
//                                                or delivered) with casings, e-mails
// Delivery (DeliveryRoutes.cs; the notes in delivery of the load-truck routes and the seed's "Delivery"):
//   GET    api/delivery/pending                 -> List<DeliveryNote>: the delivery notes in delivery whose driver is
//                                                the user, with casings
//   POST   api/delivery/upload                  UploadPendingDeliveriesQuery -> UploadPendingDeliveryResult: marks the
//                                                notes delivered with the casings handed over, keeps sign-offs, e-mails;
//                                                a note not in delivery, or without both signatures, fails
// Tire inquiry (TireInquiryRoutes.cs; casings from the seed's "TireInquiryCasings"):
//   GET    api/tireinquiry/casings?barcode=     -> TireInquiryCasing of the barcode; NotFound when none
//   POST   api/tireinquiry/casings/{id}/returntoinventory -> the casing, back in stock (final inspection or
//                                                repair completed); another status: CasingInvalidStatus
//   POST   api/tireinquiry/report/pdf           TireInquiryReportQuery -> byte[]: the report of the casings
//   POST   api/tireinquiry/report/email         TireInquiryReportQuery -> sends the report (ReportFormat PDF
//                                                or CSV) to EmailRecipients; kept in TireInquiryStore.SentReports
// Pending NRT reviews (PendingNRTRoutes.cs; casings and open reviews from the seed's "PendingNRT"):
//   GET    api/pendingnrt/casings?barcode=      -> PendingNRTCasingDetails of the barcode; NotFound when none
//   GET    api/pendingnrt/headers?retreadShopId= -> List<PendingNRTHeader>: the shop's open reviews with details
//   GET    api/pendingnrt/headers/{id}          -> PendingNRTHeader (completed ones too)
//   POST   api/pendingnrt/headers               PendingNRTHeaderCreateRequest -> the new PendingNRTHeader;
//                                                PendingNRTReviewExistsForAccount / ForLocation when one is open
//   POST   api/pendingnrt/details               PendingNRTDetail -> stored in its open review (same casing replaced)
//   DELETE api/pendingnrt/headers/{id}          -> marks the review Deleted
//   DELETE api/pendingnrt/details/{id}          -> takes the casing out of its review
//   POST   api/pendingnrt/headers/{id}/complete PendingNRTCompleteReviewQuery -> records CompletedBy/CompletedDate
// Move casings (MoveCasingRoutes.cs; casings in stock and open notes from the seed's "MoveCasings"):
//   GET    api/movecasings/notes?retreadShopId=  -> List<DeliveryNote>: the shop's open notes (stock to fleet, exports)
//   GET    api/movecasings/completed?retreadShopId=&date= -> List<DeliveryNote>: the shop's notes completed that day or later
//   GET    api/movecasings/notes/{id}/casings    -> List<DeliveryNoteCasing> of the note
//   GET    api/movecasings/notes/{id}/pdf        -> byte[]: the PDF report of a completed note (old and new barcodes)
//   POST   api/movecasings/notes                 UploadDeliveryNoteCasingQuery -> UploadDeliveryNotesResult: creates (numbered)
//                                                or changes an open note (Outstanding: the note stored), with a first casing
//   POST   api/movecasings/casings               UploadDeliveryNoteCasingQuery -> the casing on the note (with its new barcode)
//   POST   api/movecasings/casings/lookup        DeliveryNoteCasingQuery -> DeliveryNoteCasingsQueryResult: a stock casing of
//                                                the note's shop; refused: not found, duplicates, invalid, not a finished good, on another note
//   POST   api/movecasings/duplicates            CasingBarcodeDuplicateQuery -> List<CasingBarcodeDuplicate>: work orders, stock, new barcodes
//   POST   api/movecasings/complete              UploadMoveCasingNoteQuery -> closes the note; its casings leave the stock
//   DELETE api/movecasings/notes/{id}            deletes an open note; .../notes/{id}/casings/{casingId} takes a casing off
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using RetreadApi;

RetreadApiServer.Start(args).WaitForShutdown();

namespace RetreadApi
{
    public static class RetreadApiServer
    {
        /// <summary>
        /// Builds and starts the server; the settings above come from <paramref name="args"/> or
        /// appsettings.json. The bound address is in the returned application's Urls, and its
        /// data in the ApiStore service.
        /// </summary>
        public static WebApplication Start(params string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls($"http://127.0.0.1:{builder.Configuration.GetValue("Port", 5080)}");
            builder.Services.ConfigureHttpJsonOptions(x => x.SerializerOptions.PropertyNamingPolicy = null);
            var seedPath = Path.Combine(AppContext.BaseDirectory, builder.Configuration.GetValue("Seed", "seed.json"));
            var store = new ApiStore(seedPath, builder.Configuration.GetValue("MaxPageSize", 5000));
            builder.Services.AddSingleton(store);
            builder.Services.AddSingleton(new CollectionStore(store, seedPath));
            builder.Services.AddSingleton(new LoadTruckStore(store, seedPath));
            builder.Services.AddSingleton(x => new DeliveryStore(x.GetRequiredService<LoadTruckStore>(), seedPath));
            builder.Services.AddSingleton(new TireInquiryStore(store, seedPath));
            builder.Services.AddSingleton(sp => new MoveCasingStore(store, sp.GetRequiredService<CollectionStore>(), seedPath));

            var app = builder.Build();
            app.MapPost("api/auth/login", (Credentials x) => store.Login(x.Username, x.Password));
            app.MapPost("api/auth/password", (Credentials x, HttpContext http) => Answer(store.ResetPassword(Token(http), x.Password)));
            app.MapPost("api/auth/logout", (HttpContext http) => store.Logout(Token(http)));
            app.MapGet("api/user/context", (HttpContext http) => WithUser(http, store.Context));
            app.MapGet("api/user/permissions", (HttpContext http) => WithUser(http, store.Permissions));
            app.MapGet("api/version", () => new APIResponse<VersionInfo> { Data = store.Version });
            app.MapGet("api/languages", () => new APIResponse<List<Language>> { Data = store.Languages });
            app.MapPost("api/translations", (TranslationRequestQuery x) => new APIResponse<List<Translation>> { Data = store.GetTranslations(x) });
            app.MapPost("api/translations/baseline", (List<Translation> x, HttpContext http) => WithUser(http, _ => store.AddBaseline(x)));
            app.MapPost("api/setup/sync/{set}", (string set, PagedAPIRequest x, HttpContext http) => WithUser(http, user => store.Page(set, x, user)));
            app.MapPut("api/usersettings", (UserSetting x, HttpContext http) => WithUser(http, user => store.SaveUserSetting(user, x)));
            app.MapPost("api/userfavorites/locations/{id}", (long id, HttpContext http) => WithUser(http, user => store.SetFavoriteLocation(user, id, true)));
            app.MapDelete("api/userfavorites/locations/{id}", (long id, HttpContext http) => WithUser(http, user => store.SetFavoriteLocation(user, id, false)));
            app.MapInventoryAuditRoutes(store);
            ReceivingRoutes.Map(app);
            CollectionRoutes.Map(app);
            NewTireRoutes.Map(app);
            LoadTruckRoutes.Map(app);
            DeliveryRoutes.Map(app);
            TireInquiryRoutes.Map(app);
            PendingNRTStore.Map(app);
            ServiceCheckpointStore.Map(app, store);
            MoveCasingRoutes.Map(app);
            app.Start();
            return app;
        }

        private static string Token(HttpContext http)
            => http.Request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty);

        internal static IResult WithUser(HttpContext http, Func<SeedUser, APIResponse> answer)
        {
            var user = http.RequestServices.GetRequiredService<ApiStore>().UserOf(Token(http));
            return user == null ? Answer(ApiStore.Refused(ApiStore.AccessDenied)) : Results.Ok(answer(user));
        }

        private static IResult Answer(APIResponse response)
            => response.IsSuccess ? Results.Ok(response) : Results.Json(response, statusCode: StatusCodes.Status401Unauthorized);
    }

    public record Credentials(string Username, string Password);
}
