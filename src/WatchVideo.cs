/*
 * Shows an ad unless RemoveAd has turned ShowAd off, sending the listener OnWatchStart first and
 * OnWatchEnd when the ad closes; SetListener must run before Show.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideo : MonoBehaviour
{
    public static WatchVideo Instance;

    public bool ShowAd = true;

    GameObject mListener;

    void Awake() => Instance = this;

    public void SetListener(GameObject aListener) => mListener = aListener;

    public void RemoveAd() => ShowAd = false;

    public void Show()
    {
        if (!ShowAd)
            return;
        mListener.SendMessage("OnWatchStart");
        Advertisement.Show(() => mListener.SendMessage("OnWatchEnd"));
    }
}
