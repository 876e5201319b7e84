// The start: plays Unity's part. It builds the scenes that the editor would hold with the game's real
// classes, runs the frames and turns typed commands into taps and keys, printing the screen after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Feeds typed commands to the game's scripts and prints the active scene after every accepted
/// command.
/// </summary>
public static class Program {

    /// <summary>
    /// Printed whenever Execute returns false. The bare words work in the Title scene; the other
    /// commands take an argument after one space.
    /// </summary>
    public const string USAGE = "usage: start settings extras credits privacy rate ratelink mail rl2 quit reset back | click PATH"
        + " | menu | achievements [REF] | next | prev | levelup LEVEL REWARD | message T|X | ask T|X | close VIEW | title";

    /// <summary>
    /// Used only while no game views exist and only for a bare word. Each entry calls the
    /// TitleController method that the matching button would call.
    /// </summary>
    private static readonly Dictionary<string, Action<TitleController>> TITLE_BUTTONS = new() {
        ["start"] = title => title.LoadIntoGame(),
        ["settings"] = title => title.OpenSettingsView(),
        ["extras"] = title => title.OpenExtrasModal(),
        ["credits"] = title => title.OpenCreditsModal(),
        ["privacy"] = title => title.OpenPrivacyModal(),
        ["rate"] = title => title.OpenRatingModal(),
        ["ratelink"] = title => title.OpenRatingLink(),
        ["mail"] = title => title.MailDeveloper(),
        ["rl2"] = title => title.OpenReactionLab2Link(),
        ["quit"] = title => title.Quit(),
    };

    // The game scene's views by the name that `close` takes; empty in the Title scene.
    private static readonly Dictionary<string, SubView> views = new();

    /// <summary>
    /// Set through Application.quitting, which Application.Quit raises. It ends Run's loop before
    /// another frame runs.
    /// </summary>
    private static bool quit;

    /// <summary>
    /// Subscribed once, so every LoadScene, including LevelManager's, rebuilds the new scene
    /// through Build.
    /// </summary>
    static Program() {
        SceneManager.sceneLoaded += Build;
        Application.quitting += () => quit = true;
    }

    public static void Main() {
        Run(Console.In);
    }

    // Loads the Title scene, then runs one command a line until the end of input or quit.
    public static void Run(TextReader input) {
        // Reset so that Run can be called again after a quit.
        quit = false;
        // LoadScene raises sceneLoaded, so Build has filled the Title scene before the first frame
        // runs Start.
        SceneManager.LoadScene(TitleController.TITLE_SCENE_NAME);
        Application.RunFrame();
        Console.Write(Screen());
        string line;
        // A rejected command prints USAGE and runs no frame.
        while (!quit && (line = input.ReadLine()) != null) {
            if (!Execute(line)) {
                Console.WriteLine(USAGE);
            } else if (!quit) {
                Application.RunFrame();
                Console.Write(Screen());
            }
        }
    }

