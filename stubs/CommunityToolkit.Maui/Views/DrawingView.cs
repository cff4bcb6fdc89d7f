// Stand-in for CommunityToolkit.Maui: DrawingView, a pad that collects drawn lines and renders
// them into a PNG image.
using System.Collections.ObjectModel;
using System.IO.Compression;
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Views;

public class DrawingView : View
{
    public static readonly BindableProperty IsMultiLineModeEnabledProperty =
        BindableProperty.Create(nameof(IsMultiLineModeEnabled), typeof(bool), typeof(DrawingView), false);

    public static readonly BindableProperty ShouldClearOnFinishProperty =
        BindableProperty.Create(nameof(ShouldClearOnFinish), typeof(bool), typeof(DrawingView), false);

    public static readonly BindableProperty LineColorProperty =
        BindableProperty.Create(nameof(LineColor), typeof(Color), typeof(DrawingView), Colors.Black);

    public static readonly BindableProperty LineWidthProperty =
        BindableProperty.Create(nameof(LineWidth), typeof(float), typeof(DrawingView), 5f);

    public event EventHandler<DrawingLineCompletedEventArgs>? DrawingLineCompleted;

    public ObservableCollection<IDrawingLine> Lines { get; } = [];

    /// <summary>
    /// When false, each new line replaces the ones drawn before.
    /// </summary>
    public bool IsMultiLineModeEnabled
    {
        get => (bool)GetValue(IsMultiLineModeEnabledProperty);
        set => SetValue(IsMultiLineModeEnabledProperty, value);
    }

    /// <summary>
    /// When true, the lines are cleared once a finished line has been reported.
    /// </summary>
    public bool ShouldClearOnFinish
    {
        get => (bool)GetValue(ShouldClearOnFinishProperty);
        set => SetValue(ShouldClearOnFinishProperty, value);
    }

    public Color LineColor
    {
        get => (Color)GetValue(LineColorProperty);
        set => SetValue(LineColorProperty, value);
    }

    public float LineWidth
    {
        get => (float)GetValue(LineWidthProperty);
        set => SetValue(LineWidthProperty, value);
    }

    public void Clear() => Lines.Clear();

    /// <summary>
    /// A stroke of the user's finger through the points, in the pad's coordinates.
    /// </summary>
    public void Draw(IEnumerable<PointF> points)
    {
        var line = new DrawingLine { Points = new(points), LineColor = LineColor, LineWidth = LineWidth };
        if (!IsMultiLineModeEnabled)
        {
            Lines.Clear();
        }

        Lines.Add(line);
        DrawingLineCompleted?.Invoke(this, new DrawingLineCompletedEventArgs(line));

        if (ShouldClearOnFinish)
        {
            Lines.Clear();
        }
    }

    /// <summary>
    /// A PNG image of the given size: the background, with each line drawn at its own colour and
    /// width. Parts of lines outside the image are cut off.
    /// </summary>
    public static Task<Stream> GetImageStream(IEnumerable<IDrawingLine> lines, Size imageSize, Paint? background)
    {
        int width = Math.Max(1, (int)imageSize.Width), height = Math.Max(1, (int)imageSize.Height);
        var pixels = new uint[width * height];
        Array.Fill(pixels, ToRgba((background as SolidPaint)?.Color ?? background?.BackgroundColor ?? Colors.Transparent));

        foreach (var line in lines)
        {
            var colour = ToRgba(line.LineColor);
            float radius = Math.Max(line.LineWidth, 1) / 2;
            var points = line.Points.ToList();
            for (int i = 0; i < points.Count; i++)
            {
                // A single point leaves a dot; otherwise each point joins the one before.
                DrawSegment(pixels, width, height, i == 0 ? points[0] : points[i - 1], points[i], radius, colour);
            }
        }

        return Task.FromResult<Stream>(new MemoryStream(EncodePng(pixels, width, height)));
    }

    static void DrawSegment(uint[] pixels, int width, int height, PointF a, PointF b, float radius, uint colour)
    {
        int left = Math.Max(0, (int)MathF.Floor(MathF.Min(a.X, b.X) - radius));
        int right = Math.Min(width - 1, (int)MathF.Ceiling(MathF.Max(a.X, b.X) + radius));
        int top = Math.Max(0, (int)MathF.Floor(MathF.Min(a.Y, b.Y) - radius));
        int bottom = Math.Min(height - 1, (int)MathF.Ceiling(MathF.Max(a.Y, b.Y) + radius));
        float dx = b.X - a.X, dy = b.Y - a.Y, lengthSquared = dx * dx + dy * dy;

        for (int y = top; y <= bottom; y++)
        {
            for (int x = left; x <= right; x++)
            {
                // Distance from the pixel centre to the nearest point of the segment.
                float px = x + 0.5f, py = y + 0.5f;
                float t = lengthSquared == 0 ? 0 : Math.Clamp(((px - a.X) * dx + (py - a.Y) * dy) / lengthSquared, 0, 1);
                float ex = px - (a.X + t * dx), ey = py - (a.Y + t * dy);
                if (ex * ex + ey * ey <= radius * radius)
                {
                    pixels[y * width + x] = colour;
                }
            }
        }
    }

    static uint ToRgba(Color colour) =>
        (uint)(colour.Red * 255) << 24 | (uint)(colour.Green * 255) << 16 | (uint)(colour.Blue * 255) << 8 | (uint)(colour.Alpha * 255);

    static byte[] EncodePng(uint[] pixels, int width, int height)
    {
        // Each row starts with filter type 0 (none), then four bytes a pixel.
        var raw = new byte[height * (1 + width * 4)];
        for (int y = 0, i = 0; y < height; y++)
        {
            raw[i++] = 0;
            for (int x = 0; x < width; x++, i += 4)
            {
                System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(raw.AsSpan(i), pixels[y * width + x]);
            }
        }

        var compressed = new MemoryStream();
        using (var zlib = new ZLibStream(compressed, CompressionLevel.Fastest, leaveOpen: true))
        {
            zlib.Write(raw);
        }

        var header = new byte[13];
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, width);
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        header[8] = 8; // bits a channel
        header[9] = 6; // colour type: RGBA

        var png = new MemoryStream();
        png.Write([0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A]);
        WriteChunk(png, "IHDR", header);
        WriteChunk(png, "IDAT", compressed.ToArray());
        WriteChunk(png, "IEND", []);
        return png.ToArray();
    }

    static void WriteChunk(Stream png, string type, byte[] data)
    {
        Span<byte> number = stackalloc byte[4];
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
        png.Write(number);

        var typeAndData = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        png.Write(typeAndData);
        System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(number, Crc32(typeAndData));
        png.Write(number);
    }

    static uint Crc32(byte[] bytes)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in bytes)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
            {
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
        }

        return ~crc;
    }
}
