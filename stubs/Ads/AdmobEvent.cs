// Stand-in for the AdMob plugin's AdmobEvent names.
namespace admob
{
    public class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded";
        public const string onAdClosed = "onAdClosed";
    }
}
