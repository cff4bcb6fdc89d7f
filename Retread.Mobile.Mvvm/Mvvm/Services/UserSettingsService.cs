/*
 * Stores the user's settings as text through the repository, keyed by user id and setting name,
 * with auto-print and the default printer also keyed by shop, as "AutoPrint_3". Typed getters
 * parse the text and fall back to false, Copy, empty or zero when it is missing or does not parse.
 * Setters write values in the invariant culture. The theme goes to the device settings through the
 * settings service, and the language is written through the repository's own language call.
 */
using System.Globalization;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The user's settings, as user settings of the repository (values as text), keyed by user and,
/// for auto-print and the default printer, by shop ("AutoPrint_1"). A setting never saved reads
/// as false, empty or zero. The theme belongs to the device, so it is an app setting.
/// </summary>
internal class UserSettingsService(IUserSettingRepository userSettingRepository, ISettingsService settingsService) : IUserSettingsService
{
    /// <summary>
    /// Each constant's name is the stored setting name, so renaming one orphans the values saved
    /// under the old name.
    /// </summary>
    private const string AutoIncrementBarcode = nameof(AutoIncrementBarcode);
    private const string CameraBarcodeScanner = nameof(CameraBarcodeScanner);
    private const string RFID = nameof(RFID);
    private const string CopyMethod = nameof(CopyMethod);
    private const string DeliveryByClick = nameof(DeliveryByClick);
    private const string DefaultSite = nameof(DefaultSite);
    private const string DefaultStore = nameof(DefaultStore);
    private const string AutoPrint = nameof(AutoPrint);
    private const string DefaultPrinter = nameof(DefaultPrinter);

    public Task<bool> GetAutoIncrementBarcodeSettingAsync(long userId) => GetBool(userId, AutoIncrementBarcode);

    public Task SetAutoIncrementBarcodeSettingAsync(long userId, bool value) => Set(userId, AutoIncrementBarcode, value);

    public Task<bool> GetCameraBarcodeScannerSettingAsync(long userId) => GetBool(userId, CameraBarcodeScanner);

    public Task SetCameraBarcodeScannerSettingAsync(long userId, bool value) => Set(userId, CameraBarcodeScanner, value);

    public Task<bool> GetRFIDSettingAsync(long userId) => GetBool(userId, RFID);

    public Task SetRFIDSettingAsync(long userId, bool value) => Set(userId, RFID, value);

    /// <summary>
    /// Enum.TryParse takes the stored enum name; a missing or unknown value gives Copy.
    /// </summary>
    public async Task<CopyMethodType> GetCopyMethodSettingAsync(long userId)
        => Enum.TryParse<CopyMethodType>(await Get(userId, CopyMethod), out var value) ? value : CopyMethodType.Copy;

    public Task SetCopyMethodSettingAsync(long userId, CopyMethodType value) => Set(userId, CopyMethod, value);

    public Task<bool> GetDeliveryByClickSettingAsync(long userId) => GetBool(userId, DeliveryByClick);

    public Task SetDeliveryByClickSettingAsync(long userId, bool value) => Set(userId, DeliveryByClick, value);

    public Task<string> GetDefaultSiteSettingAsync(long userId) => Get(userId, DefaultSite);

    public Task SetDefaultSiteSettingAsync(long userId, string value) => Set(userId, DefaultSite, value);

    public Task<string> GetDefaultStoreSettingAsync(long userId) => Get(userId, DefaultStore);

    public Task SetDefaultStoreSettingAsync(long userId, string value) => Set(userId, DefaultStore, value);

    /// <summary>
    /// An empty or unknown stored theme gives Auto.
    /// </summary>
    public Theme GetThemeSetting() => Enum.TryParse<Theme>(settingsService.GetUserTheme(), out var value) ? value : Theme.Auto;

    public void SetThemeSetting(Theme value) => settingsService.SetUserTheme(value.ToString());

    /// <summary>
    /// The language is read as an ordinary user setting under the repository's name, but written
    /// through UpdateUserLanguageAsync.
    /// </summary>
    public Task<string> GetLanguageSettingAsync(long userId) => Get(userId, UserSettingRepository.LanguageSetting);

    /// <summary>False when the language was saved on this device only.</summary>
    public Task<bool> SetLanguageSettingAsync(long userId, string value) => userSettingRepository.UpdateUserLanguageAsync(userId, value);

    public Task<bool> GetAutoPrintSettingAsync(long userId, long shopId) => GetBool(userId, $"{AutoPrint}_{shopId}");

    public Task SetAutoPrintSettingAsync(long userId, long shopId, bool value) => Set(userId, $"{AutoPrint}_{shopId}", value);

    /// <summary>
    /// A missing or non-numeric printer setting gives 0 instead of failing.
    /// </summary>
    public async Task<long> GetDefaultPrinterSettingAsync(long userId, long shopId)
        => long.TryParse(await Get(userId, $"{DefaultPrinter}_{shopId}"), CultureInfo.InvariantCulture, out var value) ? value : 0;

    public Task SetDefaultPrinterSettingAsync(long userId, long shopId, long printerId) => Set(userId, $"{DefaultPrinter}_{shopId}", printerId);

    /// <summary>
    /// A setting the repository does not return reads as empty, which each typed getter then maps
    /// to its default.
    /// </summary>
    private async Task<string> Get(long userId, string name)
        => (await userSettingRepository.GetUserSettingAsync(userId, name))?.SettingValue ?? string.Empty;

    /// <summary>
    /// bool.TryParse ignores case, so the "True" that Set writes reads back as true; anything
    /// unparsable reads as false.
    /// </summary>
    private async Task<bool> GetBool(long userId, string name) => bool.TryParse(await Get(userId, name), out var value) && value;

    /// <summary>
    /// Convert.ToString with the invariant culture writes true as "True", 12 as "12" and an enum as
    /// its name, which are the forms the getters parse back.
    /// </summary>
    private Task Set(long userId, string name, object value)
        => userSettingRepository.UpdateUserSettingAsync(userId, name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
}
