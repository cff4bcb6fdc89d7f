/*
 * Each time the Border's size changes, its outline becomes a rounded rectangle whose corner radius
 * is half its height, which gives round ends. Its minimum width is set to its height, so a short
 * border becomes a circle rather than a narrow oval. Unloading the Border removes the behavior.
 */
using Microsoft.Maui.Controls.Shapes;

namespace Retread.Mobile.Behaviors;

public class PillShapedBorderBehavior : Behavior<Border>
{
    protected override void OnAttachedTo(Border bindable)
    {
        bindable.SizeChanged += OnSizeChanged;
        bindable.Unloaded += Bindable_Unloaded;
        base.OnAttachedTo(bindable);
    }

    private void Bindable_Unloaded(object? sender, EventArgs e)
    {
        (sender as Border)?.Behaviors.Remove(this);
    }

    protected override void OnDetachingFrom(Border bindable)
    {
        bindable.SizeChanged -= OnSizeChanged;
        bindable.Unloaded -= Bindable_Unloaded;
        base.OnDetachingFrom(bindable);
    }

    void OnSizeChanged(object? sender, EventArgs e)
    {
        var border = (Border)sender!;

        // For example, a height of 40 gives a corner radius of 20 and a minimum width of 40.
        border.StrokeShape = new RoundRectangle
        {
            CornerRadius = new CornerRadius((float)border.Height * 0.5f)
        };

        border.MinimumWidthRequest = (float)border.Height;
    }
}
