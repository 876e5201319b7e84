/*
 * Binds the settings controls to SettingsDataStore: opening stretches the view over its parent,
 * loads every control from the store and shows the clear-data button only on the title scene;
 * closing writes every control back and saves. SaveInputValues always writes all seven values at
 * once, so a change handler on any one control persists the whole form.
 */
using UnityEngine;
using UnityEngine.UI;

using static UnitConversionsHelper;

public class SettingsView : SubView {

    #region Inspector Configurables

    [SerializeField]
    private Button closeButton = null;

    [SerializeField]
    private Switch enableMusic = null;

    [SerializeField]
    private Switch enableSFX = null;

    [SerializeField]
    private ValuePicker lookSensitivity = null;

    [SerializeField]
    private Switch invertY = null;

    [SerializeField]
    private ValueCycler units = null;

    [SerializeField]
    private ValueCycler unitsScale = null;

    [SerializeField]
    private ValueCycler graphicsMode = null;

    [SerializeField]
    private Button clearDataButton = null;

    #endregion Inspector Configurables

    #region Life Cycle

    protected override void OnOpen(object data) {
        var viewData = data.CastToType<SettingsViewData>();
        closeButton.SetAction(viewData.CloseButtonAction);
        // Zeroing position, both offsets and the scale makes the instantiated rect match its
        // anchors exactly, whatever the prefab placement was.
        transform.position = Vector3.zero;
        transform.localScale = Vector3.one;
        var rectTransform = GetComponent<RectTransform>();
        rectTransform.offsetMax = Vector2.zero;
        rectTransform.offsetMin = Vector2.zero;
        SetUpInputs();
        SetUpClearDataButton();
    }

    protected override void OnClose() {
        SaveInputValues();
    }

    #endregion Life Cycle

    #region Public Methods

    public void ResetToDefaults() {
        // The controls are reloaded so that they show the restored values.
        SettingsDataStore.SetToDefaults();
        SetUpInputs();
    }

    #endregion Public Methods

    #region Private Methods

    private void SetUpClearDataButton() {
        // Clearing data is offered only on the title scene, where TitleController.Instance hosts
        // the confirmation modal that this button opens.
        if (LevelManager.Instance.CurrentSceneName != TitleController.TITLE_SCENE_NAME) {
            clearDataButton.gameObject.SetActive(false);
            return;
        }
        clearDataButton.gameObject.SetActive(true);
        clearDataButton.SetAction(() => {
            TitleController.Instance.ShowConfirmationModal(
            "Clear Data?",
            "Are you sure you want to clear all saved data? You will not be able to reverse this action.",
            () => {
                // Both overlays are closed before the backend is wiped, and the transition to the
                // title scene follows, so the scene starts again over the emptied data.
                TitleController.Instance.CloseConfirmationModal();
                TitleController.Instance.CloseSettingsView();
                BuildSettings.PERSISTENT_DATA_BACKEND.DeleteAll();
                LevelManager.Instance.TransitionToOrFromTitle(TitleController.TITLE_SCENE_NAME);
            });
        });
    }

    private void SetUpInputs() {
        enableMusic.Initialize(
            "ENABLE MUSIC:",
            SettingsDataStore.EnableMusic,
            (enabled) => {
                // Saving waits for the end of the frame; when enabling, the soundtrack resumes
                // only after that save, while disabling stops it at once.
                if (enabled) {
                    this.OnEndOfFrame(() => {
                        SaveInputValues();
                        AudioManager.Instance.ResumeSoundtrackIfStopped();
                    });
                } else {
                    AudioManager.Instance.StopSoundtrack();
                    this.OnEndOfFrame(() => {
                        SaveInputValues();
                    });
                }
            });
        enableSFX.Initialize(
            "ENABLE SFX:",
            SettingsDataStore.EnableSFX,
            (enabled) => {
                this.OnEndOfFrame(() => {
                    SaveInputValues();
                });
            });
        lookSensitivity.Initialize(
            "LOOK SENSITIVITY:",
            SettingsDataStore.LookSensitivity,
            2f,
            20f,
            360f);
        // The switch shows the inverse of InvertY and SaveInputValues inverts it back, so these
        // two places must change together.
        invertY.Initialize(
            "INVERT Y AXIS:",
            !SettingsDataStore.InvertY);
        // Units round-trip as the strings METRIC and IMPERIAL; on save, any value other than
        // METRIC is stored as imperial.
        units.Initialize(
            "UNITS: ",
            SettingsDataStore.MetricUnits ? "METRIC" : "IMPERIAL");
        unitsScale.Initialize(
            "DISTANCE SCALE: ",
            SettingsDataStore.GetUnitsScaleString());
        graphicsMode.Initialize(
            "GRAPHICS QUALITY: ",
            SettingsDataStore.GetGraphicsModeString());
    }

    private void SaveInputValues() {
        SettingsDataStore.EnableMusic = enableMusic.GetValue();
        SettingsDataStore.EnableSFX = enableSFX.GetValue();
        SettingsDataStore.LookSensitivity = lookSensitivity.GetFloatValue();
        SettingsDataStore.InvertY = !invertY.GetValue();
        SettingsDataStore.MetricUnits = units.GetValue() == "METRIC";
        SettingsDataStore.SetUnitsScaleByString(unitsScale.GetValue());
        SettingsDataStore.SetGraphicsModeByString(graphicsMode.GetValue());
        // Persists the store only after every field is assigned; scale and graphics mode are
        // parsed back from the strings their cyclers display.
        SettingsDataStore.Save();
    }

    #endregion Private Methods
}
