using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One achievement slot of AchievementView: the name, in colour when focused, and the progress.
/// </summary>
public class ViewAchievement : MonoBehaviour {

    #region Inspector Configurables

    [SerializeField]
    private Text nameText = null;

    [SerializeField]
    private Text progressText = null;

    #endregion Inspector Configurables

    public void Initialize(AchievementDataAndProgress achievement, bool focused) {
        var achievementName = achievement.AchievementData.Name;
        nameText.text = focused ? achievementName.Color(UIMessage.ORANGE) : achievementName;
        progressText.text = achievement.Progress + " / " + achievement.AchievementData.Goal;
    }
}
