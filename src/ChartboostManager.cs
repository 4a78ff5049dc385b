/*
 * Requests an interstitial ad unless the stored RemoveAds flag equals 1.
 */
using UnityEngine;

public class ChartboostManager : MonoBehaviour
{
    public void showchartBoost()
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            AdNetwork.ShowInterstitial();
        }
    }
}
