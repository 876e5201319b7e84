/// <summary>
/// The store a build is made for, and its platform string as the title footer shows it.
/// </summary>
public static class BuildHelper {

    public enum Platform { GooglePlay, Amazon }

    public static string PlatformString => BuildSettings.PLATFORM == Platform.Amazon
        ? BuildSettings.AMAZON_PLATFORM_STRING
        : BuildSettings.GOOGLE_PLAY_PLATFORM_STRING;
}
