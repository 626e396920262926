/// <summary>
/// Holds the assembly and file version strings as compile-time constants.
/// </summary>
internal class AssemblyInfoHelper
{
    internal const string AssemblyVersion = "1.0.0.0";
    internal const string AssemblyFileVersion = "1.0.0.0";
}
