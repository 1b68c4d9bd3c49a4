// Stand-in for Unity Ads' Advertisement: initializes on the next frame and finishes every video once videoSeconds have run.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool isInitialized { get; private set; }
        public static float videoSeconds;

        public static void Initialize(string gameId)
        {
            Engine.NextFrame(() => isInitialized = true);
        }

        public static bool IsReady(string zone)
        {
            return isInitialized;
        }

        public static void Show(string zone, ShowOptions options)
        {
            Debug.Log("Unity Ads shows " + zone);
            Play(videoSeconds, options);
        }

        static void Play(float seconds, ShowOptions options)
        {
            Engine.NextFrame(() =>
            {
                // Always Finished here; Unity Ads may also report Skipped or Failed.
                if (seconds > 0)
                    Play(seconds - Time.unscaledDeltaTime, options);
                else
                    options.resultCallback(ShowResult.Finished);
            });
        }
    }
}
