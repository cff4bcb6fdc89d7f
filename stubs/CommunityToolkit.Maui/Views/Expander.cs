// Stand-in for CommunityToolkit.Maui: Expander, as the app builds it (a direction and content).
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Views;

public class Expander : ContentView
{
    public static readonly BindableProperty DirectionProperty =
        BindableProperty.Create(nameof(Direction), typeof(ExpandDirection), typeof(Expander), ExpandDirection.Down);

    public ExpandDirection Direction
    {
        get => (ExpandDirection)GetValue(DirectionProperty);
        set => SetValue(DirectionProperty, value);
    }
}
