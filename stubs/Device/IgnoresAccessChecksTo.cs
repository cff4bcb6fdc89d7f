// Stand-in for what .NET reads but does not declare: the attribute by which an assembly made at run
// time reaches the internals of another (the runtime knows it by its name). The Device's camera
// needs it for the photo files it hands the app (Essentials.cs).
namespace System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
sealed class IgnoresAccessChecksToAttribute(string assemblyName) : Attribute
{
    public string AssemblyName => assemblyName;
}
