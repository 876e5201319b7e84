/// <summary>
/// Keyed store of saved data.
/// </summary>
public interface IDataBackend {
    int GetInt(string key, int defaultValue);
    void SetInt(string key, int value);
    float GetFloat(string key, float defaultValue);
    void SetFloat(string key, float value);
    string GetString(string key, string defaultValue);
    void DeleteAll();
}
