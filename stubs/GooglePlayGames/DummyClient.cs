// Stand-in for Play Games' editor DummyClient: logs each call.
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
    public class DummyClient : IPlayGamesClient
    {
        public void SubmitScore(string leaderboardId, long score)
        {
            Logger.d("DummyClient.SubmitScore " + leaderboardId + " " + score);
        }

        public void ShowLeaderboardUI()
        {
            Logger.d("DummyClient.ShowLeaderboardUI");
        }
    }
}
