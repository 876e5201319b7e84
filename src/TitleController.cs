/*
 * Runs the title screen: it exposes itself as a static instance, tracks with one flag each which
 * overlay is open, and opens or closes the settings view, confirmation modal, extras, credits,
 * privacy and rating views. The settings view and confirmation modal are instantiated from prefabs
 * on first use and reused after that. The Escape key, which Unity also reports for the Android
 * back button, closes the topmost tracked overlay in a fixed order and quits when none is open. It
 * also starts the game from the saved scene and opens external links chosen by the build platform.
 */
using UnityEngine;
using UnityEngine.UI;

using static BuildSettings;
using static GameConfiguration;

public class TitleController : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake; SettingsView reaches ShowConfirmationModal, CloseSettingsView and
    /// CloseConfirmationModal through it.
    /// </summary>
    public static TitleController Instance { get; private set; }

    public static readonly string TITLE_SCENE_NAME = "Title";

    #region Inspector Configurables

    [SerializeField]
    private Image fadeInOverlay = null;

    [SerializeField]
    private Text startButtonText = null;

    [SerializeField]
    private Text footerText = null;

    [SerializeField]
    private ExtrasView extrasModal = null;

    [SerializeField]
    private RatingPromptView ratingModal = null;

    [SerializeField]
    private CreditsView creditsModal = null;

    [SerializeField]
    private PrivacyView privacyModal = null;

    [SerializeField]
    private GameObject instantiatedSettingsViewContainer = null;

    [SerializeField]
    private GameObject titleHideableContent = null;

    [SerializeField]
    private SettingsView settingsViewPrefab = null;

    [SerializeField]
    private GameObject instantiatedConfirmationModalContainer = null;

    [SerializeField]
    private ConfirmationModal confirmationModalPrefab = null;

    #endregion Inspector Configurables

    private SettingsView settingsView;

    private ConfirmationModal confirmationModal;
    private bool confirmationModalOpen;
    private bool settingsViewOpen;
    private bool extrasModalOpen;
    private bool creditsModalOpen;
    private bool privacyModalOpen;
    private bool ratingModalOpen;

    private bool backAlreadyDown;

    /// <summary>
    /// Play count loaded in Start; it picks the start button label, and the game entry path stores
    /// it plus one.
    /// </summary>
    private int timesPlayed;

    #region Public Methods

    public void LoadIntoGame() {
        var savedScene = SaveDataStore.LoadSceneName();
        // Stores the incremented count before the transition, so a count of 2 read at start is
        // saved and logged as 3.
        SaveDataStore.SaveTimesPlayed(timesPlayed + 1);
        GTAnalytics.Log("TitleStartButtonClick", PairFactory.Make<string, object>("times_played", timesPlayed + 1));
        LevelManager.Instance.TransitionToOrFromTitle(savedScene);
    }

    public void OpenSettingsView() {
        settingsViewOpen = true;
        titleHideableContent.SetActive(false);
        instantiatedSettingsViewContainer.gameObject.SetActive(true);

        // The settings view is created once under its container and reused on later openings.
        if (settingsView == null) {
            settingsView = Instantiate(settingsViewPrefab, instantiatedSettingsViewContainer.transform, false);
        }

        settingsView.Open(
            new SettingsViewData(
                closeButtonAction: () => {
                    CloseSettingsView();
                }));
    }

    public void CloseSettingsView() {
        settingsViewOpen = false;
        settingsView.Close();
        instantiatedSettingsViewContainer.gameObject.SetActive(false);
        titleHideableContent.SetActive(true);
    }

    public void ShowConfirmationModal(string title, string message, UnityEngine.Events.UnityAction onConfirm) {
        confirmationModalOpen = true;
        instantiatedConfirmationModalContainer.gameObject.SetActive(true);

        if (confirmationModal == null) {
            confirmationModal = Instantiate(confirmationModalPrefab, instantiatedConfirmationModalContainer.transform, false);
        }

        var viewData = new ConfirmationModalData(
            title: title,
            message: message,
            onConfirm: () => {
                CloseConfirmationModal();
                onConfirm();
            },
            onCancel: () => {
                CloseConfirmationModal();
            });
        confirmationModal.Open(viewData);
    }

    public void CloseConfirmationModal() {
        confirmationModalOpen = false;
        confirmationModal.Close();
        instantiatedConfirmationModalContainer.gameObject.SetActive(false);
    }

    public void OpenExtrasModal() {
        extrasModalOpen = true;
        extrasModal.Initialize(() => {
            titleHideableContent.SetActive(true);
            extrasModalOpen = false;
        });
        // Extras is the only one of these four views that hides the title content, and its close
        // callback restores it.
        titleHideableContent.SetActive(false);
        extrasModal.gameObject.SetActive(true);
    }

    public void OpenCreditsModal() {
        creditsModalOpen = true;
        creditsModal.Initialize(() => {
            creditsModalOpen = false;
        });
        creditsModal.gameObject.SetActive(true);
    }

    public void OpenPrivacyModal() {
        privacyModalOpen = true;
        privacyModal.Initialize(() => {
            privacyModalOpen = false;
        });
        privacyModal.gameObject.SetActive(true);
    }

    public void OpenRatingModal() {
        ratingModalOpen = true;
        ratingModal.Initialize(() => {
            ratingModalOpen = false;
        });
        ratingModal.gameObject.SetActive(true);
    }

    public void Quit() {
        Application.Quit();
    }

    public void MailDeveloper() {
        Application.OpenURL(HELP_EMAIL);
    }

    public void OpenReactionLab2Link() {
        Application.OpenURL(PLATFORM == BuildHelper.Platform.Amazon ? AMAZON_RL2_LINK : GOOGLE_PLAY_RL2_LINK);
    }

    public void OpenRatingLink() {
        // Both the enable flag and the URL are chosen by platform, so with that platform's rating
        // flag off nothing opens.
        if (PLATFORM == BuildHelper.Platform.Amazon ? AMAZON_RATING_ENABLED : GOOGLE_PLAY_RATING_ENABLED) {
            Application.OpenURL(PLATFORM == BuildHelper.Platform.Amazon ? AMAZON_RATING_URL : GOOGLE_PLAY_RATING_URL);
        }
    }

    #endregion Public Methods

    #region Private Methods

    private void OnAndroidBack() {
        // Closes one overlay per press, in the order confirmation, settings, credits, privacy,
        // rating, then extras; with none of them open, the application quits.
        if (confirmationModalOpen) {
            confirmationModalOpen = false;
            CloseConfirmationModal();
        } else if (settingsViewOpen) {
            settingsViewOpen = false;
            CloseSettingsView();
        } else if (creditsModalOpen) {
            creditsModalOpen = false;
            creditsModal.Close();
        } else if (privacyModalOpen) {
            privacyModalOpen = false;
            privacyModal.Close();
        } else if (ratingModalOpen) {
            ratingModalOpen = false;
            ratingModal.Close();
        } else if (extrasModalOpen) {
            extrasModalOpen = false;
            extrasModal.Close();
        } else {
            Debug.Log("Application Quit Called");
            Application.Quit();
        }
    }

    #endregion Private Methods

    #region Life Cycle

    private void Update() {
        // The back action fires once when Escape goes down and again only after the key has been
        // released, because holding the key keeps backAlreadyDown set.
        if (!Input.GetKey(KeyCode.Escape)) {
            backAlreadyDown = false;
        }
        if (!backAlreadyDown && Input.GetKey(KeyCode.Escape)) {
            backAlreadyDown = true;
            OnAndroidBack();
        }
    }

    private void Start() {
        fadeInOverlay.gameObject.SetActive(true);
        // Settings are loaded here, before any settings view can open and read them.
        SettingsDataStore.Load();
        AudioManager.Instance.SetBaseSoundtrackLayers(Music.Space1);
        timesPlayed = SaveDataStore.LoadTimesPlayed();
        startButtonText.text = timesPlayed > 0 ? "RESUME" : "START";

        var debugBuildString = DEBUG_BUILD ? " | DEBUG BUILD" : string.Empty;
        // The footer joins the year, the version, the platform string and a debug marker that
        // appears only when DEBUG_BUILD is set.
        footerText.text = "© " + CURRENT_YEAR + " Example Studio | " + VERSION_STRING + "-" + BuildHelper.PlatformString + debugBuildString;
    }

    private void Awake() {
        Instance = GetComponent<TitleController>();
    }

    #endregion Life Cycle
}
