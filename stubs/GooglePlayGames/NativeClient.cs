// Stand-in for Play Games' NativeClient: keeps each leaderboard's best score and prints them.
using System.Collections.Generic;
using GooglePlayGames.Android;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.Native
{
    public class NativeClient : IPlayGamesClient
    {
        Dictionary<string, long> best = new Dictionary<string, long>();

        public NativeClient(PlayGamesClientConfiguration config, AndroidClient client)
        {
        }

        public void SubmitScore(string leaderboardId, long score)
        {
            long old;
            if (!best.TryGetValue(leaderboardId, out old) || score > old)
                best[leaderboardId] = score;
        }

        /// <summary>
        /// Only logs kept bests here; the real client opens the leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> entry in best)
                Debug.Log(entry.Key + " " + entry.Value);
        }
    }
}
