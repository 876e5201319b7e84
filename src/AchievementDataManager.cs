using System.Linq;

/// <summary>
/// The player's progress on the achievements, kept through BuildSettings.PERSISTENT_DATA_BACKEND.
/// </summary>
public static class AchievementDataManager {

    private const string PROGRESS_KEY_PREFIX = "AchievementProgress_";

    public static AchievementDataAndProgress GetProgress(string reference) {
        var progress = BuildSettings.PERSISTENT_DATA_BACKEND.GetInt(PROGRESS_KEY_PREFIX + reference, 0);
        return new AchievementDataAndProgress(AchievementDataTable.Get(reference), progress);
    }

    /// <summary>
    /// Whole-number percentage of the achievements completed, rounded down.
    /// </summary>
    public static int GetTotalCompletionPercentage() {
        var all = AchievementDataTable.GetAllReferences().Map(GetProgress);
        return all.Count(achievement => achievement.Completed) * 100 / all.Count;
    }
}
