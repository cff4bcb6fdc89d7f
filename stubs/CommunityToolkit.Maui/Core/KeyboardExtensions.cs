// Stand-in for CommunityToolkit.Maui (Core.Platform): whether an input's soft keyboard is up.
namespace CommunityToolkit.Maui.Core.Platform;

public static class KeyboardExtensions
{
    public static bool IsSoftKeyboardShowing(this ITextInput textInput) => textInput.IsSoftInputShowing();
}
