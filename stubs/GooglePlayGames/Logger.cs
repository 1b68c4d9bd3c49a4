// Stand-in for Play Games' Logger: debug lines go to Debug.Log.
namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg)
        {
            UnityEngine.Debug.Log(msg);
        }
    }
}
