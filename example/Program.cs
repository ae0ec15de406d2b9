// The host's part, which Unity does for the game: it loads the scenes (Scenes.cs), turns typed
// commands into the keys and mouse clicks a player makes, runs the frames, and prints what the
// screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Every simulated frame advances by this fixed step, so one second of game time is 60 frames.
    /// </summary>
    public const float FRAME = 1f / 60f;

    private const string HELP =
        "hold KEY SECONDS   hold a key down (right, left, up, down, w, a, s, d, space, e, enter, tab)\n" +
        "press KEY          press and release a key\n" +
        "click NAME         click an object of the top layer, e.g. NextButton\n" +
        "wait SECONDS       let the game run\n" +
        "help               this list\n" +
        "quit               leave";

    public static void Main()
    {
        Start();
        Console.WriteLine(Describe());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces are dropped, so "  wait   2 " gives the words wait and 2, and a blank
            // line is skipped without echo.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                // quit leaves the loop; help and unknown commands continue, so no screen follows
                // them; the others break out to the Describe call after the try.
                switch (words[0])
                {
                    case "quit": return;
                    case "help": Console.WriteLine(HELP); continue;
                    // A missing argument, as in "hold right", raises IndexOutOfRangeException on
                    // words[2]; the invariant culture reads "0.5" the same under any locale.
                    case "hold": Hold(ParseKey(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                    case "press": Press(ParseKey(words[1])); break;
                    case "click": Click(words[1]); break;
                    case "wait": Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    default: Console.WriteLine("Unknown command; type help."); continue;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("Could not read that: " + e.Message);
                continue;
            }
            Console.WriteLine(Describe());
        }
    }

    /// <summary>Registers the scenes and loads the title.</summary>
    public static void Start()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        PlayerLoop.RunFrame(FRAME);
    }

    public static void Run(float seconds)
    {
        // The frame count is seconds over FRAME, rounded, but at least one: wait 0.5 runs 30
        // frames, and wait 0 or a negative time runs 1.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FRAME)); i++)
            PlayerLoop.RunFrame(FRAME);
    }

    public static void Hold(KeyCode key, float seconds)
    {
        Input.PressKey(key);
        Run(seconds);
        Input.ReleaseKey(key);
        // One more frame after the release lets the game see the key come up before the screen is
        // described.
        Run(FRAME);
    }

    public static void Press(KeyCode key)
    {
        // The key is held for one frame and released in the next, two frames in all.
        Hold(key, FRAME);
    }

    /// <summary>Clicks the named object of the top layer through that layer's camera.</summary>
    public static void Click(string name)
    {
        // The top layer is the last of OpenLayers, the one whose enabled camera has the highest
        // depth.
        IInputReceivable top = OpenLayers().LastOrDefault();
        Transform target = top == null ? null : top.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == name);
        // A missing name is thrown as FormatException, so Main reports it and keeps reading.
        if (target == null)
            throw new FormatException("no " + name + " on the top layer");
        // Projecting through the layer's own camera puts the mouse where InputManager's ray
        // through that same camera passes through the object.
        Input.MoveMouse(top.camera.WorldToScreenPoint(target.position));
        // Down in one frame and up in the next, so InputManager runs the press action and then the
        // release action.
        Input.PressMouseButton();
        Run(FRAME);
        Input.ReleaseMouseButton();
        Run(FRAME);
    }

    public static KeyCode ParseKey(string name)
    {
        KeyCode key;
        // "enter" is mapped to Return first; otherwise matching ignores case, and "up" falls back
        // to UpArrow.
        if (name == "enter")
            return KeyCode.Return;
        if (Enum.TryParse(name, true, out key) || Enum.TryParse(name + "Arrow", true, out key))
            return key;
        throw new FormatException("unknown key " + name);
    }

    /// <summary>The layers shown, bottom first.</summary>
    public static IInputReceivable[] OpenLayers()
    {
        // Layers with disabled cameras are left out; sorting by ascending depth leaves the top
        // layer last.
        return UnityEngine.Object.FindObjectsOfType<IInputReceivable>().Where(layer => layer.camera.enabled)
            .OrderBy(layer => layer.camera.depth).ToArray();
    }

    /// <summary>Each open layer's texts, then the town around the detective.</summary>
    public static string Describe()
    {
        var screen = new StringBuilder();
        foreach (IInputReceivable layer in OpenLayers())
        {
            screen.AppendLine("[" + layer.name.Replace("(Clone)", string.Empty) + "]");
            foreach (tk2dTextMesh text in layer.GetComponentsInChildren<tk2dTextMesh>().Where(t => t.text.Length > 0))
            {
                Color c = text.color;
                // Black text, with r+g+b at most 0.001, gets no colour note; white prints as "
                // (colour 1.00, 1.00, 1.00)".
                string colour = c.r + c.g + c.b > 0.001f ? string.Format(CultureInfo.InvariantCulture, " (colour {0:F2}, {1:F2}, {2:F2})", c.r, c.g, c.b) : string.Empty;
                screen.AppendLine("  " + text.name.Replace("(Clone)", string.Empty) + colour + ": " + text.text.Replace("\n", "\n    "));
            }
        }
        // The title scene sets Detective to null, which tells the title apart from the town.
        if (Scenes.Detective == null)
            return screen.Append("Title screen: press space to play.").ToString();

        Vector3 position = Scenes.Detective.transform.position;
        // Only x and z are printed, the ground plane; y is height.
        screen.AppendFormat(CultureInfo.InvariantCulture, "Detective at ({0:F1}, {1:F1}), {2}{3}.",
            position.x, position.z, Scenes.Detective.GetComponent<tk2dSpriteAnimator>().IsPlaying("Run") ? "running" : "standing",
            Scenes.Detective.GetComponent<tk2dSprite>().FlipX ? ", facing west" : string.Empty);
        NPC near = Scenes.Townsfolk.FirstOrDefault(npc => npc.Beacon.activeSelf);
        screen.Append(near == null ? string.Empty : " Beacon over " + near.name + ".");
        // A single inactive roof object makes the roofs count as hidden.
        screen.Append(Scenes.Roofs.All(roof => roof.activeSelf) ? " Roofs shown." : " Roofs hidden.");
        string[] sounds = SoundEffectsPlayer.Instance.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
        screen.Append(sounds.Length == 0 ? string.Empty : " Sounds: " + string.Join(", ", sounds) + ".");
        return screen.ToString();
    }
}
