// Stand-in for the mobile ad service's API (GoogleMobileAds.Api), not the service: there is no
// network, and loading a banner prints one line naming its unit id, size and position.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        readonly string sizeName;

        AdSize(string sizeName) { this.sizeName = sizeName; }

        public override string ToString() { return sizeName; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("ad: banner " + adUnitId + " size " + adSize + " position " + position);
        }
    }
}
