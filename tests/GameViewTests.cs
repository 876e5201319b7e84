/*
 * Drives the in-game views through typed commands and checks what they render: the menu, the paged
 * achievements list, the level-up, message and question modals, and the open, close and hide rules
 * the menu follows as a sub view. Achievement progress is written straight into the saved store
 * before the command that opens a view, so the view reads the chosen achievements as already
 * complete. Most checks read widget text by object path once the commands have run. The last test
 * calls the menu's methods directly to show that a call repeating the current state does nothing.
 */
using UnityEngine;
using Xunit;

public class GameViewTests : ExampleTest {

    /// <summary>
    /// Sets each reference's saved progress to that achievement's own goal, which counts it as
    /// complete.
    /// </summary>
    private static void CompleteAchievements(params string[] references) {
        foreach (var reference in references) {
            SAVED.SetInt("AchievementProgress_" + reference, AchievementDataManager.GetProgress(reference).AchievementData.Goal);
        }
    }

    [Fact]
    public void MenuShowsTheShipAndProgressAndPausesTheNearFieldCamera() {
        CompleteAchievements("FirstJump");
        var screen = Play("start", "menu");
        Assert.Contains("MenuView/shipButtonImage: image Icons/Ship_Starter\n", screen);
        // One of the seven achievements complete gives 1/7, about 0.142, shown as 0.14 on this
        // slider and as 14% in the achievements view; the paging test shows six on the first page
        // and one on the second.
        Assert.Contains("MenuView/achievementsButtonProgression: slider 0.14\n", screen);
        Assert.False(Shown("MenuView/debugButton"));
        // Opening the menu switches the near field camera off and closing it switches it back on;
        // Program.Screen prints the current state again without a new command.
        Assert.Contains("PlayerShip/nearFieldCamera: camera off\n", screen);
        Run("close menu");
        Assert.Contains("PlayerShip/nearFieldCamera: camera on\n", Program.Screen());
    }

    [Fact]
    public void AchievementsShowSixAPageWithNameAndProgress() {
        CompleteAchievements("Explorer");
        Play("start", "achievements");
        // Seven achievements at six a page give two pages, and the view opens on the first.
        Assert.Equal("PAGE: 1 / 2", TextOf("pageNumberText"));
        Assert.Equal("COMPLETED: 14%", TextOf("completionText"));
        Assert.Equal("First Jump", TextOf("list1/slot1/nameText"));
        Assert.Equal("5 / 5", TextOf("list1/slot3/progressText"));
        Assert.Equal("Collector", TextOf("list2/slot3/nameText"));
    }

    [Fact]
    public void PagingStopsAtTheEndsFocusPicksThePageAndAllCompleteGetsTheStar() {
        Play("start", "achievements");
        Assert.False(Shown("prevPageButton"));
        // The second next leaves the page at 2: the second page is the last, so its next button is
        // hidden.
        Run("next");
        Run("next");
        Assert.Equal("PAGE: 2 / 2", TextOf("pageNumberText"));
        Assert.False(Shown("nextPageButton"));
        // Only one slot is filled on the last page.
        Assert.False(Shown("list1/slot2"));
        Run("prev");
        Assert.True(Shown("list2/slot3"));
        Assert.False(Shown("prevPageButton"));
        // Naming an achievement opens the page that holds it and colours its name orange; Tycoon
        // is the first entry on the second page.
        Run("achievements Tycoon");
        Assert.Equal("PAGE: 2 / 2", TextOf("pageNumberText"));
        Assert.Equal("<color=#FF9F1C>Tycoon</color>", TextOf("list1/slot1/nameText"));
        // An unknown reference falls back to the first page with no name highlighted.
        Run("achievements Unknown");
        Assert.Equal("PAGE: 1 / 2", TextOf("pageNumberText"));
        Assert.DoesNotContain("<color", Program.Screen());
        // With every achievement complete the percentage reaches 100 and a star is appended.
        CompleteAchievements(AchievementDataTable.GetAllReferences().ToArray());
        Run("achievements");
        Assert.Equal("COMPLETED: 100% ★", TextOf("completionText"));
    }

    [Fact]
    public void LevelUpShowsTheLevelAndTheReward() {
        Play("start", "levelup 5 3");
        // Each coloured fragment carries its own colour tag, so the level number is wrapped apart
        // from the word level.
        Assert.Equal("You've reached <color=#A463F2>level </color><color=#A463F2>5</color>!", TextOf("LevelUpModal/message"));
        Assert.Equal("<color=#FF9F1C>REWARD: </color><color=#A463F2>3</color><color=#A463F2> Star Chart Pieces</color>", TextOf("rewardText"));
        Assert.Equal("Use these on the <color=#A463F2>star chart</color> screen to unlock other star systems!", TextOf("rewardDescription"));
    }

    [Fact]
    public void MessageShowsTheTitleUpperCasedAndTheText() {
        // The text before the bar becomes the title and the text after it the message.
        Play("start", "message Hull breach|Return to base");
        Assert.Equal("HULL BREACH", TextOf("GenericModal/title"));
        Assert.Equal("Return to base", TextOf("GenericModal/message"));
    }

    [Fact]
    public void AskShowsTheQuestionAndBothAnswersCloseIt() {
        Play("start", "ask Leave orbit?|Fuel is low");
        Assert.Equal("LEAVE ORBIT?", TextOf("BackButtonModal/title"));
        Assert.Equal("Fuel is low", TextOf("BackButtonModal/message"));
        // Confirm and cancel both close the modal; asking again after the confirm shows it can be
        // reopened.
        Run("click confirmButton");
        Assert.False(Shown("BackButtonModal"));
        Run("ask Leave orbit?|Fuel is low");
        Run("click cancelButton");
        Assert.False(Shown("BackButtonModal"));
    }

    [Fact]
    public void SubViewActsOnceOnEachStateAndSortsOnItsLayer() {
        Play("start", "menu");
        var menu = GameObject.Find("MenuView").GetComponent<MenuView>();
        var camera = PlayerShip.Instance.NearFieldCamera;
        // The menu is already open, so forcing the camera on shows that a second Open is ignored:
        // an Open that ran would switch it off.
        camera.enabled = true;
        menu.Open(null);
        Assert.True(camera.enabled);
        var content = GameObject.Find("MenuView/hideableContent");
        menu.HideContent();
        Assert.False(content.activeSelf);
        content.SetActive(true);
        // The view remembers that it already hid the content, so a second HideContent leaves
        // content that was switched back on by hand; UnhideContent below behaves the same way.
        menu.HideContent();
        Assert.True(content.activeSelf);
        menu.UnhideContent();
        content.SetActive(false);
        menu.UnhideContent();
        Assert.False(content.activeSelf);
        // Puts the canvas on the SubViews sorting layer with order 5 and turns on overrideSorting.
        menu.SetSortOrder(5);
        var canvas = GameObject.Find("MenuView/canvas").GetComponent<Canvas>();
        Assert.True(canvas.overrideSorting);
        Assert.Equal(("SubViews", 5), (canvas.sortingLayerName, canvas.sortingOrder));
        menu.Close();
        camera.enabled = false;
        // The first Close switched the camera back on; once it is forced off, a second Close
        // leaves it off.
        menu.Close();
        Assert.False(camera.enabled);
        // Opening again shows the content even though it was left inactive.
        menu.Open(null);
        Assert.True(content.activeSelf);
    }
}
