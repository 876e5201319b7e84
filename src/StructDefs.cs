/*
 * Declares the immutable payloads handed to the views: each field is readonly and set only in the
 * constructor. A view receives its payload as object through SubView.Open and casts it back in
 * OnOpen.
 */
using UnityEngine.Events;

public struct LevelUpModalData {
    public readonly int Level;
    public readonly int HardCurrencyReward;

    public LevelUpModalData(int level, int hardCurrencyReward) {
        Level = level;
        HardCurrencyReward = hardCurrencyReward;
    }
}

public struct GenericModalData {
    public readonly string Title;
    public readonly string Message;

    public GenericModalData(string title, string message) {
        Title = title;
        Message = message;
    }
}

public struct ConfirmationModalData {
    public readonly string Title;
    public readonly string Message;
    public readonly UnityAction OnConfirm;
    /// <summary>
    /// Bound to every cancel button of the confirmation modal.
    /// </summary>
    public readonly UnityAction OnCancel;

    public ConfirmationModalData(string title, string message, UnityAction onConfirm, UnityAction onCancel) {
        Title = title;
        Message = message;
        OnConfirm = onConfirm;
        OnCancel = onCancel;
    }
}

public struct SettingsViewData {
    public readonly UnityAction CloseButtonAction;

    public SettingsViewData(UnityAction closeButtonAction) {
        CloseButtonAction = closeButtonAction;
    }
}

public struct AchievementViewData {
    /// <summary>
    /// A null or empty reference opens the achievement view on its first page with nothing focused.
    /// </summary>
    public readonly string AchievementReferenceToFocus;

    public AchievementViewData(string achievementReferenceToFocus) {
        AchievementReferenceToFocus = achievementReferenceToFocus;
    }
}
