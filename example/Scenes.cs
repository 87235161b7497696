// Builds the four scenes that the scripts load, as Unity's scene files would: their objects, the
// scripts' fields (private ones set by reflection, as Unity's loader does), blank art named after its
// fruit or sound, and which command presses which button.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Holds the screen that the host and tests read; Register must run before any LoadScene, as the
/// engine throws on a scene name it was not given.
/// </summary>
public static class Scenes
{
    // The loaded scene, as the player sees it.
    public static Screen Current { get; internal set; }

    public static void Register()
    {
        // Builders are lambdas, so each load makes a fresh screen, and its constructor makes it
        // Current.
        Engine.RegisterScene("Scenes/TitleScreen", () => new TitleScreen());
        // The last argument is the number of options per question: 2, 4 and 6, which give 3, 4 and
        // 6 questions.
        Engine.RegisterScene("Scenes/Easy", () => new LevelScreen("Scenes/Easy", o => o.AddComponent<GameManager>(), 2));
        Engine.RegisterScene("Scenes/Medium", () => new LevelScreen("Scenes/Medium", o => o.AddComponent<GameManagerMedium>(), 4));
        Engine.RegisterScene("Scenes/Hard", () => new LevelScreen("Scenes/Hard", o => o.AddComponent<GameManagerHard>(), 6));
    }

    /// <summary>
    /// Sounds are set during the scene build, before the engine runs Awake and Start; each clip
    /// takes its sound's name.
    /// </summary>
    internal static AudioManager Audio(params (string name, bool loop)[] sounds)
    {
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.sounds = sounds.Select(s => new Sound
        {
            name = s.name, clip = new AudioClip { name = s.name }, volume = 1f, pitch = 1f, loop = s.loop
        }).ToArray();
        return audio;
    }

