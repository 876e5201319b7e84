/*
 * Checks the settings view opened from the Title scene: its labels, how each widget changes its
 * value, when changes reach the saved store, reset to defaults and the clear-data flow with its
 * confirmation modal. The saved store is not cleared between Play calls in one test, so a later
 * Play is a new run that reads what the earlier one saved. The music test runs commands one at a
 * time to catch the gap between a click and the next frame, when the change has taken effect but
 * is not yet saved.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : ExampleTest {

    /// <summary>
    /// Each pair names a widget and the text its valueText must show.
    /// </summary>
    private static void AssertValues(params (string input, string value)[] inputs) {
        foreach (var (input, value) in inputs) {
            Assert.Equal(value, TextOf(input + "/valueText"));
        }
    }

    [Fact]
    public void SettingsShowTheStoreAndCloseSavesEveryValue() {
        Play("settings");
        Assert.False(Shown("startButtonText"));
        // Labels are compared exactly, so the trailing spaces on the last three count.
        Assert.Equal("ENABLE MUSIC:|ENABLE SFX:|LOOK SENSITIVITY:|INVERT Y AXIS:|UNITS: |DISTANCE SCALE: |GRAPHICS QUALITY: ",
            string.Join("|", new[] { "enableMusic", "enableSFX", "lookSensitivity", "invertY", "units", "unitsScale", "graphicsMode" }
                .Map(input => TextOf(input + "/label"))));
        var changed = new[] { ("lookSensitivity", "102"), ("invertY", "OFF"), ("units", "IMPERIAL"), ("unitsScale", "COMPRESSED"), ("graphicsMode", "LOW") };
        // Closing saves every changed value: the second Play shows them when settings reopens in
        // the same run, the third in a new run that only the saved store links to the earlier one.
        Play("settings", "click lookSensitivity/plusButton", "click invertY", "click units", "click unitsScale", "click graphicsMode",
            "click closeButton", "settings");
        AssertValues(changed);
        Play("settings");
        AssertValues(changed);
    }

    [Fact]
    public void WidgetsToggleStepWithinBoundsAndWrap() {
        // Invert Y starts ON, so the first click turns it OFF and the next turns it back ON.
        Play("settings", "click invertY");
        AssertValues(("invertY", "OFF"));
        Run("click invertY");
        AssertValues(("invertY", "ON"));
        // The value settles at 20 here and at 360 after the next loop, going no further past
        // either bound.
        for (var press = 0; press < 41; press++) {
            Run("click lookSensitivity/minusButton");
        }
        AssertValues(("lookSensitivity", "20"));
        for (var press = 0; press < 171; press++) {
            Run("click lookSensitivity/plusButton");
        }
        AssertValues(("lookSensitivity", "360"));
        // Graphics mode moves one option per click, to LOW and then MEDIUM.
        Run("click graphicsMode");
        AssertValues(("graphicsMode", "LOW"));
        Run("click graphicsMode");
        AssertValues(("graphicsMode", "MEDIUM"));
    }

    [Fact]
    public void MusicStopsAtOnceAndResumesOnlyAfterTheSave() {
        Play("settings");
        Assert.True(Program.Execute("click enableMusic"));
        Assert.Contains("AudioManager: stopped\n", Program.Screen());
        // -1 marks an unset key: the click has already stopped the music, but nothing is saved
        // until the frame runs.
        Assert.Equal(-1, SAVED.GetInt("EnableMusic", -1));
        Application.RunFrame();
        Assert.Equal(0, SAVED.GetInt("EnableMusic", -1));
        // Turning music back on does not restart it at once; the next frame saves 1 and only then
        // does the music play.
        Assert.True(Program.Execute("click enableMusic"));
        Assert.Contains("AudioManager: stopped\n", Program.Screen());
        Application.RunFrame();
        Assert.Equal(1, SAVED.GetInt("EnableMusic", -1));
        Assert.Contains("AudioManager: playing Music/Space1\n", Program.Screen());
        // EnableSFX already reads 1 before its own frame, so the earlier save wrote it along with
        // EnableMusic; the SFX change itself is saved a frame later, as the music one was.
        Assert.True(Program.Execute("click enableSFX"));
        Assert.Equal(1, SAVED.GetInt("EnableSFX", -1));
        Application.RunFrame();
        Assert.Equal(0, SAVED.GetInt("EnableSFX", -1));
    }

    [Fact]
    public void ResetPutsTheDefaultsIntoTheStoreAndTheWidgets() {
        // Units are saved as IMPERIAL first, so the METRIC shown after reset comes from the
        // defaults, and closing writes it back as MetricUnits 1.
        Play("settings", "click units", "click closeButton", "settings", "reset");
        AssertValues(("units", "METRIC"));
        Run("click closeButton");
        Assert.Equal(1, SAVED.GetInt("MetricUnits", -1));
    }

    [Fact]
    public void ClearDataAsksThenDeletesEverythingAndReloadsTheTitle() {
        // Start then title counts one play, so the saved play count shows whether the data
        // survived.
        Play("start", "title", "settings", "click units", "click clearDataButton");
        Assert.Equal("CLEAR DATA?", TextOf("confirmationModalPrefab/title"));
        Assert.StartsWith("Are you sure you want to clear all saved data?", TextOf("confirmationModalPrefab/message"));
        Run("click cancelButton");
        Assert.False(Shown("confirmationModalPrefab"));
        Assert.Equal(1, SaveDataStore.LoadTimesPlayed());
        Run("click clearDataButton");
        Run("click confirmButton");
        // After confirming, the count is 0, the title is reloaded showing START again, and the
        // saved IMPERIAL units are gone.
        Assert.Equal(0, SaveDataStore.LoadTimesPlayed());
        Assert.Equal("START", TextOf("startButtonText"));
        Run("settings");
        AssertValues(("units", "METRIC"));
    }

    [Fact]
    public void EveryCancelButtonOfTheConfirmationModalClosesIt() {
        // The close icon cancels like the cancel button and leaves the settings view open.
        Play("settings", "click clearDataButton", "click closeIcon");
        Assert.False(Shown("confirmationModalPrefab"));
        Assert.True(Shown("settingsViewPrefab"));
    }

    [Fact]
    public void ClearDataIsHiddenOutsideTheTitleScene() {
        Play("start");
        var settings = new GameObject("settings").AddComponent<SettingsView>();
        // Built by hand after the scene left Title, the view shows its close button but not the
        // clear-data button.
        settings.Open(new SettingsViewData(null));
        Assert.True(Shown("settings/closeButton"));
        Assert.False(Shown("settings/clearDataButton"));
    }
}
