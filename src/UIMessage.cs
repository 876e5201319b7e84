/// <summary>
/// Rich-text colours for the text shown in the views.
/// </summary>
public static class UIMessage {
    public static readonly string PURPLE = "#A463F2";
    public static readonly string ORANGE = "#FF9F1C";
}
