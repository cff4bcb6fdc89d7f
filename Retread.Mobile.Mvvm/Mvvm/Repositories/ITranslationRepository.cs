using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories
{
    /// <summary>
    /// Both flags are optional; by default missing sets are downloaded and the language is treated
    /// as unchanged.
    /// </summary>
    public interface ITranslationRepository
    {
        /// <summary>
        /// Retrieves a collection of translations for a specified language code and resource sets.
        /// </summary>
        /// <remarks>This method returns a list of translations for the given resource sets and language code, 
        /// with support for fallback to similar regional codes (e.g., 'en-US' to 'en') if an exact match is not found. If a resource set is
        /// not available for the specified language, translations in English ('en') may be returned as a fallback.
        /// This ensures consistent user experience even when full localization is not available.
        /// <para>
        /// If translations are not locally available, the method can synchronously retrieve them from the API endpoint.
        /// This behavior is controlled by the <paramref name="downloadIfMissing"/> parameter, allowing callers to either
        /// force a fresh retrieval or use only local data.
        /// </para>
        /// <para>
        /// The <paramref name="languageCode"/> parameter is typically specified in the form of "culture" or "culture-region"
        /// (e.g., 'en-US', 'es-ES'). The method will first attempt to find an exact match for the provided language code. If none
        /// is found, it will attempt to match languages based on the "culture" part only (e.g., 'en-US' will match 'en'). As an
        /// example of this fallback matching: If the current language code is 'en-US' and no translations exist for 'en-US',
        /// the method will attempt to find translations for 'en' (without any region specifier). This pattern also applies to
        /// other languages: e.g., if the current language code is 'es-ES' and no translations exist for 'es-ES', the method
        /// will attempt to match based on 'es' (and likewise for 'es-MX', 'es-AR', etc.).
        /// </para>
        /// <para>
        /// If translations matching the provided language code are unavailable, this method will default to returning
        /// translations in English ('en') where available to ensure a consistent user experience.
        /// </para>
        /// </remarks>
        /// <param name="languageCode">The language code used to filter translations. This should match the language for which translations are
        /// needed. The pattern for this language code value is "{culture}" or "{culture}-{region}", e.g., "en" or "en-US", etc.</param>
        /// <param name="resourceSets">The resource sets to include in the retrieval process.</param>
        /// <returns>A list of <see cref="Translation"/> objects which matches the specified language code and resource set names.
        /// Each <see cref="Translation"/> item contains the localized text for a specified language code and resource set. The returned list could
        /// contain translations in other languages if no match was found for the specified language code.</returns>
        Task<List<Translation>> GetTranslationsForLanguageCodeAsync(string languageCode, List<string> resourceSets
            , bool downloadIfMissing = true, bool isLanguageChanged = false);

        /// <summary>
        /// Seeds Translation rows from baseline resx files into the connected retread-api endpoint
        /// if they don't already exist. May later be expanded to fetch translations for baseline
        /// language(s) e.g. en-US or es-MX.
        /// </summary>
        Task InitializeBaselineTranslationsAsync();
    }
}
