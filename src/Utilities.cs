using UnityEngine;

public static class Utilities {

    /// <summary>
    /// Item icons are sprites in Resources under Icons/, named by their icon reference.
    /// </summary>
    public static Sprite ItemSpriteFromIconRef(string iconRef) {
        return Resources.Load<Sprite>("Icons/" + iconRef);
    }
}
