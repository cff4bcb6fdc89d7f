// Stand-in for Android (Android.Runtime): how a Java object's handle passes to its .NET wrapper.
// The Device has no Java objects; it passes DoNotTransfer with a zero handle.
namespace Android.Runtime;

public enum JniHandleOwnership
{
    DoNotTransfer
}
