/*
 * A number setting whose minus and plus buttons move the value by a fixed step, clamped to the
 * bounds. Each step rewrites the shown text.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Number setting: a label, the value and -/+ buttons that step it within its bounds.
/// </summary>
public class ValuePicker : SettingsInput {

    #region Inspector Configurables

    [SerializeField]
    private Button minusButton = null;

    [SerializeField]
    private Button plusButton = null;

    #endregion Inspector Configurables

    private float value;

    #region Public Methods

    public void Initialize(string labelText, float initialValue, float step, float min, float max) {
        SetLabel(labelText);
        // The initial value is shown as given; only button steps are clamped.
        SetValue(initialValue);
        // With value 95, step 10 and bounds 0 to 100, plus gives Clamp(105) = 100 and minus gives
        // 85.
        minusButton.SetAction(() => SetValue(Math.Clamp(value - step, min, max)));
        plusButton.SetAction(() => SetValue(Math.Clamp(value + step, min, max)));
    }

    public float GetFloatValue() {
        return value;
    }

    #endregion Public Methods

    private void SetValue(float newValue) {
        value = newValue;
        valueText.text = value.ToString();
    }
}
