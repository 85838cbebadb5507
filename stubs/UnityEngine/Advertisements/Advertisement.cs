// A plain stand-in of the ad service: it only prints that the ad was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) { Debug.Log("Ad shown: " + placementId); }
    }
}
