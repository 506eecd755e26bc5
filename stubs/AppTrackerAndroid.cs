// Stand-in for the Leadbolt AppTracker plug-in: nothing is cached; each call prints one line.
using UnityEngine;

public static class AppTrackerAndroid
{
    public static void loadModuleToCache(string placement) { Debug.Log("[apptracker] loadModuleToCache " + placement); }
}
