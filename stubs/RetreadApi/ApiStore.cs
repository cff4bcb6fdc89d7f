// Part of the stand-in for the company's REST API: its data, read from seed.json into memory and
// changed there by the calls. Master-data rows are kept as JSON objects, so a set answers with the
// columns the seed gives it.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;

namespace RetreadApi;

/// <summary>A seed user: the user, its password, its context and its permissions.</summary>
public sealed class SeedUser
{
    public User User { get; set; }
    public string Password { get; set; }
    public bool PasswordExpired { get; set; }
    public RetreadContext Context { get; set; }

    /// <summary>Feature name to its operations; "Collection.WorkOrder": ["View"] allows the key
    /// BASysMobile.Collection.WorkOrder.View, and an empty operation the feature's own key.</summary>
    public Dictionary<string, List<string>> Permissions { get; set; } = [];
}

public sealed class ApiStore
{
    /// <summary>The message keys the app shows for a refused sign-in.</summary>
    public const string InvalidCredentials = "InvalidCredentialsUserLoginPage";
    public const string PasswordExpired = "PasswordExpired";
    public const string AccessDenied = "AccessDenied";

    private static readonly JsonSerializerOptions Json = new() { PropertyNameCaseInsensitive = true };
    private readonly HashSet<string> _revoked = [];
    private readonly Lock _lock = new();

    /// <summary>
    /// Signs the tokens. It comes from the seed, so that, like a signed token of the real API, a
    /// token outlives a restart of the server; tokens ended by a sign-out are kept while it runs.
    /// </summary>
    private readonly byte[] _tokenKey;

