// Stand-in for the AdMob plugin's AdPosition constants.
namespace admob
{
    public class AdPosition
    {
        public const int BOTTOM_CENTER = 5;
    }
}
