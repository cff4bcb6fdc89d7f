/*
 * Fetches the language list from the API and stores a successful answer in the translation
 * database. It then reads the list back from that database, so the device's copy is returned
 * whether or not the call got through.
 */
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The languages the API offers (GET api/languages), kept in the translation database so that
/// the list is there offline too.
/// </summary>
internal class LanguageRepository(IHttpClientManager httpClientManager, ILogger<LanguageRepository> logger) : ILanguageRepository
{
    public async Task<List<Language>> GetLanguagesAsync()
    {
        using var db = new RetreadTranslationDbContext();
        try
        {
            var response = await httpClientManager.Get<APIResponse<List<Language>>>("api/languages");
            if (response.IsSuccess)
            {
                db.Languages.AddRange(response.Data);
                await db.SaveChangesAsync();
            }
        }
        catch (HttpRequestException e)
        {
            // Only HttpRequestException is caught. An unsuccessful response that throws nothing
            // just skips the save.
            logger.LogWarning(Events.FailedApiCall, e, "The languages held on the device are shown");
        }

        // Reached on both the success path and the caught-failure path. Rows flagged Deleted are
        // left out, and the rest are ordered by display locale name.
        return await db.Languages.AsNoTracking().Where(x => !x.Deleted).OrderBy(x => x.DisplayLocaleName).ToListAsync();
    }
}
