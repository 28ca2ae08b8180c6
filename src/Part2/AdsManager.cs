using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance { get; }

    public void Ready()
    {
    }

    public void PlayAds(PalyAdsInfo info)
    {
    }
}
