/*
 * Holds the player's settings as static properties and moves them to and from the data backend,
 * using the property names as keys. Load resets every property to its default first, then reads
 * each key with that default as fallback, so an unsaved key keeps its default. Booleans are stored
 * as 1 or 0 and enums as their int values. The string helpers turn the two enums into upper-case
 * names and back for the settings widgets.
 */
using System;

using static UnitConversionsHelper;

/// <summary>
/// The player's settings, kept through BuildSettings.PERSISTENT_DATA_BACKEND. Load fills them, with
/// the defaults for what was never saved.
/// </summary>
public static class SettingsDataStore {

    public enum GraphicsQuality { Low, Medium, High }

    public static bool EnableMusic { get; set; }
    public static bool EnableSFX { get; set; }
    public static float LookSensitivity { get; set; }
    public static bool InvertY { get; set; }
    public static bool MetricUnits { get; set; }
    public static DistanceScale UnitsScale { get; set; }
    public static GraphicsQuality GraphicsMode { get; set; }

    private static IDataBackend Backend => BuildSettings.PERSISTENT_DATA_BACKEND;

    #region Public Methods

    public static void SetToDefaults() {
        EnableMusic = true;
        EnableSFX = true;
        LookSensitivity = 100f;
        InvertY = false;
        MetricUnits = true;
        UnitsScale = DistanceScale.Realistic;
        GraphicsMode = GraphicsQuality.High;
    }

    public static void Load() {
        SetToDefaults();
        EnableMusic = GetBool(nameof(EnableMusic), EnableMusic);
        EnableSFX = GetBool(nameof(EnableSFX), EnableSFX);
        LookSensitivity = Backend.GetFloat(nameof(LookSensitivity), LookSensitivity);
        InvertY = GetBool(nameof(InvertY), InvertY);
        MetricUnits = GetBool(nameof(MetricUnits), MetricUnits);
        // Realistic is stored as 0 and Compressed as 1. The stored int is cast back without a
        // range check.
        UnitsScale = (DistanceScale)Backend.GetInt(nameof(UnitsScale), (int)UnitsScale);
        GraphicsMode = (GraphicsQuality)Backend.GetInt(nameof(GraphicsMode), (int)GraphicsMode);
    }

    public static void Save() {
        SetBool(nameof(EnableMusic), EnableMusic);
        SetBool(nameof(EnableSFX), EnableSFX);
        Backend.SetFloat(nameof(LookSensitivity), LookSensitivity);
        SetBool(nameof(InvertY), InvertY);
        SetBool(nameof(MetricUnits), MetricUnits);
        Backend.SetInt(nameof(UnitsScale), (int)UnitsScale);
        Backend.SetInt(nameof(GraphicsMode), (int)GraphicsMode);
    }

    public static string GetUnitsScaleString() {
        // For example, Realistic becomes "REALISTIC".
        return UnitsScale.ToString().ToUpper();
    }

    public static void SetUnitsScaleByString(string value) {
        // ignoreCase is true, so "COMPRESSED" parses to Compressed. A name that is not in the enum
        // makes Enum.Parse throw.
        UnitsScale = Enum.Parse<DistanceScale>(value, true);
    }

    public static string GetGraphicsModeString() {
        return GraphicsMode.ToString().ToUpper();
    }

    public static void SetGraphicsModeByString(string value) {
        GraphicsMode = Enum.Parse<GraphicsQuality>(value, true);
    }

    #endregion Public Methods

    #region Private Methods

    private static bool GetBool(string key, bool defaultValue) {
        // Any stored int other than 1 reads as false; for example, 2 gives false.
        return Backend.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    private static void SetBool(string key, bool value) {
        Backend.SetInt(key, value ? 1 : 0);
    }

    #endregion Private Methods
}
