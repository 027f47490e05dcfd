// Stand-in for Unity's Social API (UnityEngine.Social), answering here for Google Play Games, which
// cannot run: sign-in answers yes; achievements and best scores are recorded and printed as
// "play games: ..."; the two Play Games screens print what is recorded.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private class PlayGamesUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("play games: signed in");
                callback(true);
            }
        }

        private static PlayGamesUser sUser = new PlayGamesUser();
        private static readonly SortedDictionary<string, double> sAchievements = new SortedDictionary<string, double>();
        private static readonly SortedDictionary<string, long> sBestScores = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get { return sUser; } }

        internal static void NewRun()
        {
            sUser = new PlayGamesUser();
            sAchievements.Clear();
            sBestScores.Clear();
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            double before;
            sAchievements.TryGetValue(achievementID, out before);
            sAchievements[achievementID] = Math.Max(before, progress);
            Debug.Log("play games: achievement " + achievementID + " " + sAchievements[achievementID] + "%");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            sBestScores[board] = sBestScores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
            Debug.Log("play games: score " + score + " on " + board + ", best " + sBestScores[board]);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, double> achievement in sAchievements) lines.Add(achievement.Key + " " + achievement.Value + "%");
            Debug.Log("play games: achievements: " + (lines.Count == 0 ? "none" : string.Join(", ", lines)));
        }

        public static void ShowLeaderboardUI()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, long> board in sBestScores) lines.Add(board.Key + " " + board.Value);
            Debug.Log("play games: leaderboards: " + (lines.Count == 0 ? "none" : string.Join(", ", lines)));
        }
    }
}
