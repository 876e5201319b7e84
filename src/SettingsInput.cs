using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the settings widgets (Switch, ValuePicker, ValueCycler): a label and the value beside it.
/// </summary>
public abstract class SettingsInput : MonoBehaviour {

    #region Inspector Configurables

    [SerializeField]
    private Text label = null;

    [SerializeField]
    protected Text valueText = null;

    #endregion Inspector Configurables

    protected void SetLabel(string labelText) {
        label.text = labelText;
    }
}
