// Part of the stand-in for the company's REST API: the service checkpoint. The casings a shop
// services, their services and the scrapping (NRT) rules come from the "ServiceCheckpoint" part of
// seed.json and are kept in memory; the calls look casings up, change them and complete their
// checkpoint.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;

namespace RetreadApi;

public sealed class ServiceCheckpointStore
{
    private readonly Lock _lock = new();
    private readonly ApiStore _store;

    public ServiceCheckpointStore(ApiStore store, string seedPath)
    {
        _store = store;
        var seed = JsonNode.Parse(File.ReadAllText(seedPath))["ServiceCheckpoint"]
            .Deserialize<Seed>(new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        (Casings, CasingServices, ScrappingRules) = (seed.Casings, seed.CasingServices, seed.ScrappingRules);
    }

    public List<Casing> Casings { get; }
    public List<CasingService> CasingServices { get; }
    public List<ScrappingRule> ScrappingRules { get; }

    /// <summary>The shop's casings whose barcode is the one given, leading zeros aside; several are
    /// answered as duplicates, with the services of each.</summary>
    public APIResponse Lookup(ServiceCheckpointCasingQuery query)
    {
        lock (_lock)
        {
            var found = Casings.Where(x => (x.CurrentBillingShopId ?? x.RetreadShopId) == query.RetreadShopId
                && x.Barcode?.TrimStart('0') == query.Barcode?.Trim().TrimStart('0')).ToList();
            var result = new ServiceCheckpointCasingResult
            {
                Casing = found.Count == 1 ? found[0] : null,
                DuplicateCasings = found.Count > 1 ? found : [],
                CasingServices = CasingServices.Where(x => found.Any(c => c.Id == x.CasingId)).ToList(),
            };
            return found.Count switch
            {
                0 => new APIResponse<ServiceCheckpointCasingResult> { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "BarcodeNotFoundMessage" },
                1 => new APIResponse<ServiceCheckpointCasingResult> { Data = result },
                _ => new APIResponse<ServiceCheckpointCasingResult> { ErrorCode = ErrorCodes.DuplicateCasingsFoundForServiceCheckpoint, Data = result },
            };
        }
    }

    /// <summary>The casing's details as given (its id, shop and checkpoint state kept); the item
    /// code must be one the server holds.</summary>
    public APIResponse Update(Casing casing)
    {
        if (!_store.Sets["itemcodes"].Any(x => x["Id"].GetValue<long>() == casing.ItemCodeId))
        {
            return new APIResponse<ServiceCheckpointCasingResult> { ErrorCode = ErrorCodes.ServiceCheckpointInvalidItemCode, ErrorMessage = "InvalidItemCode" };
        }

        lock (_lock)
        {
            var index = Casings.FindIndex(x => x.Id == casing.Id);
            if (index < 0)
            {
                return new APIResponse<ServiceCheckpointCasingResult> { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "BarcodeNotFoundMessage" };
            }

            var stored = Casings[index];
            (casing.RetreadShopId, casing.StatusId, casing.ServiceAt, casing.ServiceBy) = (stored.RetreadShopId, stored.StatusId, stored.ServiceAt, stored.ServiceBy);
            casing.UpdatedAt = DateTime.UtcNow;
            Casings[index] = casing;
            return new APIResponse<ServiceCheckpointCasingResult>
            {
                Data = new() { Casing = casing, CasingServices = CasingServices.Where(x => x.CasingId == casing.Id).ToList() },
            };
        }
    }

    /// <summary>The scrapping rule of an account location, else of its account.</summary>
    public APIResponse NrtRule(long accountLocationId)
    {
        var location = _store.Sets["accountlocations"].FirstOrDefault(x => x["Id"].GetValue<long>() == accountLocationId);
        var ruleId = location?["ScrappingRuleId"]?.GetValue<long>()
            ?? _store.Sets["accounts"].FirstOrDefault(x => x["Id"].GetValue<long>() == location?["AccountId"]?.GetValue<long>())?["ScrappingRuleId"]?.GetValue<long>();
        var rule = ScrappingRules.FirstOrDefault(x => x.Id == ruleId);
        return rule == null
            ? new APIResponse<ScrappingRule> { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "ScrapRuleRequired" }
            : new APIResponse<ScrappingRule> { Data = rule };
    }

    /// <summary>Pass stores the services, Fail rejects the casing under its location's rule, Send to
    /// plant designates it for production; each once (ServiceCheckpointPreviouslyCompleted), until
    /// Reset puts the casing back to service started without services.</summary>
    public APIResponse Complete(CompleteServiceCheckpointQuery query, SeedUser user)
    {
        lock (_lock)
        {
            var casing = Casings.FirstOrDefault(x => x.Id == query.Casing?.Id);
            if (casing == null)
            {
                return new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "BarcodeNotFoundMessage" };
            }

            if (query.ServiceCheckpointType != ServiceCheckpointType.ResetCasing && casing.StatusId != CasingStatusIds.ServiceStarted)
            {
                return new APIResponse { ErrorCode = ErrorCodes.ServiceCheckpointPreviouslyCompleted, ErrorMessage = "ThisCasingHasBeenPreviouslyCompleted" };
            }

            var rule = (NrtRule(casing.AccountLocationId ?? 0) as APIResponse<ScrappingRule>).Data;
            if (query.ServiceCheckpointType == ServiceCheckpointType.Fail && (query.Casing.RejectCauseId == null || rule == null))
            {
                return new APIResponse { ErrorCode = ErrorCodes.ServiceCheckpointFailCasingFailed, ErrorMessage = "RejectCauserequired" };
            }

            CasingServices.RemoveAll(x => x.CasingId == casing.Id);
            (casing.ServiceAt, casing.ServiceBy, casing.UpdatedAt) = (DateTime.UtcNow, user.User.Id, DateTime.UtcNow);
            switch (query.ServiceCheckpointType)
            {
                case ServiceCheckpointType.Pass:
                    CasingServices.AddRange(query.CasingServices.Select(x => new CasingService
                    {
                        CasingId = casing.Id,
                        ServiceId = x.ServiceId,
                        ServiceQuantity = x.ServiceQuantity,
                        ServiceShopId = x.ServiceShopId,
                        ServiceBy = user.User.Id,
                    }));
                    casing.StatusId = CasingStatusIds.ServiceCompleted;
                    break;
                case ServiceCheckpointType.Fail:
                    (casing.IsRejected, casing.RejectCauseId, casing.RejectComments, casing.RejectedAt, casing.RejectorUserId, casing.ScrapRuleId)
                        = (true, query.Casing.RejectCauseId, query.Casing.RejectComments, DateTime.UtcNow, user.User.Id, (int)rule.Id);
                    casing.StatusId = (ScrappingRuleIds)rule.Id switch
                    {
                        ScrappingRuleIds.ScrapAtRetreader => CasingStatusIds.Scrapped,
                        ScrappingRuleIds.ReturnToCustomer => CasingStatusIds.ReturnToCustomer,
                        _ => CasingStatusIds.PendingReview,
                    };
                    break;
                case ServiceCheckpointType.SendToPlant:
                    casing.StatusId = CasingStatusIds.DesignatedForProduction;
                    break;
                default:
                    (casing.IsRejected, casing.RejectCauseId, casing.ScrapRuleId, casing.ServiceAt, casing.ServiceBy) = (false, null, null, null, null);
                    casing.StatusId = CasingStatusIds.ServiceStarted;
                    break;
            }

            return new APIResponse();
        }
    }

    /// <summary>Maps the routes (listed at the top of Program.cs).</summary>
    public static void Map(WebApplication app, ApiStore store)
    {
        var checkpoint = new ServiceCheckpointStore(store, Path.Combine(AppContext.BaseDirectory, app.Configuration.GetValue("Seed", "seed.json")));
        app.MapPost("api/servicecheckpoint/lookup", (ServiceCheckpointCasingQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => checkpoint.Lookup(x)));
        app.MapPut("api/servicecheckpoint/casing", (Casing x, HttpContext http) => RetreadApiServer.WithUser(http, _ => checkpoint.Update(x)));
        app.MapGet("api/servicecheckpoint/nrtrule/{id}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => checkpoint.NrtRule(id)));
        app.MapPost("api/servicecheckpoint/complete", (CompleteServiceCheckpointQuery x, HttpContext http) => RetreadApiServer.WithUser(http, user => checkpoint.Complete(x, user)));
    }

    private sealed record Seed(List<Casing> Casings, List<CasingService> CasingServices, List<ScrappingRule> ScrappingRules);
}
