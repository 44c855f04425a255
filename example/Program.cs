// The host's part: loads a scene (menu by default, or highway), runs frames at a fixed step and
// takes typed commands, one a line. See README.md for the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Length of one simulated frame, a thirtieth of a second; frames() steps the engine by it, and
    /// each input command runs exactly one such frame afterwards so the game's reaction is visible
    /// to the next command.
    /// </summary>
    public const float FRAME_TIME = 1f / 30;

    /// <summary>
    /// Cleared by the quit command or by the game's onQuit callback; it ends both the read loop in
    /// Main and any frames() loop in progress.
    /// </summary>
    static bool running = true;
    /// <summary>
    /// How many NativePhone.calls entries earlier show() calls have already printed, so each show
    /// lists only the calls made since.
    /// </summary>
    static int shownCalls;

    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "menu";
        // Must be set before Scenes.setUp, which runs GameController.init and so reads GameData
        // from PlayerPrefs.
        PlayerPrefs.filePath = Environment.GetEnvironmentVariable("GAME_SAVE") ?? "game.prefs";
        Scenes.setUp();
        Engine.onQuit = () => { Console.WriteLine("the game quit"); running = false; };
        // A scene that cannot be loaded ends the program with exit code 1 before any command is
        // read.
        if (!Engine.loadScene(scene)) return 1;
        Console.WriteLine("scene " + scene + " loaded; type help for the commands");
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            // A failing command, such as one missing its argument (w[1] out of range) or with an
            // unparseable number, prints the exception and the loop reads the next line.
            try { Console.Write(run(line.Trim())); }
            catch (Exception e) { Console.WriteLine("error: " + e); }
        }
        // Reached on quit, on the game quitting, or at end of input, so the prefs are written on
        // each normal exit.
        PlayerPrefs.Save();
        return 0;
    }

    public static void frames(float seconds)
    {
        // The 0.0001 margin absorbs the rounding of repeated float additions: wait 1 runs 30
        // steps, not 31, frames(FRAME_TIME) runs exactly one, and wait 0 runs none.
        for (float t = 0; running && t < seconds - 0.0001f; t += FRAME_TIME) Engine.step(FRAME_TIME);
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string run(string line)
    {
        // Empty entries are dropped, so repeated spaces between words do no harm.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            case "wait":
                frames(float.Parse(w[1], CultureInfo.InvariantCulture));
                return "";
            case "click":
                MyButton bt = find<MyButton>(w[1]);
                if (bt == null) return "no button " + w[1] + "\n";
                Engine.click(bt.gameObject);
                frames(FRAME_TIME);
                return "";
            case "drag":
                MySlider slider = find<MySlider>(w[1]);
                if (slider == null) return "no slider " + w[1] + "\n";
                Rect track = slider.guiTexture.GetScreenRect();
                float fraction = float.Parse(w[2], CultureInfo.InvariantCulture);
                // The pointer lands at the given fraction of the track's width from its left edge,
                // at its vertical centre; a track at x 100 with width 128 dragged to 0.5 gives x
                // 164.
                Engine.drag(slider.gameObject, new Vector3(track.x + fraction * track.width, track.center.y, 0));
                frames(FRAME_TIME);
                return "";
            case "key":
                if (w[1] != "escape") return "only key escape\n";
                Input.pressKey(KeyCode.Escape);
                frames(FRAME_TIME);
                return "";
            case "focus":
                // bool.Parse accepts only true or false in any case; any other word throws and
                // Main prints the error.
                Engine.focus(bool.Parse(w[1]));
                frames(FRAME_TIME);
                return "";
            case "show":
                return show();
            case "quit":
                running = false;
                return "";
            default:
                // Any unknown word, help included, prints the command list.
                return "commands: wait SECONDS, click NAME, drag NAME FRACTION, key escape, focus false|true, show, quit\n";
        }
    }

    static UIBase currentUI()
    {
        return UISwitcher.instance == null ? null : UISwitcher.instance.getCurrentUI(true);
    }

    /// <summary>The active widget of that name or path end, the top screen's first.</summary>
    public static T find<T>(string name) where T : Component
    {
        UIBase top = currentUI();
        var all = Engine.allObjects.Where(o => o.transform.parent == null).SelectMany(o => o.GetComponentsInChildren<T>(false));
        if (top != null) all = top.GetComponentsInChildren<T>(false).Concat(all);
        // Prefixing "/" makes the match whole names only, so "btMission" does not match
        // "xbtMission", while a path end such as "items2/btMission" still works; the top screen's
        // widgets come first, so its widget wins over a same-named one elsewhere.
        return all.FirstOrDefault(c => ("/" + path(c.transform)).EndsWith("/" + name) && c.gameObject.activeInHierarchy);
    }

    /// <summary>The object's name after its parents' names, as "chapterHolders1/items2/btMission".</summary>
    static string path(Transform t)
    {
        return t.parent == null ? t.name : path(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// The current screen, every visible text and button, the audio and animations playing, and the
    /// calls to the phone's native side since the last show.
    /// </summary>
    public static string show()
    {
        var o = new StringWriter();
        o.WriteLine("scene: " + Engine.loadedScene + ", screen: " + (currentUI() == null ? "none" : currentUI().name));
        var roots = Engine.allObjects.Where(g => g.transform.parent == null).ToList();
        foreach (GUIText t in roots.SelectMany(g => g.GetComponentsInChildren<GUIText>(false)))
        {
            // Disabled, hidden or empty texts are skipped, and line breaks print as " / " to keep
            // one line per text.
            if (t.enabled && t.gameObject.activeInHierarchy && t.text != "") o.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " / "));
        }
        var buttons = roots.SelectMany(g => g.GetComponentsInChildren<MyButton>(false)).Where(b => b.gameObject.activeInHierarchy)
            .Select(b => b.guiTexture.texture == null || b.guiTexture.texture.name == b.name ? b.name : b.name + "(" + b.guiTexture.texture.name + ")");
        o.WriteLine("  buttons: " + string.Join(" ", buttons));
        foreach (MySlider s in roots.SelectMany(g => g.GetComponentsInChildren<MySlider>(false)))
        {
            // Progress prints as a whole percent, 0.8 giving 80.
            if (s.gameObject.activeInHierarchy) o.WriteLine("  slider " + s.name + ": " + Mathf.RoundToInt(s.progress * 100));
        }
        var audio = roots.SelectMany(g => g.GetComponentsInChildren<AudioSource>(false)).Where(a => a.isPlaying && !a.mute)
            .Select(a => a.clipName + " " + Mathf.RoundToInt(a.volume * 100) + "%");
        o.WriteLine("  audio: " + string.Join(", ", audio));
        var playing = roots.SelectMany(g => g.GetComponentsInChildren<Animation>(false)).Where(a => a.isPlaying && a.gameObject.activeInHierarchy);
        o.WriteLine("  animating: " + string.Join(" ", playing.Select(a => a.name)));
        o.WriteLine("  phone calls: " + string.Join(", ", NativePhone.calls.Skip(shownCalls)));
        // Remembering the count here is what limits the next show to newer calls.
        shownCalls = NativePhone.calls.Count;
        return o.ToString();
    }
}
