// Stand-in for Unity Ads' result type (UnityEngine.Advertisements), which MenuManager names.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
