namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// GetString is synchronous and reads the translations loaded by InitializeTranslationsAsync. For
/// example, id Save with set Buttons looks up Save:Buttons.
/// </summary>
public interface ILocalizationManager
{
    /// <remarks>
    /// Searches the LocalizationText dictionary using resourceKey as the key,
    /// Returns resourceKey itself if resourceKey not found.
    /// </remarks>
    string GetString(string resourceKey);

    /// <remarks>
    /// Searches the LocalizationText dictionary using resourceKey as the key,
    /// Returns defaultValue if resourceKey not found.
    /// </remarks>
    string GetString(string resourceKey, string defaultValue);

    /// <remarks>
    /// Searches the LocalizationText dictionary using resourceKey:resourceSet as the key,
    /// Returns defaultValue if resourceKey:resourceSet not found.
    /// </remarks>
    string GetString(string resourceId, string resourceSet, string defaultValue);

    /// <summary>
    /// Tries to initialize the translations for this app using the passed language code.
    /// If the desired language code is missing on device, it will request a download from the API.
    /// </summary>
    Task InitializeTranslationsAsync(string languageCode, bool downloadIfMissing = true, bool isLanguageChanged = false);
}