    // Does what the command's tap or key does; false for a command that is unknown here.
    public static bool Execute(string line) {
        // Only the first space splits. "levelup 3 50" gives "levelup" and "3 50", and "message
        // Hi|there" gives texts "Hi" and "there".
        var words = line.Trim().Split(' ', 2);
        var argument = words.ElementAtOrDefault(1) ?? "";
        var texts = argument.Split('|');
        // Only BuildGame fills views, and Build empties it on every load, so a non-empty map means
        // the game scene is active.
        var inGame = views.Count > 0;
        // This is null in the Title scene; every case that uses it checks inGame first.
        var achievements = views.GetValueOrDefault("achievements") as AchievementView;
        if (!inGame && argument == "" && TITLE_BUTTONS.TryGetValue(words[0], out var tap)) {
            tap(TitleController.Instance);
            return true;
        }
        switch (words[0]) {
            case "back":
                // Escape is held for one extra frame so that Update code polling Input.GetKey sees
                // it. It is then released so the frame Run runs afterwards does not see it again.
                Input.SetKey(KeyCode.Escape, true);
                Application.RunFrame();
                Input.SetKey(KeyCode.Escape, false);
                break;
            // If the path names no active object, or nothing at or under it has a Button, the
            // guard fails and the command counts as unknown.
            case "click" when FindButton(argument) is Button button:
                button.onClick.Invoke();
                break;
            // Found only while the settings view is active, since Find skips hidden objects.
            case "reset" when GameObject.Find("settingsViewPrefab") is GameObject settings:
                settings.GetComponent<SettingsView>().ResetToDefaults();
                break;
            case "menu" when inGame:
                views["menu"].Open(null);
                break;
            case "achievements" when inGame:
                achievements.Open(null);
                achievements.Initialize(new AchievementViewData(argument));
                break;
            // Paging works only while the achievement view is shown; otherwise the command is
            // unknown.
            case "next" when inGame && achievements.gameObject.activeSelf:
                achievements.GoToNextPage();
                break;
            case "prev" when inGame && achievements.gameObject.activeSelf:
                achievements.GoToPrevPage();
                break;
            // "levelup 3 50" matches with level 3 and reward 50. "levelup 3" fails the pattern,
            // and "levelup x 50" fails the parse, so both fall to default.
            case "levelup" when inGame && argument.Split(' ') is [var level, var reward]
                    && int.TryParse(level, out var levelNumber) && int.TryParse(reward, out var rewardNumber):
                views["levelup"].Open(new LevelUpModalData(levelNumber, rewardNumber));
                break;
            case "message" when inGame && texts.Length == 2:
                views["message"].Open(new GenericModalData(texts[0], texts[1]));
                break;
            case "ask" when inGame && texts.Length == 2:
                var ask = views["ask"];
                // Both actions passed are the modal's own Close, so either choice just hides it.
                ask.Open(new ConfirmationModalData(texts[0], texts[1], ask.Close, ask.Close));
                break;
            case "close" when views.ContainsKey(argument):
                views[argument].Close();
                break;
            case "title" when inGame:
                // The load raises sceneLoaded and Build empties views, so later commands act on
                // the Title scene.
                LevelManager.Instance.TransitionToOrFromTitle(TitleController.TITLE_SCENE_NAME);
                break;
            default:
                return false;
        }
        return true;
    }

    // Under the scene's name, each active Text, Slider, Image, Camera and AudioSource with its path.
    public static string Screen() {
        // Each line holds an object's path and Describe's text. An object with two described
        // components gives two lines, and undescribed components give none.
        var scene = SceneManager.GetActiveScene();
        return "--- " + scene.name + " ---\n" + string.Concat(scene.GetActiveObjects().SelectMany(entry => entry.gameObject
            .GetComponents<Component>().Select(Describe).Where(state => state != null).Select(state => entry.path + ": " + state + "\n")));
    }

    /// <summary>
    /// Returns null for any other component, so Screen drops it. An AudioSource's clip name is read
    /// only while it plays.
    /// </summary>
    private static string Describe(Component component) {
        return component switch {
            Text text => text.text,
            Slider slider => "slider " + slider.value,
            Image image => "image " + (image.sprite?.name ?? "none"),
            Camera camera => "camera " + (camera.enabled ? "on" : "off"),
            AudioSource audio => audio.isPlaying ? "playing " + audio.clip.name : "stopped",
            _ => null,
        };
    }

    // The first active Button at or under the active object that the path names.
    private static Button FindButton(string path) {
        // When nothing matches, target is null, no object qualifies and the result is null.
        var target = GameObject.Find(path);
        return SceneManager.GetActiveScene().GetActiveObjects().Select(entry => entry.gameObject)
            .Where(gameObject => IsAtOrUnder(gameObject.transform, target))
            .Select(gameObject => gameObject.GetComponent<Button>()).FirstOrDefault(button => button);
    }

    private static bool IsAtOrUnder(Transform transform, GameObject target) {
        // Climbs parents until the root's null parent ends the recursion through Object's bool
        // conversion.
        return transform && (transform.gameObject == target || IsAtOrUnder(transform.parent, target));
    }

    #region Scenes

    private static void Build(Scene scene) {
        // views is static and outlives scenes, so it is emptied before the new scene's views are
        // added.
        views.Clear();
        // New objects join the scene LoadScene has just made active, so each scene gets its own
        // managers; their Awake sets the static Instance.
        new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        if (scene.name == TitleController.TITLE_SCENE_NAME) {
            BuildTitle();
        } else {
            BuildGame();
        }
    }

