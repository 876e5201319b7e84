using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// On/off setting: a label, the value and a button that toggles it and reports the change.
/// </summary>
public class Switch : SettingsInput {

    #region Inspector Configurables

    [SerializeField]
    private Button button = null;

    #endregion Inspector Configurables

    private bool value;

    #region Public Methods

    public void Initialize(string labelText, bool initialValue, UnityAction<bool> onChange = null) {
        SetLabel(labelText);
        SetValue(initialValue);
        button.SetAction(() => {
            SetValue(!value);
            onChange?.Invoke(value);
        });
    }

    public bool GetValue() {
        return value;
    }

    #endregion Public Methods

    private void SetValue(bool newValue) {
        value = newValue;
        valueText.text = value ? "ON" : "OFF";
    }
}
