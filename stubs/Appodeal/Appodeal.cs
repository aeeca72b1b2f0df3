// Stand-in for the Appodeal ads SDK: initialize loads the ad types it names; show records and
// prints the ads it shows.
using System;
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int REWARDED_VIDEO = 128;
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;

        // Types passed to show() that were shown, in order.
        public static readonly List<int> Shown = new List<int>();

        // Bits of the ad types named by initialize.
        static int loaded;

        public static void initialize(string appKey, int adTypes)
        {
            loaded = adTypes;
        }

        public static void disableLocationPermissionCheck()
        {
        }

        public static bool isLoaded(int adTypes)
        {
            int type = AdType(adTypes);
            return type != 0 && (loaded & type) == type;
        }

        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) return false;
            Shown.Add(adTypes);
            Console.WriteLine("Appodeal: ad " + adTypes + " shown");
            return true;
        }

        public static void Reset()
        {
            loaded = 0;
            Shown.Clear();
        }

        // A banner position shows the banner.
        static int AdType(int adTypes)
        {
            return adTypes == BANNER_BOTTOM ? BANNER : adTypes;
        }
    }
}
