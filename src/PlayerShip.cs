using UnityEngine;

/// <summary>
/// The player's ship in the game scene, with the camera that renders what is near it.
/// </summary>
public class PlayerShip : MonoBehaviour {

    public static PlayerShip Instance { get; private set; }

    #region Inspector Configurables

    [SerializeField]
    private Camera nearFieldCamera = null;

    #endregion Inspector Configurables

    public Camera NearFieldCamera => nearFieldCamera;

    #region Life Cycle

    private void Awake() {
        Instance = this;
    }

    #endregion Life Cycle
}
