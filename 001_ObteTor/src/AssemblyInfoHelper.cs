/// <summary>
/// Holds the assembly and file version strings as constants for the assembly attributes.
/// </summary>
internal class AssemblyInfoHelper
{
	/// <summary>
	/// Версия собираемой сборки
	/// </summary>
	internal const string AssemblyVersion = "1.0.0.0";

	/// <summary>
	/// Версия файла (используется для отображения в свойствах файла)
	/// </summary>
	internal const string AssemblyFileVersion = "1.0.0.0";
}
