// The typed commands of the host: taps, keys, waits, triggers, the flags and preferences that the
// driving outside these scripts sets, and what a player would see. README.md lists them.
using System;
using System.Linq;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Every frame the host runs lasts this long, so scripts see Time.deltaTime as 0.02 times
    /// Time.timeScale.
    /// </summary>
    public const float Frame = 0.02f;

    /// <summary>Runs one command; each but show, prefs and state is followed by one frame.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            // Do returns false for commands that only print and for those that run their own
            // frames, such as key and wait.
            if (Do(words)) Player.Frame(Frame);
        }
        catch (Exception e)
        {
            // A missing word, a number that does not parse or an exception from a script is
            // printed here, and the read loop goes on.
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
    }

    static bool Do(string[] words)
    {
        switch (words[0])
        {
            case "tap":
                // A fourth word that parses as an int is passed as an int, and any other fourth
                // word as a string; with no fourth word the argument is null.
                object argument = words.Length < 4 ? null : int.TryParse(words[3], out var number) ? number : words[3];
                Active(words[1])?.SendMessage(words[2], argument);
                return true;
            case "key":
                Player.Frame(Frame, Enum.Parse<KeyCode>(words[1]));
                return false;
            case "wait":
                // Starting at half a frame gives whole frames without float drift: wait 0.1 runs
                // at 0.01, 0.03, 0.05, 0.07 and 0.09, which is five frames.
                for (float waited = Frame / 2; waited < float.Parse(words[1]); waited += Frame) Player.Frame(Frame);
                return false;
            case "enter":
            case "exit":
                var other = Active(words[2]);
                // Both objects must be active, and the trigger method gets the second one's
                // Collider, or null if it has none.
                if (other != null) Active(words[1])?.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
                return true;
            case "set":
                var field = typeof(GameManager).GetField(words[1]);
                if (field == null) Console.WriteLine("no GameManager field " + words[1]);
                else field.SetValue(GameManager.Instance, Convert.ChangeType(words[2], field.FieldType));
                return true;
            case "pref":
                Player.prefs.TryGetValue(words[1], out var stored);
                // A key already held as a float stays a float, and a new key is an int only if the
                // value parses as one; an existing int key given 0.5 throws in int.Parse.
                if (stored is float || stored == null && !int.TryParse(words[2], out _)) PlayerPrefs.SetFloat(words[1], float.Parse(words[2]));
                else PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                return true;
            case "show":
                Show(words[1]);
                return false;
            case "prefs":
                foreach (var pref in Player.prefs) Console.WriteLine($"{pref.Key} = {pref.Value}");
                return false;
            case "state":
                foreach (var member in typeof(GameManager).GetFields()) Console.WriteLine($"{member.Name} = {member.GetValue(GameManager.Instance)}");
                return false;
            default:
                Console.WriteLine("unknown command " + words[0]);
                return false;
        }
    }

    /// <summary>
    /// A miss is printed, and the null makes the caller do nothing, though a frame still runs.
    /// </summary>
    static GameObject Active(string name)
    {
        var found = GameObject.Find(name);
        if (found == null) Console.WriteLine("no active object " + name);
        return found;
    }

    static void Show(string name)
    {
        // Unlike Active, this also finds inactive objects but prefers an active one; the sort is
        // stable, so ties keep creation order.
        var found = Player.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        var t = found.transform;
        var seen = $"{name}: {(found.activeInHierarchy ? "active" : "inactive")}, position {t.position}, local {t.localPosition}, scale {t.localScale}";
        if (found.renderer != null) seen += ", renderer " + (found.renderer.enabled ? "on" : "off");
        if (found.audio != null) seen += ", sound " + (found.audio.isPlaying ? "playing" : "stopped");
        if (found.animation != null) seen += ", animation " + (found.animation.isPlaying ? "playing" : "stopped");
        if (found.GetComponent<tk2dTextMesh>() != null) seen += ", text " + found.GetComponent<tk2dTextMesh>().text;
        Console.WriteLine(seen);
    }
}
