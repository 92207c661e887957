// Stand-in for the Google Play Games sign-in and leaderboard SDK and the engine's Social API. No
// service is reached: Authenticate signs in one local player, ReportScore keeps the best score of
// each board (the lowest on the moves and time boards, else the highest) in leaderboards.txt
// beside PlayerPrefs, LoadScores reads it back and ShowLeaderboardUI prints the board.
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace UnityEngine
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = PlayGamesPlatform.Instance;
        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Dictionary<string, long> boards = PlayGamesPlatform.Boards();
            bool lowest = board == "LEADERBOARD_MOVES_ID" || board == "LEADERBOARD_TIME_ID";
            if (!boards.TryGetValue(board, out long best) || (lowest ? score < best : score > best)) boards[board] = score;
            var lines = new List<string>();
            foreach (var kv in boards) lines.Add(kv.Key + "\t" + kv.Value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(PlayGamesPlatform.BoardFile, lines);
            callback(true);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { PlayerCentered }
    public enum LeaderboardCollection { Public }
    public enum LeaderboardTimeSpan { AllTime }

    public class Score
    {
        public long value;
    }

    public class LeaderboardScoreData
    {
        public Score PlayerScore;
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static bool DebugLogEnabled { get; set; }
        public static void Activate() => Social.Active = Instance;

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        /// <summary>
        /// Sign-in here succeeds at once with no prompt or network, unlike the real SDK, whose
        /// callback can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public string GetUserId() => "local_player";

        internal static string BoardFile => Path.Combine(Application.persistentDataPath, "leaderboards.txt");

        internal static Dictionary<string, long> Boards()
        {
            var boards = new Dictionary<string, long>();
            if (File.Exists(BoardFile))
                foreach (string line in File.ReadAllLines(BoardFile))
                {
                    string[] p = line.Split('\t');
                    if (p.Length == 2) boards[p[0]] = long.Parse(p[1]);
                }
            return boards;
        }

        /// <summary>
        /// start, rowCount, collection and timeSpan are ignored, and only the player's own best
        /// comes back (0 when the board has none), unlike the real SDK, which returns rows of
        /// scores.
        /// </summary>
        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            Boards().TryGetValue(board, out long best);
            callback(new LeaderboardScoreData { PlayerScore = new Score { value = best } });
        }

        public void ShowLeaderboardUI(string board)
        {
            if (!authenticated) return;
            Boards().TryGetValue(board, out long best);
            Engine.Print("leaderboard " + board + ": " + GetUserId() + " " + best);
        }
    }
}
