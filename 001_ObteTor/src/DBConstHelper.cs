/// <summary>
/// Internal class that declares no members, so it provides nothing to callers.
/// </summary>
internal class DBConstHelper
{
}
