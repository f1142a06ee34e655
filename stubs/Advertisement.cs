// Stand-in for the Unity Ads service (UnityEngine.Advertisements): an ad is always ready, and
// showing one only prints that it showed.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }
        public static void Show()
        {
            Debug.Log("Unity ad shown");
        }
    }
}
