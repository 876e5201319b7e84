/*
 * Shows a paged grid of achievements: every achievement reference becomes a progress record, the
 * current page's slice is written into a fixed pool of ViewAchievement widgets, and the page
 * buttons, page label and completion line are refreshed around it. Initialize must run first,
 * because it builds the model list that paging, page counting and the focus search all read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using static Extensions;

public class AchievementView : SubView {

    /// <summary>
    /// Slots shown on each page; with two layout lists of three each, a page holds 6 achievements.
    /// </summary>
    private int AchievementsPerPage => achievementListCapacity * achievementLists.Count;

    #region Inspector Configurables

    [SerializeField]
    private Button nextPageButton = null;

    [SerializeField]
    private Button prevPageButton = null;

    [SerializeField]
    private List<VerticalLayoutGroup> achievementLists = null;

    [SerializeField]
    private List<ViewAchievement> viewAchievements = null;

    [SerializeField]
    private int achievementListCapacity = 3;

    [SerializeField]
    private Text pageNumberText = null;

    [SerializeField]
    private Text completionText = null;

    #endregion Inspector Configurables

    private List<AchievementDataAndProgress> modelAchievements;
    private int page;

    public void Initialize(AchievementViewData data) {
        page = 0;
        UpdateModelAchievements();
        if (!string.IsNullOrEmpty(data.AchievementReferenceToFocus)) {
            // Jumps to the page that holds the focused achievement; this must follow
            // UpdateModelAchievements, because the search runs over the list built there.
            page = GetPageForAchievement(data.AchievementReferenceToFocus);
        }
        PopulateWithAchievements(data.AchievementReferenceToFocus);
        UpdatePageButtons();
        UpdateCompletionText();
    }

    public void GoToNextPage() {
        if (CanGoToNextPage()) {
            page++;
        }
        PopulateWithAchievements();
        UpdatePageButtons();
    }

    public void GoToPrevPage() {
        if (CanGoToPrevPage()) {
            page--;
        }
        PopulateWithAchievements();
        UpdatePageButtons();
    }

    /// <summary>
    /// Walks exactly one page of model indices and pairs each index with the widget at the same
    /// offset, so viewAchievements needs at least AchievementsPerPage entries. Slots past the last
    /// achievement are hidden, and only the widget whose reference matches the focus string is
    /// initialized as focused; paging calls pass no reference, so nothing is focused after a page
    /// change.
    /// </summary>
    private void PopulateWithAchievements(string achievementReferenceToFocus = null) {
        var startIndex = page * achievementListCapacity * achievementLists.Count;
        var endIndex = startIndex + achievementListCapacity * achievementLists.Count;
        var uiIndex = 0;
        var count = modelAchievements.Count;
        for (int i = startIndex; i < endIndex; i++) {
            if (i >= count) {
                viewAchievements[uiIndex].gameObject.SetActive(false);
            } else {
                viewAchievements[uiIndex].gameObject.SetActive(true);
                viewAchievements[uiIndex]
                    .Initialize(modelAchievements[i], achievementReferenceToFocus == modelAchievements[i].AchievementData.Reference);
            }

            uiIndex++;
        }
    }

    private bool CanGoToNextPage() {
        return page + 1 < GetTotalPages();
    }

    private bool CanGoToPrevPage() {
        return page > 0;
    }

    private void UpdatePageButtons() {
        nextPageButton.gameObject.SetActive(CanGoToNextPage());
        prevPageButton.gameObject.SetActive(CanGoToPrevPage());

        pageNumberText.text = $"PAGE: {page + 1} / {GetTotalPages()}";
    }

    private void UpdateModelAchievements() {
        modelAchievements = AchievementDataTable.GetAllReferences().Map(AchievementDataManager.GetProgress);
    }

    private void UpdateCompletionText() {
        var completionPercentage = AchievementDataManager.GetTotalCompletionPercentage();
        if (completionPercentage == 100) {
            completionText.text = $"COMPLETED: {completionPercentage}% ★";
        } else {
            completionText.text = $"COMPLETED: {completionPercentage}%";
        }
    }

    private int GetTotalPages() {
        // Rounds up so a partial page counts: 13 achievements at 6 per page give 3 pages, and an
        // empty list gives 0.
        return (int)Mathf.Ceil((float)modelAchievements.Count / AchievementsPerPage);
    }

    private int GetPageForAchievement(string reference) {
        // Converts a zero-based index to its page: index 5 gives ceil(6/6)-1 = 0, and index 6
        // gives ceil(7/6)-1 = 1.
        return (int)Mathf.Ceil((float)(IndexOfModelAchievement(reference) + 1) / AchievementsPerPage) - 1;
    }

    private int IndexOfModelAchievement(string reference) {
        for (int i = 0; i < modelAchievements.Count; i++) {
            if (modelAchievements[i].AchievementData.Reference == reference) {
                return i;
            }
        }
        // An unknown reference falls back to index 0, which lands on the first page.
        return 0;
    }
}
