using System.Collections.Generic;

/// <summary>
/// Builds the key-value pairs of an analytics event.
/// </summary>
public static class PairFactory {

    public static KeyValuePair<TKey, TValue> Make<TKey, TValue>(TKey key, TValue value) {
        return new KeyValuePair<TKey, TValue>(key, value);
    }
}
