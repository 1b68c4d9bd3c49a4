/*
 * Lazily made single instance that wraps the platform's Play Games client, passing submitted
 * scores (widened to long) and the leaderboard request straight through to it.
 */
using GooglePlayGames.BasicApi;

public class LeaderboardManager
{
	static LeaderboardManager manager;
	IPlayGamesClient client;

	LeaderboardManager()
	{
		client = GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient(PlayGamesClientConfiguration.DefaultConfiguration);
	}

	public static LeaderboardManager instance()
	{
		if(manager == null)
			manager = new LeaderboardManager();
		return manager;
	}

	public void ReportScoreToGameCenter(int score, string leaderID)
	{
		client.SubmitScore(leaderID, score);
	}

	public void ShowLeaderboard()
	{
		client.ShowLeaderboardUI();
	}
}
