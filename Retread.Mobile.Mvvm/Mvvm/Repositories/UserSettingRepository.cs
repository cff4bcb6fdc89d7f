/*
 * Saves one setting to the server through PutAsync and then reconciles the local row with the
 * answer: the server's copy replaces a row whose id it changed, and without an answer the row is
 * kept or created under a negative id. Reads come from the local database and skip rows flagged
 * Deleted.
 */
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The users' settings: synced from the API, and saved both there (PUT api/usersettings, which
/// gives a new setting its id) and locally. Without the server a setting is saved locally only,
/// under a local (negative) id, and the update reports false.
/// </summary>
internal class UserSettingRepository(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager,
    ILogger<UserSettingRepository> logger) : IUserSettingRepository
{
    /// <summary>The setting that holds the user's language code.</summary>
    public const string LanguageSetting = "Language";

    public Task<List<UserSetting>> GetUserSettingsByUserIdAsync(long userId)
        => dbFactory.ReadAsync(db => db.UserSettings.Where(x => x.UserId == userId && !x.Deleted).ToListAsync());

    public Task<UserSetting> GetUserSettingAsync(long userId, string settingName)
        => dbFactory.ReadAsync(db => db.UserSettings.FirstOrDefaultAsync(x => x.UserId == userId && x.SettingName == settingName && !x.Deleted))!;

    public async Task<bool> UpdateUserSettingAsync(long userId, string settingName, string settingValue)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // Unlike the reads, this lookup also finds rows flagged Deleted, so saving over a deleted
        // setting revives that row rather than adding a second one.
        var setting = await db.UserSettings.FirstOrDefaultAsync(x => x.UserId == userId && x.SettingName == settingName);
        // Id 0 marks a setting the device does not hold yet; a held setting is sent with its own
        // id, even a local negative one.
        var saved = await PutAsync(new UserSetting { Id = setting?.Id ?? 0, UserId = userId, SettingName = settingName, SettingValue = settingValue });
        // When the server answers with another id, for example a real id for a local -3, the local
        // row is dropped so the server's copy can take its place.
        if (setting != null && saved != null && saved.Id != setting.Id)
        {
            db.UserSettings.Remove(setting);
            setting = null;
        }

        if (setting == null)
        {
            // A new local id is one below the smallest id held and never above -1: ids {4, 9} or
            // an empty table give -1, and ids {5, -2} give min(0, -2) - 1 = -3.
            setting = saved ?? new UserSetting
            {
                Id = Math.Min(0, await db.UserSettings.MinAsync(x => (long?)x.Id) ?? 0) - 1,
                UserId = userId,
                SettingName = settingName,
            };
            db.UserSettings.Add(setting);
        }

        setting.SettingValue = settingValue;
        setting.Deleted = false;
        await db.SaveChangesAsync();
        // True only when the server took the setting; the local save happens either way.
        return saved != null;
    }

    public Task<bool> UpdateUserLanguageAsync(long userId, string languageCode) => UpdateUserSettingAsync(userId, LanguageSetting, languageCode);

    private async Task<UserSetting?> PutAsync(UserSetting setting)
    {
        try
        {
            var response = await httpClientManager.Put<APIResponse<UserSetting>, UserSetting>("api/usersettings", setting);
            // A refused request returns null just as a network failure does, so the setting is
            // saved locally only; exceptions other than HttpRequestException are not caught.
            return response.IsSuccess ? response.Data : null;
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The setting {SettingName} was saved on this device only", setting.SettingName);
            return null;
        }
    }
}
