/// <summary>
/// An achievement with the player's progress towards it.
/// </summary>
public class AchievementDataAndProgress {
    public readonly AchievementData AchievementData;
    public readonly int Progress;

    public bool Completed => Progress >= AchievementData.Goal;

    public AchievementDataAndProgress(AchievementData achievementData, int progress) {
        AchievementData = achievementData;
        Progress = progress;
    }
}
