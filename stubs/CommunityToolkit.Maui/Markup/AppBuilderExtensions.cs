// Stand-in for CommunityToolkit.Maui.Markup: the start-up call in MauiProgram.
namespace CommunityToolkit.Maui.Markup;

public static class AppBuilderExtensions
{
    /// <summary>
    /// Markup is made of extension methods alone, so there is nothing to set up.
    /// </summary>
    public static MauiAppBuilder UseMauiCommunityToolkitMarkup(this MauiAppBuilder builder) => builder;
}
