/// <summary>
/// Uses TitleModalView's behaviour unchanged, as a separate component type.
/// </summary>
public class RatingPromptView : TitleModalView {
}
