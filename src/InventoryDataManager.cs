/// <summary>
/// The player's items, kept through BuildSettings.PERSISTENT_DATA_BACKEND.
/// </summary>
public static class InventoryDataManager {

    /// <summary>
    /// The ship a new game starts with.
    /// </summary>
    public static readonly string DEFAULT_SHIP_REFERENCE = "Ship_Starter";

    private const string EQUIPPED_SHIP_KEY = "EquippedShipReference";

    public static string EquippedShipReference => BuildSettings.PERSISTENT_DATA_BACKEND.GetString(EQUIPPED_SHIP_KEY, DEFAULT_SHIP_REFERENCE);
}
