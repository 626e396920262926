/*
 * Holds the assembly version and file version strings as internal constants, both 1.0.0.0.
 */
using System.Reflection;
using System.Resources;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;


internal class AssemblyInfoHelper
{


internal const string AssemblyVersion = "1.0.0.0";
internal const string AssemblyFileVersion = "1.0.0.0";
}
