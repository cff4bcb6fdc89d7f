// Stand-in for CommunityToolkit.Maui (Core): the enums the app names.
namespace CommunityToolkit.Maui.Core;

public enum ToastDuration
{
    Short,
    Long
}

public enum ExpandDirection
{
    Down,
    Up
}
