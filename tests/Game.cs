using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's scenes and keys.</summary>
static class Game
{
    private static bool sRegistered;

    [ModuleInitializer]
    internal static void KeepPlayerPrefsApart()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        File.Delete(file);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
    }

    public static void Frames(float seconds) { Program.Run(seconds); }

    /// <summary>Loads level 0 or 1 afresh, with no layer left open.</summary>
    public static void Load(int level)
    {
        if (!sRegistered)
            Scenes.Register();
        sRegistered = true;
        DialogCaller.Instance.Dismiss(true);
        ChoiceScreenCaller.Instance.Dismiss();
        Frames(3);
        Application.LoadLevel(level);
        PlayerLoop.RunFrame(Program.FRAME);
    }

    public static IInputReceivable TopLayer { get { return Program.OpenLayers().LastOrDefault(); } }

    public static string Text(Component layer, string objectName)
    {
        return layer.GetComponentsInChildren<tk2dTextMesh>().First(text => text.name == objectName).text;
    }

    /// <summary>The speech shown so far, with the wrapping undone.</summary>
    public static string Speech(Component dialog)
    {
        return Text(dialog, "TextObj").Replace("\n", " ");
    }

    public static Speech[] Speeches(Type dialogType) { return DialogManager.Instance.GetDialog(dialogType).Speeches; }

    /// <summary>Presses Interaction until the dialog on screen is closed.</summary>
    public static void ReadThrough()
    {
        for (int i = 0; i < 60 && DialogCaller.Instance.GetDialogOpened(); i++)
            Program.Press(KeyCode.Space);
        Assert.False(DialogCaller.Instance.GetDialogOpened());
    }

    public static NPC Townsperson<T>() where T : NPC { return Scenes.Townsfolk.OfType<T>().Single(); }

    /// <summary>Puts the detective beside the townsperson, inside its range.</summary>
    public static void StandBy(NPC townsperson)
    {
        Scenes.Detective.transform.position = townsperson.transform.position + new Vector3(0, 0, -0.6f);
        Frames(0.1f);
    }
}

static class Sounds
{
    public static AudioSource Source(string clipName)
    {
        return SoundEffectsPlayer.Instance.GetComponents<AudioSource>().First(source => source.clip.name == clipName);
    }
}
