using UnityEngine;

/// <summary>
/// The game's shared state across scenes: the park mode, car, level and play state, with the saved
/// scores and the seconds each level allows. All static, so it lasts for the run.
/// </summary>
public class AppManager
{
    // Park modes; each is also the name of the mode's level scene.
    public const string Blocks_Value = "Blocks";
    public const string Cars_Value = "Cars";
    public const string Cones_Value = "Cones";
    public const string Plaza_Value = "Plaza";

    public const int Total_Games_Levels = 30;

    public const int OneStarValue = 1;
    public const int TwoStarValue = 2;
    public const int ThreeStarValue = 3;

    public enum GameState
    {
        Play,
        Pause,
        Crashed,
        TimeOver,
        Completed
    }

    public static GameState GState;
    public static bool IS_Trailer_Playing;
    public static Color CarColor = Color.white;

    /// <summary>
    /// In the order of the mode screen's grid, so the grid index picks the mode and its counter is
    /// the index + 1.
    /// </summary>
    private static string[] ParkModes = { Blocks_Value, Cars_Value, Cones_Value, Plaza_Value };
    private static int mParkMode = 0;
    private static string mCarTag = "Aventador";
    private static int mCurrentLevel = 1;

    // Seconds allowed for each level, level 1 first.
    private static float[] BlockLevelTimers = { 90, 90, 90, 95, 95, 95, 100, 100, 100, 105, 105, 105, 110, 110, 110, 115, 115, 115, 120, 120, 120, 125, 125, 125, 130, 130, 130, 135, 135, 135 };
    private static float[] CarsLevelTimers = { 80, 80, 85, 85, 90, 90, 95, 95, 100, 100, 105, 105, 110, 110, 115, 115, 120, 120, 125, 125, 130, 130, 135, 135, 140, 140, 145, 145, 150, 150 };
    private static float[] ConesLevelTimers = { 100, 100, 100, 100, 105, 105, 105, 105, 110, 110, 110, 110, 115, 115, 115, 115, 120, 120, 120, 120, 125, 125, 125, 125, 130, 130, 130, 130, 135, 135 };
    private static float[] PlazaLevelTimers = { 120, 120, 120, 125, 125, 125, 130, 130, 130, 135, 135, 135, 140, 140, 140, 145, 145, 145, 150, 150, 150, 155, 155, 155, 160, 160, 160, 165, 165, 165 };

    public static void setParkModes(int mode)
    {
        mParkMode = mode;
    }

    public static string getParkMode()
    {
        return ParkModes[mParkMode];
    }

    public static int getModesLevelsUnlockCounter()
    {
        return mParkMode + 1;
    }

    public static string getCarTag()
    {
        return mCarTag;
    }

    public static void setCarTag(string carTag)
    {
        mCarTag = carTag;
    }

    public static int getCurrentLevel()
    {
        return mCurrentLevel;
    }

    public static void setCurrentLevel(int level)
    {
        mCurrentLevel = level;
    }

    /// <summary>
    /// Saved under "<mode>_<car>_Level_<level>", the key the level list reads for its stars.
    /// </summary>
    public static void setLevelScore(int score)
    {
        PlayerPrefs.SetInt(getLevelKey(mCurrentLevel), score);
        PlayerPrefs.Save();
    }

    public static int getLevelScore(int level)
    {
        return PlayerPrefs.GetInt(getLevelKey(level), 0);
    }

    public static int getLevelHighestScore()
    {
        return PlayerPrefs.GetInt(getLevelKey(mCurrentLevel) + "_Highest", 0);
    }

    public static void setLevelHighestScore(int score)
    {
        PlayerPrefs.SetInt(getLevelKey(mCurrentLevel) + "_Highest", score);
        PlayerPrefs.Save();
    }

    private static string getLevelKey(int level)
    {
        return getParkMode() + "_" + mCarTag + "_Level_" + level;
    }

    /// <summary>
    /// Stars for a score, on the level list's bands: 15, 30 and 60 seconds left.
    /// </summary>
    public static int getLevelStar(int score, int level)
    {
        if (score >= 60)
        {
            return ThreeStarValue;
        }
        if (score >= 30)
        {
            return TwoStarValue;
        }
        if (score >= 15)
        {
            return OneStarValue;
        }
        return 0;
    }

    public static float getBlockLevelTimer(int level)
    {
        return BlockLevelTimers[level - 1];
    }

    public static float getCarsLevelTimer(int level)
    {
        return CarsLevelTimers[level - 1];
    }

    public static float getConesLevelTimer(int level)
    {
        return ConesLevelTimers[level - 1];
    }

    public static float getPlazaLevelTimer(int level)
    {
        return PlazaLevelTimers[level - 1];
    }
}
