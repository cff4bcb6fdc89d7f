// Stand-in for CommunityToolkit.Maui (Core): the line types of DrawingView.
using System.Collections.ObjectModel;

namespace CommunityToolkit.Maui.Core;

public interface IDrawingLine
{
    ObservableCollection<PointF> Points { get; }

    Color LineColor { get; }

    float LineWidth { get; }
}

public class DrawingLine : IDrawingLine
{
    /// <summary>
    /// These properties are init-only here, while the toolkit's DrawingLine lets them be set later.
    /// </summary>
    public ObservableCollection<PointF> Points { get; init; } = [];

    public Color LineColor { get; init; } = Colors.Black;

    public float LineWidth { get; init; } = 5;
}

public class DrawingLineCompletedEventArgs(IDrawingLine lastDrawingLine) : EventArgs
{
    public IDrawingLine LastDrawingLine { get; } = lastDrawingLine;
}
