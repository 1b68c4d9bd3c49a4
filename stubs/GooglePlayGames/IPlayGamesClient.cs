// Stand-in for Play Games' IPlayGamesClient: the leaderboard calls only.
namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void SubmitScore(string leaderboardId, long score);
        void ShowLeaderboardUI();
    }
}
