/*
 * Declares asynchronous reads and writes of per-user settings keyed by user id and setting name.
 * Both update methods report their outcome as a bool.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IUserSettingRepository
{
    Task<List<UserSetting>> GetUserSettingsByUserIdAsync(long userId);
    Task<UserSetting> GetUserSettingAsync(long userId, string settingName);
    Task<bool> UpdateUserSettingAsync(long userId, string settingName, string settingValue);
    Task<bool> UpdateUserLanguageAsync(long userId, string languageCode);
}
