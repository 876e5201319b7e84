/// <summary>
/// Fixed names of the game's content.
/// </summary>
public static class GameConfiguration {

    /// <summary>
    /// Soundtrack names, each loaded from Resources under Music/.
    /// </summary>
    public static class Music {
        public static readonly string Space1 = "Space1";
    }
}
