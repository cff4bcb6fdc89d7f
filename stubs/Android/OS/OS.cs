// Stand-in for Android (Android.OS): saved state, cancellation and file descriptors.
namespace Android.OS;

/// <summary>
/// Saved state handed to an activity when it is created.
/// </summary>
public sealed class Bundle;

public sealed class CancellationSignal
{
    public bool IsCanceled { get; private set; }

    public void Cancel() => IsCanceled = true;
}

/// <summary>
/// An open file handed across processes, here a file of the device.
/// </summary>
public sealed class ParcelFileDescriptor(string path)
{
    public Java.IO.FileDescriptor FileDescriptor { get; } = new(path);
}