    public ApiStore(string seedPath, int maxPageSize)
    {
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), Json);
        _tokenKey = SHA256.HashData(File.ReadAllBytes(seedPath));
        Users = seed.Users;
        Languages = seed.Languages;
        Translations = seed.Translations;
        Version = seed.Version;
        Sets = new Dictionary<string, List<JsonObject>>(seed.Sets, StringComparer.OrdinalIgnoreCase)
        {
            ["collectors"] = Users.Select(x => JsonSerializer.SerializeToNode(x.User).AsObject()).ToList(),
        };
        foreach (var row in Sets.Values.SelectMany(x => x))
        {
            row["UpdatedAt"] ??= seed.UpdatedAt;
        }

        MaxPageSize = maxPageSize;
    }

    public List<SeedUser> Users { get; }
    public List<Language> Languages { get; }
    public List<Translation> Translations { get; }
    public VersionInfo Version { get; }
    public Dictionary<string, List<JsonObject>> Sets { get; }
    public int MaxPageSize { get; }

    public static APIResponse<T> Refused<T>(string messageKey, T data = default)
        => new() { ErrorCode = ErrorCodes.AccessDenied, ErrorMessage = messageKey, Data = data };

    public static APIResponse Refused(string messageKey) => Refused<object>(messageKey);

    public APIResponse<string> Login(string username, string password)
    {
        var user = Users.FirstOrDefault(x => string.Equals(x.User.Username, username, StringComparison.OrdinalIgnoreCase));
        if (user == null || user.Password != password)
        {
            return Refused<string>(InvalidCredentials);
        }

        var token = Sign($"{user.User.Id}.{(user.PasswordExpired ? 1 : 0)}.{Convert.ToHexString(RandomNumberGenerator.GetBytes(16))}");
        return user.PasswordExpired ? Refused(PasswordExpired, token) : new APIResponse<string> { Data = token };
    }

    /// <summary>The user of a sign-in token; null for an unknown one or one that only changes a password.</summary>
    public SeedUser UserOf(string token)
    {
        lock (_lock)
        {
            return Holder(token) is { ForPasswordOnly: false } x ? x.User : null;
        }
    }

    public APIResponse ResetPassword(string token, string password)
    {
        lock (_lock)
        {
            if (Holder(token) is not { ForPasswordOnly: true } x)
            {
                return Refused(AccessDenied);
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                return new APIResponse { ErrorCode = ErrorCodes.ValidationFailure };
            }

            x.User.Password = password;
            x.User.PasswordExpired = false;
            _revoked.Add(token);
            return new APIResponse();
        }
    }

    /// <summary>A token is "user id.1 if it only changes a password.random.signature".</summary>
    private string Sign(string payload) => $"{payload}.{Convert.ToHexString(HMACSHA256.HashData(_tokenKey, System.Text.Encoding.UTF8.GetBytes(payload)))}";

    /// <summary>The user a token was signed for, unless it was ended.</summary>
    private (SeedUser User, bool ForPasswordOnly)? Holder(string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 4 || _revoked.Contains(token) || Sign(string.Join('.', parts[..3])) != token)
        {
            return null;
        }

        var user = Users.FirstOrDefault(x => x.User.Id.ToString(CultureInfo.InvariantCulture) == parts[0]);
        return user == null ? null : (user, parts[1] == "1");
    }

    public APIResponse Logout(string token)
    {
        lock (_lock)
        {
            _revoked.Add(token);
        }

        return new APIResponse();
    }

    public APIResponse Context(SeedUser user)
    {
        var context = JsonSerializer.Deserialize<RetreadContext>(JsonSerializer.Serialize(user.Context));
        context.User = user.User;
        return new APIResponse<RetreadContext> { Data = context };
    }

    public APIResponse Permissions(SeedUser user)
        => new APIResponse<List<UserFeaturePermission>>
        {
            Data = user.Permissions.Select(x => new UserFeaturePermission
            {
                UniqueName = x.Key,
                DisplayName = x.Key,
                IsAllowed = true,
                Operations = x.Value.Select(o => new UserOperationPermission
                {
                    Name = o,
                    Key = string.Join(".", new[] { MobilePermission.Application, x.Key, o }.Where(s => s != string.Empty)),
                    IsAuthorized = true,
                    IsActive = true,
                }).ToList(),
            }).ToList(),
        };

    public List<Translation> GetTranslations(TranslationRequestQuery query)
    {
        lock (_lock)
        {
            return Translations
                .Where(x => string.Equals(x.LocaleId, query.LocaleId, StringComparison.OrdinalIgnoreCase))
                .Where(x => query.ResourceSets.Count == 0 || query.ResourceSets.Contains(x.ResourceSet))
                .ToList();
        }
    }

    public APIResponse AddBaseline(List<Translation> translations)
    {
        lock (_lock)
        {
            Translations.AddRange(translations.Where(x => !Translations.Any(t =>
                t.Id == x.Id || (t.LocaleId == x.LocaleId && t.ResourceSet == x.ResourceSet && t.ResourceId == x.ResourceId))));
        }

        return new APIResponse();
    }

    /// <summary>One page of a set's rows updated after the request's UpdatedAfter, oldest first.
    /// PageOffset counts pages of PageSize rows, which is at most MaxPageSize.</summary>
    public APIResponse Page(string set, PagedAPIRequest request, SeedUser user)
    {
        if (!Sets.TryGetValue(set, out var rows))
        {
            return new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = set };
        }

        lock (_lock)
        {
            var changed = rows
                .Where(x => request.UpdatedAfter == null || UpdatedAt(x) > request.UpdatedAfter)
                .Where(x => x["UserId"] == null || x["UserId"].GetValue<long>() == user.User.Id)
                .OrderBy(UpdatedAt).ThenBy(x => x["Id"].GetValue<long>())
                .ToList();
            var size = request.PageSize > 0 ? Math.Min(request.PageSize, MaxPageSize) : MaxPageSize;
            var offset = Math.Max(request.PageOffset, 0);
            return new PagedAPIResponse<JsonNode>
            {
                Data = changed.Skip(offset * size).Take(size).Select(x => x.DeepClone()).ToList(),
                PageOffset = offset,
                PageSize = size,
                TotalRecords = request.GetTotalRecordCount ? changed.Count : null,
            };
        }
    }

    /// <summary>Changes a row of a set and marks it updated now, so the next delta sync sends it.</summary>
    public JsonObject Update(string set, long id, Action<JsonObject> change)
    {
        lock (_lock)
        {
            var row = Sets[set].Single(x => x["Id"].GetValue<long>() == id);
            change(row);
            row["UpdatedAt"] = DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture);
            return row;
        }
    }

    public APIResponse SaveUserSetting(SeedUser user, UserSetting setting)
    {
        var row = Find("usersettings", user, x => x["SettingName"]?.GetValue<string>() == setting.SettingName, () => new JsonObject
        {
            ["UserId"] = user.User.Id,
            ["SettingName"] = setting.SettingName,
        }, setting.Id);
        row = Update("usersettings", row["Id"].GetValue<long>(), x => x["SettingValue"] = setting.SettingValue);

        // The language setting is the user's language, which the user's context carries.
        if (setting.SettingName == "Language")
            user.User.LanguageCode = setting.SettingValue;

        return new APIResponse<JsonNode> { Data = row.DeepClone() };
    }

    public APIResponse SetFavoriteLocation(SeedUser user, long accountLocationId, bool isFavorite)
    {
        var row = Find("userfavoritelocations", user, x => x["AccountLocationId"].GetValue<long>() == accountLocationId, () => new JsonObject
        {
            ["UserId"] = user.User.Id,
            ["AccountLocationId"] = accountLocationId,
        });
        row = Update("userfavoritelocations", row["Id"].GetValue<long>(), x =>
        {
            x["IsActive"] = isFavorite;
            x["Deleted"] = !isFavorite;
        });
        return new APIResponse<JsonNode> { Data = row.DeepClone() };
    }

    /// <summary>The user's row of a set that matches, or a new one: under the id it came with when no row
    /// holds that id (a device keeps the ids of a server that has since restarted), else the next id.</summary>
    private JsonObject Find(string set, SeedUser user, Func<JsonObject, bool> match, Func<JsonObject> create, long id = 0)
    {
        lock (_lock)
        {
            var rows = Sets[set];
            var row = rows.FirstOrDefault(x => x["UserId"].GetValue<long>() == user.User.Id && match(x));
            if (row == null)
            {
                row = create();
                row["Id"] = id > 0 && rows.All(x => x["Id"].GetValue<long>() != id) ? id : rows.Select(x => x["Id"].GetValue<long>()).DefaultIfEmpty().Max() + 1;
                rows.Add(row);
            }

            return row;
        }
    }

    private static DateTimeOffset UpdatedAt(JsonObject row)
        => DateTimeOffset.Parse(row["UpdatedAt"].GetValue<string>(), CultureInfo.InvariantCulture);

    private sealed class Seed
    {
        /// <summary>The update time of the rows that give none.</summary>
        public string UpdatedAt { get; set; }
        public List<SeedUser> Users { get; set; }
        public List<Language> Languages { get; set; }
        public List<Translation> Translations { get; set; }
        public VersionInfo Version { get; set; }
        public Dictionary<string, List<JsonObject>> Sets { get; set; }
    }
}
