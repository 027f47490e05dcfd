/*
 * Wraps Unity's Social API behind one lazily made instance. Authenticate starts a single sign-in
 * and keeps its result. The report methods send achievement progress and scores only after that
 * result was success, while the two Show methods open the platform screens with no such check.
 */
using UnityEngine;

namespace Car3DParking.GameLogic
{
    /// <summary>
    /// Google Play Games through Unity's Social API: sign-in, achievements, leaderboard scores and
    /// the platform's two screens. One for the run.
    /// </summary>
    public class GameManager
    {
        private static GameManager sInstance = null;

        private bool mAuthenticating = false;
        private bool mAuthenticated = false;

        public static GameManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new GameManager();
                }
                return sInstance;
            }
        }

        public bool Authenticating
        {
            get { return mAuthenticating; }
        }

        public bool Authenticated
        {
            get { return mAuthenticated; }
        }

        /// <summary>
        /// Starts the sign-in once; Authenticating holds until the answer comes.
        /// </summary>
        public void Authenticate()
        {
            // A call while a sign-in is pending, or after one succeeded, does nothing. After a
            // failure both flags are false, so a later call tries again.
            if (mAuthenticated || mAuthenticating)
            {
                return;
            }
            mAuthenticating = true;
            // The callback clears the pending flag and stores the result, so Authenticated turns
            // true only on success.
            Social.localUser.Authenticate((bool success) => {
                mAuthenticating = false;
                mAuthenticated = success;
            });
        }

        public void UnlockAchievement(string achievementId)
        {
            // Before a successful sign-in the report is dropped, not queued, and its outcome is
            // ignored.
            if (mAuthenticated)
            {
                Social.ReportProgress(achievementId, 100.0f, (bool success) => { });
            }
        }

        public void PostToLeaderboard(string leaderboardId, int score)
        {
            if (mAuthenticated)
            {
                Social.ReportScore(score, leaderboardId, (bool success) => { });
            }
        }

        public void ShowLeaderboardUI()
        {
            Social.ShowLeaderboardUI();
        }

        public void ShowAchievementsUI()
        {
            Social.ShowAchievementsUI();
        }
    }
}
