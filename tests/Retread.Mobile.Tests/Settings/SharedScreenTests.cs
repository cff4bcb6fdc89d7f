/*
 * Exercises the settings screen and two shared screens through AppOnDevice. It checks settings
 * kept per user over a restart and a language switch, and a test label sent to a loopback
 * TcpListener printer. It also covers the store picker's search, the signature modal pushed
 * directly through the navigation service, and settings hidden from a user who cannot use them.
 * Next turns a caption into a neighbouring row number, because a setting's control sits on the row
 * just before or after its caption. After the switch to Spanish, later lookups use Spanish
 * captions.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Signature;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.Settings;

/// <summary>The settings and the shared screens, as a user goes through them on the Device.</summary>
[Collection("AppData")]
public class SharedScreenTests
{
    [Fact]
    public async Task SettingsAreKeptForTheUserAfterARestartAndTheShopPrinterGetsATestLabel()
    {
        using var app = new AppOnDevice();
        var printer = new TcpListener(IPAddress.Loopback, 0);
        printer.Start();
        // Printer 1 is pointed at the listener's port before sign-in.
        app.Api.Services.GetRequiredService<ApiStore>().Update("retreadshopprinters", 1, x => x["IPAddress"] = $"127.0.0.1:{((IPEndPoint)printer.LocalEndpoint).Port}");
        SignIn(app, "admin", "Admin123!");
        app.Do($"tap {app.N("Settings")}");

        app.Do($"tap {app.N("Automatic")}");
        // Dark's choice control is on the row before its text, and Apply closes the picker.
        app.Do($"tap {Next(app, "Dark", -1)}");
        app.Do($"tap {app.N("Apply")}");
        app.Do($"tap {Next(app, "Copy method", 1)}");
        app.Do($"tap {Next(app, "Copy by scan", -1)}");
        app.Do($"tap {app.N("Apply")}");
        app.Do($"tap {Next(app, "Default plant", 1)}");
        app.Do($"tap {app.N("Plant North")}");
        // Each of these switches is on the row after its caption, and each tap flips it.
        foreach (var setting in new[] { "Camera barcode scanner", "RFID", "Auto-increment barcode", "Delivery by click" })
            app.Do($"tap {Next(app, setting, 1)}");

        app.Do($"tap {app.N("English")}");
        // Typing into the language search filters the list, so English disappears.
        app.Do("type 1 esp");
        Assert.DoesNotContain("English", app.Do("screen"));
        app.Do($"tap {app.N("Español")}");
        Assert.Contains("Se ha cambiado el idioma.", app.Do("screen"));
        app.Do("tap 2");
        app.Do("back");
        Assert.Contains("button  Configuración", app.Do("screen"));

        // Start restarts the app. The user stays signed in, and the Spanish captions show the
        // language was kept.
        app.Start();
        app.Do($"tap {app.N("Configuración")}");
        var screen = app.Do("screen");
        Assert.All(new[] { "button  Español", "button  Plant North", "button  Oscuro", "button  Copiar escaneando" }, x => Assert.Contains(x, screen));
        // After the restart three switches read on, and the camera scanner, checked next, reads
        // off.
        Assert.Equal(3, screen.Split('\n').Count(x => x.EndsWith("switch  on")));
        Assert.EndsWith("switch  off", screen.Split('\n')[Next(app, "Escáner de cámara", 1)]);

        // Tapping the control after the plant's caption clears the default plant.
        app.Do($"tap {Next(app, "Plant North", 1)}");
        Assert.DoesNotContain("Plant North", app.Do("screen"));

        // Accepting starts before the tap. The printed message is searched for in both the tap's
        // output and the following screen.
        var received = printer.AcceptTcpClientAsync();
        Assert.Contains("Etiqueta impresa.", app.Do($"tap {app.N("Imprimir etiqueta de prueba")}") + app.Do("screen"));
        using (var reader = new StreamReader((await received).GetStream(), Encoding.UTF8))
        {
            var zpl = await reader.ReadToEndAsync();
            Assert.Contains("^FDLabel Test -1^FS", zpl);
            Assert.EndsWith("^XZ", zpl);
        }

        printer.Stop();
        app.Do("wait");
        var synced = Next(app, "Última sincronización", 1);
        var lastSync = app.Do("screen").Split('\n')[synced];
        // Waiting over a second makes the new sync time differ from the last one, so the download
        // must change that row.
        await Task.Delay(1100);
        app.Do($"tap {app.N("Descargar datos maestros")}");
        Assert.NotEqual(lastSync, app.Do("screen").Split('\n')[synced]);

        // Signing out asks for confirmation and returns to login, where the privacy policy opens
        // as a web page.
        app.Do($"tap {app.N("Cerrar sesión")}");
        Assert.Contains("¿Desea cerrar sesión?", app.Do("screen"));
        app.Do("tap 2");
        Assert.StartsWith("== LoginView", app.Do("screen"));
        app.Do($"tap {app.N("Política de privacidad")}");
        Assert.Contains("web     https://retread.test/privacy", app.Do("screen"));
    }

    [Fact]
    public void ASiteIsPickedFromTheUsersShopsFilteredByTheSearchText()
    {
        using var app = new AppOnDevice();
        SignIn(app, "admin", "Admin123!");
        app.Do($"tap {app.N("Settings")}");
        app.Do($"tap {Next(app, "Default store", 1)}");
        Assert.Contains("== SiteSelectionView: Select store ==", app.Do("screen"));

        // The site search ignores case: north matches none of the user's shops, and SOUTH finds
        // Store South.
        app.Do("type 1 north");
        Assert.Contains("label   No results found.", app.Do("screen"));
        app.Do("type 1 SOUTH");
        app.Do($"tap {app.N("Store South")}");
        Assert.Contains("button  Store South", app.Do("screen"));
    }

    [Fact]
    public async Task ADocumentIsSignedWithANameAndAnEmptyNameIsRefused()
    {
        using var app = new AppOnDevice();
        SignIn(app, "admin", "Admin123!");
        var navigation = app.Phone.Services.GetRequiredService<INavigationService>();
        // The task returned for the pushed modal stays incomplete until the signature is accepted.
        var signed = app.On(() => navigation.PushModalAsync<SignatureViewModel, SignatureParameter, SignatureResult>(
            new() { PageTitle = "Delivery 42", SigneeTitle = "Driver", NameIsRequiredText = "The driver's name is required." }));

        var pad = app.Shown.GetVisualTreeDescendants().OfType<DrawingView>().Single();
        // Two points are drawn on the pad, so the empty name is the only thing that blocks saving.
        app.On(() => { pad.Draw([new(10, 10), new(120, 60)]); return 0; });
        app.Do($"tap {app.N("<f00c>")}");
        Assert.Contains("label   The driver's name is required.", app.Do("screen"));
        Assert.False(signed.IsCompleted);

        // The name field is found by its empty value, shown as [].
        app.Do($"type {app.N("[]")} Joe Driver");
        app.Do($"tap {app.N("<f00c>")}");
        var result = await signed;
        Assert.Equal("Joe Driver", result.SigneeName);
        // The first four bytes are the PNG file signature, so the signature comes back as a PNG
        // image.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, result.SigneeSignatureBytes[..4]);
    }

    [Fact]
    public void ASettingShowsOnlyWhereTheUserCanUseIt()
    {
        using var app = new AppOnDevice();
        // This user's captions show in Spanish, so the checks use Spanish text.
        SignIn(app, "collector", "Collect123!");
        app.Do($"tap {app.N("Configuración")}");
        var screen = app.Do("screen");

        Assert.All(new[] { "Tienda predeterminada", "RFID", "Código de barras autoincremental", "Escáner de cámara" }, x => Assert.Contains(x, screen));
        Assert.All(new[] { "Planta predeterminada", "Método de copia", "Entrega con un clic", "Imprimir etiqueta de prueba" },
            x => Assert.DoesNotContain(x, screen));
    }

    static void SignIn(AppOnDevice app, string user, string password)
    {
        app.Do($"type 3 {user}");
        app.Do($"type 6 {password}");
        app.Do($"tap {app.N("Log in")}");
    }

    /// <summary>The number of the line before (-1) or after (1) the first one that holds the text.</summary>
    static int Next(AppOnDevice app, string text, int offset) => int.Parse(app.N(text)) + offset;
}
