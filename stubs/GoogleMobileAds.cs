// Stand-in for the Google Mobile Ads plugin (not its code): an interstitial that loads at once with
// no network and, when shown, writes to Engine.log instead of showing an ad; a shown ad is spent.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Engine.log.Add("interstitial ad shown (" + adUnitId + ")");
        }

        public void Destroy() => loaded = false;
    }
}
