using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Choice setting: a label, the value and a button that steps through the options, wrapping round.
/// </summary>
public class ValueCycler : SettingsInput {

    #region Inspector Configurables

    [SerializeField]
    private Button button = null;

    [SerializeField]
    private List<string> options = null;

    #endregion Inspector Configurables

    #region Public Methods

    public void Initialize(string labelText, string value) {
        SetLabel(labelText);
        valueText.text = value;
        button.SetAction(() => {
            valueText.text = options[(options.IndexOf(valueText.text) + 1) % options.Count];
        });
    }

    public string GetValue() {
        return valueText.text;
    }

    #endregion Public Methods
}
