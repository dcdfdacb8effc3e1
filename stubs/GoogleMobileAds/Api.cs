// Plain stand-in for the banner ad service, with no network: a loaded banner is logged and kept in
// BannerView.Shown until it is destroyed.
using System.Collections.Generic;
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

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        public static readonly List<BannerView> Shown = new List<BannerView>();
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Shown.Add(this);
            Debug.Log("Banner " + adUnitId + " shown at the " + position);
        }

        public void Destroy() => Shown.Remove(this);
    }
}
