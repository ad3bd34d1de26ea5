// Stand-in for the StartApp ad plug-in (not the plug-in): each call prints what it was asked; no ad
// is fetched.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { STANDARD }
        public enum BannerPosition { TOP }

        public static void loadAd() => Console.WriteLine("ad: load");
        public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine($"ad: banner {type} {position}");
        public static void showAd() => Console.WriteLine("ad: show");
    }
}
