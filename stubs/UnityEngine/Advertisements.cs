// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown. An ad is always ready; Show marks it
// showing, and on the next frame it ends with Engine.adResult (Finished unless a test sets another).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isShowing;

        public static bool isReady(string zoneId = null) { return true; }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            isShowing = true;
            Engine.Later(() =>
            {
                isShowing = false;
                if (options != null && options.resultCallback != null)
                    options.resultCallback(Engine.adResult);
            });
        }
    }
}
