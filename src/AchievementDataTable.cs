/*
 * Holds the fixed list of seven achievements in display order. It offers lookups by reference,
 * which AchievementDataManager uses to pair each achievement with its saved progress.
 */
using System.Collections.Generic;

/// <summary>
/// The game's achievements, in the order they are shown.
/// </summary>
public static class AchievementDataTable {

    /// <summary>
    /// The order here is the display order. With seven entries, two completed gives 2 * 100 / 7 =
    /// 28 in GetTotalCompletionPercentage.
    /// </summary>
    private static readonly List<AchievementData> ACHIEVEMENTS = new List<AchievementData> {
        new AchievementData("FirstJump", "First Jump", 1),
        new AchievementData("FirstTrade", "First Trade", 1),
        new AchievementData("Explorer", "Explorer", 5),
        new AchievementData("Trader", "Trader", 50),
        new AchievementData("Veteran", "Veteran", 20),
        new AchievementData("Collector", "Collector", 12),
        new AchievementData("Tycoon", "Tycoon", 100),
    };

    public static List<string> GetAllReferences() {
        return ACHIEVEMENTS.Map(achievement => achievement.Reference);
    }

    public static AchievementData Get(string reference) {
        // List.Find returns null for a reference not in the table.
        return ACHIEVEMENTS.Find(achievement => achievement.Reference == reference);
    }
}
