using Microsoft.Extensions.Logging;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The texts of the user's language, loaded from the translation repository (with its language
/// fallback). Each text is found by its resource id, and by "id:set". A key with no text gives
/// the default, or the key itself.
/// </summary>
internal class LocalizationManager(ITranslationRepository translationRepository, ILogger<LocalizationManager> logger) : ILocalizationManager
{
    private Dictionary<string, string> _texts = [];

    public string GetString(string resourceKey) => GetString(resourceKey, resourceKey);

    public string GetString(string resourceKey, string defaultValue)
    {
        if (_texts.TryGetValue(resourceKey, out var text))
        {
            return text;
        }

        logger.LogDebug(Events.MissingTranslation, "No translation for {ResourceKey}", resourceKey);
        return defaultValue;
    }

    public string GetString(string resourceId, string resourceSet, string defaultValue) => GetString($"{resourceId}:{resourceSet}", defaultValue);

    public async Task InitializeTranslationsAsync(string languageCode, bool downloadIfMissing = true, bool isLanguageChanged = false)
    {
        var texts = new Dictionary<string, string>();
        foreach (var translation in await translationRepository.GetTranslationsForLanguageCodeAsync(languageCode, [], downloadIfMissing, isLanguageChanged))
        {
            texts[$"{translation.ResourceId}:{translation.ResourceSet}"] = translation.Value;
            if (!texts.TryAdd(translation.ResourceId, translation.Value))
            {
                logger.LogDebug(Events.DuplicateTranslation, "{ResourceId} is in more than one set; {ResourceSet} is left out", translation.ResourceId, translation.ResourceSet);
            }
        }

        _texts = texts;
    }
}
