/*
 * Fills a level-up dialog from LevelUpModalData when it opens, building three rich-text lines with
 * the Color extension: the level reached, the reward amount with its unit, and a pointer to the
 * screen where the reward is spent.
 */
using UnityEngine;
using UnityEngine.UI;

using static Extensions;

public class LevelUpModal : SubView {

    #region Inspector Configurables

    [SerializeField]
    private Text message = null;

    [SerializeField]
    private Text rewardText = null;

    [SerializeField]
    private Text rewardDescription = null;

    #endregion Inspector Configurables

    #region Life Cycle

    protected override void OnOpen(object data) {
        var viewData = data.CastToType<LevelUpModalData>();

        message.text = "You've reached " + "level ".Color(UIMessage.PURPLE) + viewData.Level.ToString().Color(UIMessage.PURPLE) + "!";
        // The amount and its label are colored separately, so the label starts with a space to
        // keep them apart.
        rewardText.text = "REWARD: ".Color(UIMessage.ORANGE) + viewData.HardCurrencyReward.ToString().Color(UIMessage.PURPLE) + " Star Chart Pieces".Color(UIMessage.PURPLE);
        rewardDescription.text = "Use these on the " + "star chart".Color(UIMessage.PURPLE) + " screen to unlock other star systems!";
    }

    #endregion Life Cycle
}
