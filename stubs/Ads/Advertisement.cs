// Stand-in for Unity Ads' Advertisement: initializes and finishes every video on a later frame.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool isInitialized { get; private set; }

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
            Engine.NextFrame(() => options.resultCallback(ShowResult.Finished));
        }
    }
}
