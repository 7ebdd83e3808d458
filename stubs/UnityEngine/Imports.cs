// Stand-in for the ad and Arabic-text plug-ins whose namespaces GUIManager.cs imports and calls
// nothing in: one empty type each, so that the imports resolve.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}

namespace ArabicSupport
{
    public static class ArabicFixer
    {
    }
}
