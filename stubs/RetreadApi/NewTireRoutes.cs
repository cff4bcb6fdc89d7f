// Part of the stand-in for the company's REST API: the new-tire product requests. The tire
// categories are the seed set "tirecategories"; each request the server takes is kept as a row of
// the set "newtireproductrequests".
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;

namespace RetreadApi;

/// <summary>Maps the new-tire routes (listed at the top of Program.cs).</summary>
public static class NewTireRoutes
{
    private const string Requests = "newtireproductrequests";

    public static void Map(WebApplication app)
    {
        var store = app.Services.GetRequiredService<ApiStore>();
        store.Sets.TryAdd(Requests, []);
        app.MapGet("api/newtireproducts/categories", (HttpContext http) => RetreadApiServer.WithUser(http, _ => new APIResponse<List<TireCategory>>
        {
            Data = store.Sets["tirecategories"].Select(x => x.Deserialize<TireCategory>()).ToList(),
        }));
        app.MapPost("api/newtireproducts/requests", (NewTireProductRequest x, HttpContext http) => RetreadApiServer.WithUser(http, user => Request(store, x, user)));
    }

    /// <summary>
    /// Keeps the request, unless the catalogue holds that size, brand and series already or the
    /// same product was asked for before (names compared without case).
    /// </summary>
    private static APIResponse Request(ApiStore store, NewTireProductRequest request, SeedUser user)
    {
        static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
        bool Names(JsonObject x, string size, string brand, string pattern)
            => Same(x[size]?.GetValue<string>(), request.SizeName) && Same(x[brand]?.GetValue<string>(), request.BrandName) && Same(x[pattern]?.GetValue<string>(), request.PatternName);

        var requests = store.Sets[Requests];
        lock (requests)
        {
            if (store.Sets["tiresizebrandpatterns"].Any(x => Names(x, "SizeName", "BrandName", "PatternName")))
                return new APIResponse { ErrorCode = ErrorCodes.NewTireProductExist, ErrorMessage = "NewTireProductRequestAlreadyExistsInTheSystem" };
            if (requests.Any(x => Names(x, nameof(request.SizeName), nameof(request.BrandName), nameof(request.PatternName))))
                return new APIResponse { ErrorCode = ErrorCodes.NewTireProductRequestAlreadyRaised, ErrorMessage = "DuplicateNewTireProductRequest" };

            request.Id = requests.Count + 1;
            request.UpdatedAt = DateTime.UtcNow;
            var row = JsonSerializer.SerializeToNode(request)!.AsObject();
            row["UserId"] = user.User.Id;
            requests.Add(row);
            return new APIResponse();
        }
    }
}
