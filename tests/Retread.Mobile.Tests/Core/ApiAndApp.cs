using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Mvvm;
using Retread.Mobile.Tests.Data;
using RetreadApi;

namespace Retread.Mobile.Tests.Core;

/// <summary>
/// The API stand-in, started in-process on a free loopback port, and the app's services as
/// MvvmModule registers them, with the host's logging and the mobile service URL setting pointing
/// at the stand-in. Each Start is a start of the app on the same device.
/// </summary>
internal sealed class ApiAndApp : IDisposable
{
    private readonly AppDataFolder _folder = new();
    private readonly List<ServiceProvider> _starts = [];

    public ApiAndApp(params string[] apiSettings) => Api = RetreadApiServer.Start(["--Port", "0", .. apiSettings]);

    public WebApplication Api { get; }

    public ApiStore Store => Api.Services.GetRequiredService<ApiStore>();

    public ServiceProvider Start()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ApiSettings:MobileServiceUrl"] = Api.Urls.First() })
            .Build());
        MvvmModule.RegisterServices(services);
        _starts.Add(services.BuildServiceProvider());
        return _starts[^1];
    }

    public void Dispose()
    {
        _starts.ForEach(x => x.Dispose());
        Api.DisposeAsync().AsTask().Wait();
        _folder.Dispose();
    }
}
