// Stand-in for MAUI's Android resources: the ids of the styles the app applies.
namespace Microsoft.Maui;

public static class Resource
{
    public static class Style
    {
        public const int Maui_MainTheme_NoActionBar = 0x7f130001;
    }
}
