// Stand-in for Play Games' AndroidClient.
namespace GooglePlayGames.Android
{
    public class AndroidClient
    {
    }
}
