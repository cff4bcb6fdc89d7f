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
//   PUT    api/usersettings                     UserSetting -> the stored UserSetting of the token's user
//   POST   api/userfavorites/locations/{id}     -> the user's favourite account location (UserAccountLocationMapping)
//   DELETE api/userfavorites/locations/{id}     -> the same, marked Deleted
//   POST   api/receiving/lookup                 ReceivingCasingQuery -> ReceivingCasingQueryResult (the casing
//                                                and its document) or ErrorCode NotFound, CasingAlreadyReceived,
//                                                CasingWrongRetreadShop / CasingInTransferToAnotherDestination
//   POST   api/receiving/lookup/batch           ReceivingCasingBatchQuery -> ReceivingCasingBatchResult
//   GET    api/receiving/documents/{id}?type=   -> ReceivingDocumentSummary (seed key "Receiving")
//   POST   api/receiving/upload                 UploadReceivingSessionQuery -> UploadReceivingSessionResult;
//                                                receives the casings and records the receipt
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
            ReceivingRoutes.Map(app);
            CollectionRoutes.Map(app);
            NewTireRoutes.Map(app);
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
