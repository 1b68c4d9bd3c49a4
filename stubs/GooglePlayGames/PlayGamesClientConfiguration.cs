// Stand-in for Play Games' PlayGamesClientConfiguration: carries no settings.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration;
    }
}