    // TitleController with what its scene data sets; what starts hidden is hidden.
    private static void BuildTitle() {
        // AddComponent gives every null serialized Object field a child named after that field.
        // The Find calls below look up those children.
        new GameObject("TitleController").AddComponent<TitleController>();
        var modal = GameObject.Find("confirmationModalPrefab");
        // List fields are not Object types, so AddComponent leaves them null; SetField supplies
        // new buttons instead.
        SetField(modal.GetComponent<ConfirmationModal>(), "cancelButtons",
            new List<Button> { AddChild<Button>(modal, "cancelButton"), AddChild<Button>(modal, "closeIcon") });
        // The scale and graphics options match the upper-case names from SettingsDataStore, so
        // ValueCycler's IndexOf finds the current value. For example, from HIGH, (2 + 1) % 3 = 0
        // gives LOW.
        foreach (var (cycler, options) in new[] { ("units", "METRIC IMPERIAL"), ("unitsScale", "REALISTIC COMPRESSED"), ("graphicsMode", "LOW MEDIUM HIGH") }) {
            SetField(GameObject.Find(cycler).GetComponent<ValueCycler>(), "options", options.Split(' ').ToList());
        }
        var content = GameObject.Find("titleHideableContent").transform;
        // Moved under titleHideableContent so that hiding it hides them too, since Walk skips the
        // children of an inactive object.
        GameObject.Find("startButtonText").transform.parent = content;
        GameObject.Find("footerText").transform.parent = content;
        foreach (var hidden in new[] { "extrasModal", "creditsModal", "privacyModal", "ratingModal", "instantiatedSettingsViewContainer",
                "instantiatedConfirmationModalContainer", "settingsViewPrefab", "confirmationModalPrefab" }) {
            // Find sees only active objects, so each one is found before it is hidden.
            GameObject.Find(hidden).SetActive(false);
        }
    }

    // The saved game scene: the player ship and the in-game views, hidden until opened.
    private static void BuildGame() {
        new GameObject("PlayerShip").AddComponent<PlayerShip>();
        views["menu"] = AddView<MenuView>("MenuView");
        var achievements = AddView<AchievementView>("AchievementView");
        var lists = new List<VerticalLayoutGroup>();
        var slots = new List<ViewAchievement>();
        // Two lists of three slots give six slots, for example AchievementView/list2/slot3.
        // lists[^1] is the list just added.
        for (var list = 1; list <= 2; list++) {
            lists.Add(AddChild<VerticalLayoutGroup>(achievements.gameObject, "list" + list));
            for (var slot = 1; slot <= 3; slot++) {
                slots.Add(AddChild<ViewAchievement>(lists[^1].gameObject, "slot" + slot));
            }
        }
        SetField(achievements, "achievementLists", lists);
        SetField(achievements, "viewAchievements", slots);
        views["achievements"] = achievements;
        views["levelup"] = AddView<LevelUpModal>("LevelUpModal");
        views["message"] = AddView<GenericModal>("GenericModal");
        var ask = AddView<BackButtonModal>("BackButtonModal");
        SetField(ask, "cancelButtons", new List<Button> { AddChild<Button>(ask.gameObject, "cancelButton") });
        views["ask"] = ask;
    }

    private static T AddView<T>(string name) where T : SubView {
        // Awake runs while the object is still active. Hiding it afterwards keeps the view out of
        // Screen and FindButton until it is opened.
        var view = new GameObject(name).AddComponent<T>();
        view.gameObject.SetActive(false);
        return view;
    }

    private static T AddChild<T>(GameObject parent, string name) where T : Component {
        var child = new GameObject(name);
        // The child is created at the scene root, and the parent setter takes it out of roots. The
        // component is added after the move, so the children made for its own fields sit under it.
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }

    // Scene data that the stand-in leaves to the scene: a serialized list, found in the base classes too.
    private static void SetField(object target, string name, object value) {
        FieldInfo field = null;
        // GetField with NonPublic does not return private fields declared on base classes, so the
        // loop climbs BaseType until it finds the declaring type.
        for (var type = target.GetType(); field == null; type = type.BaseType) {
            field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
        field.SetValue(target, value);
    }

    #endregion Scenes
}
