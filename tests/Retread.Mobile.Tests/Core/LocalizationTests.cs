/*
 * Checks translation lookup for a user whose language is es-MX. Lookups fall back from the culture
 * to its base language and then to English. A missing key returns itself or the given default. The
 * texts stay on the device after the API stops.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Tests.Core;

[Collection("AppData")]
public class LocalizationTests
{
    [Fact]
    public async Task TheUsersLanguageFallsBackToItsCultureThenToEnglishAndStaysOnTheDevice()
    {
        using var app = new ApiAndApp();
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("collector", "Collect123!");
        var localization = services.GetRequiredService<ILocalizationManager>();
        await localization.InitializeTranslationsAsync(session.CurrentUserContext.User.LanguageCode);

        // es-MX has no texts, so they are es; es has no Buttons set, so that one is English.
        Assert.Equal("es-MX", session.CurrentUserContext.User.LanguageCode);
        Assert.Equal("Cancelar", localization.GetString(MessageKeys.lblCancel));
        Assert.Equal("Save", localization.GetString("Save", "Buttons", "?"));
        Assert.Equal("NoSuchKey", localization.GetString("NoSuchKey"));
        Assert.Equal("?", localization.GetString("NoSuchKey", "?"));

        // The API is stopped before a new Start, so the Spanish text at the end can only come from
        // what the first initialization stored on the device.
        await app.Api.StopAsync();
        localization = app.Start().GetRequiredService<ILocalizationManager>();
        await localization.InitializeTranslationsAsync("es-MX");
        Assert.Equal("Cargando...", localization.GetString(MessageKeys.Loading));
    }
}
