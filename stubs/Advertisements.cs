// Stand-in for the Unity Ads service, not the real one: no ad is fetched or shown. An ad "plays" until
// the next frame, when its result, the viewer's outcome set here, reaches the callback.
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
        internal static bool initialized;

        // What the viewer does with the next ad: Finished unless a test sets Skipped or Failed.
        public static ShowResult viewerOutcome = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = viewerOutcome;
            EngineLoop.Schedule(0f, () => showOptions.resultCallback?.Invoke(result), null);
        }
    }
}
