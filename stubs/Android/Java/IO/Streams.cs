// Stand-in for Java (Java.IO): the byte streams over files that PrintService copies with.
namespace Java.IO;

/// <summary>
/// An open file, known by its path on the device.
/// </summary>
public sealed class FileDescriptor(string path)
{
    public string Path { get; } = path;
}

public abstract class InputStream
{
    /// <summary>
    /// Reads up to the buffer's length; -1 at the end of the stream.
    /// </summary>
    public abstract int Read(byte[] buffer);

    public abstract void Close();
}

public abstract class OutputStream
{
    public abstract void Write(byte[] buffer, int offset, int count);

    public abstract void Close();
}

public class FileInputStream(string name) : InputStream
{
    readonly FileStream _file = File.OpenRead(name);

    public override int Read(byte[] buffer)
    {
        int read = _file.Read(buffer, 0, buffer.Length);
        return read == 0 && buffer.Length > 0 ? -1 : read;
    }

    public override void Close() => _file.Dispose();
}

public class FileOutputStream(FileDescriptor fd) : OutputStream
{
    readonly FileStream _file = File.Create(fd.Path);

    public override void Write(byte[] buffer, int offset, int count) => _file.Write(buffer, offset, count);

    public override void Close() => _file.Dispose();
}