    internal static Button NewButton(string name)
    {
        GameObject button = new GameObject(name);
        // The Image must sit on the same object, as Button.image looks it up there for the colour
        // that LevelScreen.Show prints.
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    internal static Text NewText(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    internal static void Set(object target, string field, object value)
    {
        // Looks only at instance fields of the target's own type, public or private; a name the
        // type lacks makes GetField return null and this call throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .SetValue(target, value);
    }
}

public abstract class Screen
{
    public readonly string scene;
    public AudioManager audio;
    /// <summary>
    /// Each entry holds the panel that must show, the button whose enabled flag gates the press
    /// (null for none), and the action to run.
    /// </summary>
    readonly List<(string command, GameObject panel, Button button, Action click)> controls =
        new List<(string, GameObject, Button, Action)>();

    protected Screen(string scene)
    {
        this.scene = scene;
        // Set during the build, so Current names the new screen before Awake and Start run.
        Scenes.Current = this;
    }

    protected void Control(string command, GameObject panel, Button button, Action click)
    {
        controls.Add((command, panel, button, click));
    }

    // Presses what the command names on a showing panel, and is false when it names nothing there.
    // As in Unity, a button that is not enabled ignores the press.
    public bool Press(string command)
    {
        // No match gives the default tuple with a null click; if a command repeats, the first
        // entry on a showing panel wins.
        var control = controls.FirstOrDefault(c => c.command == command && c.panel.activeSelf);
        if (control.click == null)
        {
            return false;
        }
        // A disabled button still returns true, so the host skips the command list; only the click
        // is lost.
        if (control.button == null || control.button.enabled)
        {
            control.click();
        }
        return true;
    }

    public string Commands => string.Join(", ", controls.Where(c => c.panel.activeSelf).Select(c => c.command));

    /// <summary>
    /// Reads each sound's source, so it is meant for use after the load has run Awake and Start.
    /// </summary>
    public string Sounds => string.Join(", ", audio.sounds.Where(s => s.source.isPlaying).Select(s => s.name));

    public abstract string Show();
}

public class TitleScreen : Screen
{
    public readonly GameObject main = new GameObject("Main");
    public readonly GameObject levels = new GameObject("Levels");
    public readonly Text toggleLabel = Scenes.NewText("Toggle label", "On");
    bool toggleOn = true;

    public TitleScreen() : base("Scenes/TitleScreen")
    {
        audio = Scenes.Audio(("TitleScreen", true), ("Ida", false), ("Volta", false));
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        // Only the main panel shows at first, so its commands are the live ones.
        levels.SetActive(false);
        ToggleTextChanger changer = toggleLabel.gameObject.AddComponent<ToggleTextChanger>();
        changer.onText = "On";
        changer.offText = "Off";

        Control("play", main, Scenes.NewButton("Play"), () => { menu.PlayIda(); Show(levels); });
        Control("quit", main, Scenes.NewButton("Quit"), menu.quit);
        // The toggle has no button, and toggleOn flips before ToggleText sees it: the first press
        // passes false, so the label reads Off.
        Control("toggle", main, null, () => changer.ToggleText(toggleOn = !toggleOn));
        Control("easy", levels, Scenes.NewButton("Easy"), () => { menu.PlayIda(); menu.playEasy(); });
        Control("medium", levels, Scenes.NewButton("Medium"), () => { menu.PlayIda(); menu.playMedium(); });
        Control("hard", levels, Scenes.NewButton("Hard"), () => { menu.PlayIda(); menu.playHard(); });
        // Each panel change plays a sound: Ida before the levels panel or a level, and Volta on
        // the way back.
        Control("back", levels, Scenes.NewButton("Back"), () => { menu.PlayVolta(); Show(main); });
    }

    void Show(GameObject panel)
    {
        main.SetActive(panel == main);
        levels.SetActive(panel == levels);
    }

    public override string Show()
    {
        return $"[{scene}] panel: {(main.activeSelf ? "main" : "levels")}, toggle: {toggleLabel.text}\n" +
            $"sounds playing: {Sounds}";
    }
}

public class LevelScreen : Screen
{
    static readonly string[] fruits = { "Apple", "Banana", "Cherry", "Grape", "Lemon", "Orange", "Pear" };
    public static readonly Color normal = Color.white, right = Color.green, wrong = Color.red;

    public readonly MonoBehaviour manager;
    public readonly GameObject jogo = new GameObject("Jogo");
    public readonly GameObject final = new GameObject("Final");
    public readonly Text pont = Scenes.NewText("pont", "0");
    public readonly Text pontFinal = Scenes.NewText("pontFinal", "0");
    public readonly RawImage[] options;
    public readonly Button[] buttons;
    public readonly VideoPlayer video = new GameObject("Video").AddComponent<VideoPlayer>();
    public readonly Button back = Scenes.NewButton("voltar");

    public LevelScreen(string scene, Func<GameObject, MonoBehaviour> addManager, int count) : base(scene)
    {
        audio = Scenes.Audio(("Gameplay", true), ("End", false), ("RightAnswer", false), ("WrongAnswer", false), ("Ida", false));
        manager = addManager(new GameObject("GameManager"));
        // The final panel starts hidden, so only the question panel's commands work until the game
        // ends.
        final.SetActive(false);
        options = Enumerable.Range(1, count).Select(i => new GameObject("op" + i).AddComponent<RawImage>()).ToArray();
        buttons = Enumerable.Range(1, count).Select(i => Scenes.NewButton("b" + i)).ToArray();

        // These Sets stand in for a scene file's values and are in place before the manager's
        // Awake and Start.
        Scenes.Set(manager, "questions", Questions(count));
        Scenes.Set(manager, "corNormal", normal);
        Scenes.Set(manager, "corCerto", right);
        Scenes.Set(manager, "corErrado", wrong);
        Scenes.Set(manager, "Jogo", jogo);
        Scenes.Set(manager, "Final", final);
        Scenes.Set(manager, "pont", pont);
        Scenes.Set(manager, "pontFinal", pontFinal);
        Scenes.Set(manager, "vid", video);
        Scenes.Set(manager, "voltar", back);
        for (int i = 1; i <= count; i++)
        {
            Scenes.Set(manager, "op" + i, options[i - 1]);
            Scenes.Set(manager, "b" + i, buttons[i - 1]);
            // For count 4 this fills op1 to op4 and b1 to b4 and adds commands "1" to "4", which
            // call button1 to button4.
            Control(i.ToString(), jogo, buttons[i - 1], Click("button" + i));
        }
        Control("play", jogo, Scenes.NewButton("Play video"), Click("playVideo"));
        Control("pause", jogo, Scenes.NewButton("Pause video"), Click("pauseVideo"));
        // back is the Button given to the manager as voltar, so the manager can disable this
        // command; the video buttons go to no field.
        Control("back", jogo, back, Click("returnMenu"));
        Control("menu", final, Scenes.NewButton("Menu"), Click("returnMenu"));
        Control("quit", final, Scenes.NewButton("Quit"), Click("quit"));
    }

    // A button's click calls the manager's method by name, as Unity's button events do.
    Action Click(string method)
    {
        // Without flags, GetMethod finds only public methods, and Invoke passes no arguments, so
        // each named method must be public and take no parameters.
        return () => manager.GetType().GetMethod(method).Invoke(manager, null);
    }

    // At least three questions, and as many as options, so the right one stands at each place.
    static Question[] Questions(int count)
    {
        // Option i of question k is fruit (i + 2k) mod 7 and the asked fruit is (k mod count + 2k)
        // mod 7, so the right answer sits at place k mod count + 1; for count 2, question 1 asks
        // Grape from Cherry and Grape, and question 2 asks Lemon from Lemon and Orange.
        return Enumerable.Range(0, Math.Max(3, count)).Select(k =>
        {
            Question question = new Question { fruit = fruits[(k % count + 2 * k) % fruits.Length] };
            // The clip has the same name as the right option's texture: the fruit's.
            question.video = new VideoClip { name = question.fruit };
            for (int i = 0; i < count; i++)
            {
                string fruit = fruits[(i + 2 * k) % fruits.Length];
                Scenes.Set(question, "option" + (i + 1), new Texture { name = fruit });
                Scenes.Set(question, "fruit" + (i + 1), fruit);
            }
            return question;
        }).ToArray();
    }

    static string Name(Color color)
    {
        // Colours compare channel by channel, so a new Color.white still names normal.
        return color == normal ? "normal" : color == right ? "right" : color == wrong ? "wrong" : color.ToString();
    }

    public override string Show()
    {
        if (final.activeSelf)
        {
            return $"[{scene}] final panel, score: {pontFinal.text}\nsounds playing: {Sounds}";
        }
        // Each line reads like "1: Apple, normal, on": the texture, the colour's name and whether
        // the button is enabled.
        IEnumerable<string> lines = options.Select((option, i) =>
            $"{i + 1}: {option.texture.name}, {Name(buttons[i].image.color)}, {(buttons[i].enabled ? "on" : "off")}");
        return $"[{scene}] score: {pont.text}\nvideo: {video.clip.name}, {(video.isPlaying ? "playing" : "paused")}\n" +
            string.Join("\n", lines) + $"\nback: {(back.enabled ? "on" : "off")}\nsounds playing: {Sounds}";
    }
}
