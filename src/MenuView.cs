/*
 * Refreshes the menu each time it opens: the debug button follows the build flag, the ship button
 * shows the equipped ship's icon, and the achievements slider shows overall completion. Rendering
 * on the ship's near-field camera is paused while the menu is open and resumed when it closes.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MenuView : SubView {

    #region Inspector Configurables

    [SerializeField]
    private Image shipButtonImage = null;

    [SerializeField]
    private Slider achievementsButtonProgression = null;

    [SerializeField]
    private GameObject debugButton = null;

    #endregion Inspector Configurables

    #region Life Cycle

    protected override void OnOpen(object data) {
        debugButton.gameObject.SetActive(BuildSettings.DEBUG_BUILD);
        UpdateShipButtonImage();
        UpdateAchievementsButtonProgression();
        PlayerShip.Instance.NearFieldCamera.PauseRendering();
    }

    protected override void OnClose() {
        PlayerShip.Instance.NearFieldCamera.ResumeRendering();
    }

    #endregion Life Cycle

    #region Public Methods

    public void UpdateShipButtonImage() {
        shipButtonImage.sprite = Utilities.ItemSpriteFromIconRef(InventoryDataManager.EquippedShipReference);
    }

    public void UpdateAchievementsButtonProgression() {
        // Scales the percentage to a fraction, so 50 percent becomes 0.5.
        achievementsButtonProgression.value = AchievementDataManager.GetTotalCompletionPercentage() / 100f;
    }

    #endregion Public Methods
}
