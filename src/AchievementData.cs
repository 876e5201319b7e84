/// <summary>
/// One achievement of the table: its reference, its shown name and the progress that completes it.
/// </summary>
public class AchievementData {
    public readonly string Reference;
    public readonly string Name;
    public readonly int Goal;

    public AchievementData(string reference, string name, int goal) {
        Reference = reference;
        Name = name;
        Goal = goal;
    }
}
