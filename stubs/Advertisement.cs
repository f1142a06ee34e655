// Stand-in for the Unity Ads service (UnityEngine.Advertisements): an ad is ready unless a test
// says otherwise, and showing one only prints that it showed.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready = true;
        public static bool IsReady()
        {
            return ready;
        }
        public static void Show()
        {
            Debug.Log("Unity ad shown");
        }
    }
}
