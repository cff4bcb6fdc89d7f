/*
 * Declares per-user settings as get and set pairs keyed by user id. Auto print and default printer
 * are also keyed by shop id. The theme is the exception: it is read and written synchronously with
 * no user id.
 */
using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.Services;

public interface IUserSettingsService
{
    Task<bool> GetAutoIncrementBarcodeSettingAsync(long userId);
    Task SetAutoIncrementBarcodeSettingAsync(long userId, bool value);
    Task<bool> GetCameraBarcodeScannerSettingAsync(long userId);
    Task SetCameraBarcodeScannerSettingAsync(long userId, bool value);
    Task<bool> GetRFIDSettingAsync(long userId);
    Task SetRFIDSettingAsync(long userId, bool value);
    Task<CopyMethodType> GetCopyMethodSettingAsync(long userId);
    Task SetCopyMethodSettingAsync(long userId, CopyMethodType value);
    Task<bool> GetDeliveryByClickSettingAsync(long userId);
    Task SetDeliveryByClickSettingAsync(long userId, bool value);
    Task<string> GetDefaultSiteSettingAsync(long userId);
    Task SetDefaultSiteSettingAsync(long userId, string value);
    Task<string> GetDefaultStoreSettingAsync(long userId);
    Task SetDefaultStoreSettingAsync(long userId, string value);
    /// <summary>
    /// The theme takes no user id and is not asynchronous.
    /// </summary>
    Theme GetThemeSetting();
    void SetThemeSetting(Theme value);
    Task<string> GetLanguageSettingAsync(long userId);
    /// <summary>
    /// Unlike the other setters, this one returns a bool.
    /// </summary>
    Task<bool> SetLanguageSettingAsync(long userId, string value);
    /// <summary>
    /// This setting is stored per user and per shop.
    /// </summary>
    Task<bool> GetAutoPrintSettingAsync(long userId, long shopId);
    Task SetAutoPrintSettingAsync(long userId, long shopId, bool value);
    /// <summary>
    /// The printer id is a long, which matches the printerId that
    /// IServiceCheckpointService.PrintLabelAsync takes.
    /// </summary>
    Task<long> GetDefaultPrinterSettingAsync(long userId, long shopId);
    Task SetDefaultPrinterSettingAsync(long userId, long shopId, long printerId);
}
