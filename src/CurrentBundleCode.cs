/// <summary>
/// The build's version code.
/// </summary>
public static class CurrentBundleCode
{
    public const int bundleCode = 1;
}
