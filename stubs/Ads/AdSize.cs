// Stand-in for the AdMob plugin's AdSize: only the standard banner size.
namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
