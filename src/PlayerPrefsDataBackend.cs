/*
 * Implements IDataBackend by passing each call straight to PlayerPrefs. The given default comes
 * back for a key that was never set.
 */
using UnityEngine;

/// <summary>
/// Saved data kept in PlayerPrefs.
/// </summary>
public class PlayerPrefsDataBackend : IDataBackend {

    public int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);
    public void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
    public float GetFloat(string key, float defaultValue) => PlayerPrefs.GetFloat(key, defaultValue);
    public void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
    public string GetString(string key, string defaultValue) => PlayerPrefs.GetString(key, defaultValue);
    /// <summary>
    /// PlayerPrefs.DeleteAll removes every stored key, whatever prefix it has.
    /// </summary>
    public void DeleteAll() => PlayerPrefs.DeleteAll();
}
