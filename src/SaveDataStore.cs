/// <summary>
/// The player's progress, kept through BuildSettings.PERSISTENT_DATA_BACKEND.
/// </summary>
public static class SaveDataStore {

    /// <summary>
    /// The game scene that a new game starts in.
    /// </summary>
    public static readonly string DEFAULT_SCENE_NAME = "Sol";

    private const string TIMES_PLAYED_KEY = "TimesPlayed";
    private const string SCENE_NAME_KEY = "SceneName";

    public static int LoadTimesPlayed() {
        return BuildSettings.PERSISTENT_DATA_BACKEND.GetInt(TIMES_PLAYED_KEY, 0);
    }

    public static void SaveTimesPlayed(int timesPlayed) {
        BuildSettings.PERSISTENT_DATA_BACKEND.SetInt(TIMES_PLAYED_KEY, timesPlayed);
    }

    public static string LoadSceneName() {
        return BuildSettings.PERSISTENT_DATA_BACKEND.GetString(SCENE_NAME_KEY, DEFAULT_SCENE_NAME);
    }
}
