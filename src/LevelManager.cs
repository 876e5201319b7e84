using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between the title scene and the game's scenes.
/// </summary>
public class LevelManager : MonoBehaviour {

    public static LevelManager Instance { get; private set; }

    public string CurrentSceneName => SceneManager.GetActiveScene().name;

    #region Public Methods

    public void TransitionToOrFromTitle(string sceneName) {
        SceneManager.LoadScene(sceneName);
    }

    #endregion Public Methods

    #region Life Cycle

    private void Awake() {
        Instance = this;
    }

    #endregion Life Cycle
}
