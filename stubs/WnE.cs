// Stand-in for the WnE ad network plugin, plain and always filling. It reports through the "zedo"
// save that the project's code reads: 1 started, 3 an ad is ready (a frame after loadAd), 4 shown.
using UnityEngine;

namespace WnE.Plugins
{
    public static class WnEPlugin
    {
        internal static bool started, loading;

        public static void runSDK()
        {
            started = true;
            PlayerPrefs.SetInt("zedo", 1);
        }

        public static bool isInitialized() => started;

        public static void loadAd() => loading = true;

        internal static void Answer()
        {
            if (loading) PlayerPrefs.SetInt("zedo", 3);
            loading = false;
        }

        public static void showAd()
        {
            Debug.Log("WnE ad shown");
            PlayerPrefs.SetInt("zedo", 4);
        }
    }
}
