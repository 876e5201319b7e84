/*
 * Checks the Title scene: its start button and footer, music, the start flow into the saved scene,
 * how the extras, credits, privacy and rating modals stack, how back and Escape close them, and
 * the commands that quit, open links or are not understood. A test can call Play more than once;
 * the saved store carries over, so a later run sees what an earlier one saved.
 */
using UnityEngine;
using Xunit;

public class TitleTests : ExampleTest {

    [Fact]
    public void StartShowsStartTheFooterAndPlaysMusicOnlyWhileEnabled() {
        var screen = Play();
        Assert.Contains("startButtonText: START\n", screen);
        Assert.Contains("footerText: © 2019 Example Studio | v1.0.1-2-GPLAY\n", screen);
        Assert.Contains("AudioManager: playing Music/Space1\n", screen);
        // Saved before the second Play, so that run loads the title with music off.
        SAVED.SetInt("EnableMusic", 0);
        Assert.Contains("AudioManager: stopped\n", Play());
    }

    [Fact]
    public void StartCountsThePlaySendsTheEventAndLoadsTheSavedScene() {
        // Start counts the play, sends the count with the event and loads the saved Sol scene;
        // back on the title the button then reads RESUME.
        var output = Play("start", "title");
        Assert.Contains("analytics TitleStartButtonClick times_played=1\n--- Sol ---", output);
        Assert.Equal("RESUME", TextOf("startButtonText"));
    }

    [Fact]
    public void ExtrasAloneHidesTheTitleContentUntilItCloses() {
        Play("extras");
        Assert.True(Shown("extrasModal"));
        Assert.False(Shown("startButtonText"));
        Run("back");
        Assert.False(Shown("extrasModal"));
        Assert.True(Shown("startButtonText"));
        // Credits, privacy and rating opened without extras leave the title content shown.
        Play("credits", "privacy", "rate");
        Assert.True(Shown("creditsModal") && Shown("privacyModal") && Shown("ratingModal") && Shown("startButtonText"));
    }

    [Fact]
    public void BackClosesTheTopMostOnePerPressThenQuits() {
        // Opened in this order, they close in reverse, one per back press.
        Play("extras", "rate", "privacy", "credits", "settings", "click clearDataButton");
        foreach (var open in new[] { "instantiatedConfirmationModalContainer", "instantiatedSettingsViewContainer",
                "creditsModal", "privacyModal", "ratingModal", "extrasModal" }) {
            Assert.True(Shown(open));
            Run("back");
            Assert.False(Shown(open));
        }
        Play("credits", "privacy");
        // Holding Escape across two frames closes only the top modal, credits.
        Input.SetKey(KeyCode.Escape, true);
        Application.RunFrame();
        Application.RunFrame();
        Input.SetKey(KeyCode.Escape, false);
        Assert.False(Shown("creditsModal"));
        Assert.True(Shown("privacyModal"));
        // A new run starts with nothing open, so back quits and settings never runs.
        Assert.DoesNotContain("ENABLE MUSIC", Play("back", "settings"));
    }

    [Fact]
    public void QuitEndsTheProgram() {
        Assert.DoesNotContain("ENABLE MUSIC", Play("quit", "settings"));
    }

    [Fact]
    public void LinksOpenTheHelpMailAndThePlatformsPages() {
        var output = Play("mail", "rl2", "ratelink");
        Assert.Contains("open mailto:support@studio.example\n", output);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.reactionlab2\n", output);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.galaxytrader\n", output);
    }

    [Fact]
    public void UnknownCommandPrintsUsageAndChangesNothing() {
        // The Title scene refuses menu and the click names no object; each prints usage, and the
        // title header appears once, so neither reloaded the scene.
        var output = Play("menu", "click nowhere");
        Assert.Equal(2, output.Split("usage:").Length - 1);
        Assert.Single(output.Split("--- Title ---")[1..]);
    }
}
