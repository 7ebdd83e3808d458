/// <summary>
/// The build's version name.
/// </summary>
public static class CurrentBundleVersion
{
    public const string version = "1.0";
}
