// Stand-in for CommunityToolkit.Maui: the start-up call in MauiProgram.
using CommunityToolkit.Maui.Views;

namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    /// <summary>
    /// The toolkit's controls need no platform handlers on the Device; what it sets up is the map
    /// of popups that AddTransientPopup fills and navigation reads.
    /// </summary>
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder)
    {
        ServiceCollectionExtensions.GetPopupMap(builder.Services);
        return builder;
    }
}
