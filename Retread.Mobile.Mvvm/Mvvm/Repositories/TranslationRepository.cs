using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Translations, kept in the translation database and downloaded from the API
/// (POST api/translations) for a language the device does not hold yet, or anew when the language
/// changed. No resource sets asks for all of them.
/// </summary>
internal class TranslationRepository(IHttpClientManager httpClientManager, ILogger<TranslationRepository> logger) : ITranslationRepository
{
    /// <summary>The language that the others fall back to.</summary>
    private const string BaselineLanguage = "en";

    /// <summary>
    /// Tries the language ("es-MX"), then its culture ("es"), then English: each resource set comes
    /// from the first of these that has it.
    /// </summary>
    public async Task<List<Translation>> GetTranslationsForLanguageCodeAsync(
        string languageCode, List<string> resourceSets, bool downloadIfMissing = true, bool isLanguageChanged = false)
    {
        var result = new List<Translation>();
        var codes = new[] { languageCode, languageCode?.Split('-')[0], BaselineLanguage }
            .Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.OrdinalIgnoreCase);
        foreach (var code in codes)
        {
            var found = await LocalAsync(code!, resourceSets);
            if (isLanguageChanged || (found.Count == 0 && downloadIfMissing))
            {
                found = await DownloadAsync(code!, resourceSets) ?? found;
            }

            var covered = result.Select(x => x.ResourceSet).ToHashSet();
            result.AddRange(found.Where(x => !covered.Contains(x.ResourceSet)));
        }

        return result;
    }

    /// <summary>Sends the English translations the device holds to the API, which adds those it lacks.</summary>
    public async Task InitializeBaselineTranslationsAsync()
    {
        var baseline = await LocalAsync(BaselineLanguage, []);
        if (baseline.Count > 0)
        {
            await httpClientManager.Post<APIResponse, List<Translation>>("api/translations/baseline", baseline);
        }
    }

    private static async Task<List<Translation>> LocalAsync(string languageCode, List<string> resourceSets)
    {
        using var db = new RetreadTranslationDbContext();
        var code = languageCode.ToLowerInvariant();
        return await db.Translations.AsNoTracking()
            .Where(x => x.LocaleId.ToLower() == code && !x.Deleted)
            .Where(x => resourceSets == null || resourceSets.Count == 0 || resourceSets.Contains(x.ResourceSet))
            .ToListAsync();
    }

    private async Task<List<Translation>?> DownloadAsync(string languageCode, List<string> resourceSets)
    {
        try
        {
            var query = new TranslationRequestQuery { LocaleId = languageCode, ResourceSets = resourceSets ?? [] };
            var response = await httpClientManager.Post<APIResponse<List<Translation>>, TranslationRequestQuery>("api/translations", query);
            if (!response.IsSuccess)
            {
                return null;
            }

            using var db = new RetreadTranslationDbContext();
            db.Translations.AddRange(response.Data);
            await db.SaveChangesAsync();
            return response.Data;
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "No translations downloaded for {LanguageCode}", languageCode);
            return null;
        }
    }
}
