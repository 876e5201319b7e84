/// <summary>
/// Holds fixed build-time values read elsewhere: a debug flag, the footer year and version strings,
/// the target platform, the persistent data backend instance, and for each store a platform string,
/// a rating link, a rating switch and the link opened by OpenReactionLab2Link, plus a help mailto
/// target. TitleController chooses between the two store sets by comparing PLATFORM with
/// BuildHelper.Platform.Amazon.
/// </summary>
public static class BuildSettings {
    public static readonly bool DEBUG_BUILD = false;
    public static readonly string CURRENT_YEAR = "2019";
    public static readonly string VERSION_STRING = "v1.0.1-2";
    public static readonly BuildHelper.Platform PLATFORM = BuildHelper.Platform.GooglePlay;
    public static readonly IDataBackend PERSISTENT_DATA_BACKEND = new PlayerPrefsDataBackend();

    public static readonly string GOOGLE_PLAY_PLATFORM_STRING = "GPLAY";
    public static readonly string GOOGLE_PLAY_RATING_URL = "https://play.google.com/store/apps/details?id=com.example.galaxytrader";
    public static readonly bool GOOGLE_PLAY_RATING_ENABLED = true;
    public static readonly string GOOGLE_PLAY_RL2_LINK = "https://play.google.com/store/apps/details?id=com.example.reactionlab2";

    public static readonly string AMAZON_PLATFORM_STRING = "AMZN";
    public static readonly string AMAZON_RATING_URL = "";
    public static readonly bool AMAZON_RATING_ENABLED = false;
    public static readonly string AMAZON_RL2_LINK = "https://www.amazon.com/Example-ReactionLab-2/dp/B000000000";

    public static readonly string HELP_EMAIL = "mailto:support@studio.example";
}
