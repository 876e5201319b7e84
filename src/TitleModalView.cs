using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Base of the small title modals that TitleController opens. Close hides the modal and calls the
/// onClose given to Initialize.
/// </summary>
public class TitleModalView : MonoBehaviour {

    private UnityAction onClose;

    public void Initialize(UnityAction onClose) {
        this.onClose = onClose;
    }

    public void Close() {
        gameObject.SetActive(false);
        onClose();
    }
}
