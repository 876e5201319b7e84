/// <summary>
/// Unit conversions for shown distances: the distance scales that the settings offer.
/// </summary>
public static class UnitConversionsHelper {

    public enum DistanceScale { Realistic, Compressed }
}
