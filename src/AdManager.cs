/*
 * Keeps the last awakened instance in a static field and shows the video placement on request.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowRegularVideoAd()
    {
        Advertisement.Show("video");
    }
}
