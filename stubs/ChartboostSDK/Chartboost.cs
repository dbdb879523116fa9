// Stand-in for the Chartboost ad SDK: interstitials cache at once, with no network, and showing
// one prints a line and uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
        public static readonly CBLocation GameLoopEnd = new CBLocation("GameLoopEnd");
        public static readonly CBLocation Static = new CBLocation("Static");

        readonly string name;

        CBLocation(string name) { this.name = name; }

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> moreApps = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);
        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);
        public static void cacheMoreApps(CBLocation location) => moreApps.Add(location);

        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location)) Console.WriteLine("[Chartboost] interstitial shown at " + location);
        }

        /// <summary>
        /// Reset is not part of the Chartboost API; it empties both sets, so hasInterstitial stays
        /// false until cacheInterstitial runs again.
        /// </summary>
        internal static void Reset()
        {
            interstitials.Clear();
            moreApps.Clear();
        }
    }
}
