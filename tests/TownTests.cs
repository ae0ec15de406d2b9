/*
 * Plays the town scene through keyboard input. Space on the title loads level 1. Running brings
 * footsteps and the sprite flip, and movement stops while a layer is open. The camera follows
 * within a bound, and beacons show near townsfolk. Townsfolk open starter dialogs, roofs hide at
 * the door, and an arrest leads to the ending. Fact keys are kept in PlayerPrefs. Distances are
 * measured from the detective's start at x 7.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TownTests
{
    [Fact]
    public void SpaceOnTheTitleLoadsTheTown()
    {
        Game.Load(0);
        // The detective is absent on the title screen and present once the town has loaded.
        Assert.Null(Scenes.Detective);
        Program.Press(KeyCode.Space);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Scenes.Detective);
    }

    [Fact]
    public void HoldingRightRunsAboutAUnitASecondWithFootstepsAndLettingGoStops()
    {
        Game.Load(1);
        GameObject detective = Scenes.Detective;
        var animator = detective.GetComponent<tk2dSpriteAnimator>();
        AudioSource footsteps = Sounds.Source("sfxpassos");

        Input.PressKey(KeyCode.RightArrow);
        Game.Frames(1.5f);
        // Holding right for 1.5 s moves 1.4 to 1.6 units past the start at x 7, about one unit a
        // second.
        Assert.InRange(detective.transform.position.x - 7, 1.4f, 1.6f);
        Assert.True(animator.IsPlaying("Run"));
        Assert.True(footsteps.isPlaying && footsteps.loop);
        // Facing right leaves the sprite unflipped, and a short hold left flips it.
        Assert.False(detective.GetComponent<tk2dSprite>().FlipX);

        Input.ReleaseKey(KeyCode.RightArrow);
        Game.Frames(0.1f);
        Assert.True(animator.IsPlaying("Idle"));
        Assert.False(footsteps.isPlaying);

        Program.Hold(KeyCode.LeftArrow, 0.2f);
        Assert.True(detective.GetComponent<tk2dSprite>().FlipX);
    }

    [Fact]
    public void TheDetectiveStandsStillWhileADialogAMenuOrTheControlsAreOpen()
    {
        Game.Load(1);
        Transform detective = Scenes.Detective.transform;
        // Each open action is undone by the close action at the same index.
        Action[] opens = {
            () => DialogCaller.Instance.Call(typeof(LoverDialog10), Enums.eDialogModes.NextOk),
            () => ChoiceScreenCaller.Instance.Call(typeof(PoliceChoice02)),
            () => Program.Press(KeyCode.Tab) };
        Action[] closes = {
            () => DialogCaller.Instance.Dismiss(true),
            () => ChoiceScreenCaller.Instance.Dismiss(),
            () => Program.Press(KeyCode.Tab) };

        for (int i = 0; i < opens.Length; i++)
        {
            Vector3 before = detective.position;
            opens[i]();
            // Holding D for half a second while the layer is open must leave the detective where
            // it was.
            Program.Hold(KeyCode.D, 0.5f);
            Assert.Equal(before, detective.position);
            Game.Frames(2);
            closes[i]();
            // The wait lets the closing layer finish its exit before the next pair starts.
            Game.Frames(3);
        }
        Program.Hold(KeyCode.D, 0.5f);
        // With everything closed, D moves about 0.5 units in 0.5 s, so movement works again.
        Assert.InRange(detective.position.x - 7, 0.4f, 0.6f);
    }

    [Fact]
    public void TheCameraFollowsTheDetectiveWithinItsBounds()
    {
        Game.Load(1);
        Transform camera = Scenes.MainCamera.transform;
        Program.Hold(KeyCode.UpArrow, 1);
        // After moving up, the camera sits 4 units above and 3 units behind the detective.
        Assert.Equal(Scenes.Detective.transform.position + new Vector3(0, 4, -3), camera.position);

        Program.Hold(KeyCode.RightArrow, 4);
        Assert.True(Scenes.Detective.transform.position.x > 10);
        // Past x 10 the camera has stopped following and is held at 7.63 on x.
        Assert.Equal(7.63f, camera.position.x, 3);
    }

    [Fact]
    public void WalkingIntoARangeShowsTheBeaconAndWalkingOutHidesIt()
    {
        Game.Load(1);
        GameObject beacon = Game.Townsperson<Secretary>().Beacon;
        Assert.False(beacon.activeSelf);
        // Walking W for 2.2 s brings the detective into the secretary's range, and S for 1 s takes
        // it out.
        Program.Hold(KeyCode.W, 2.2f);
        Assert.True(beacon.activeSelf);
        Program.Hold(KeyCode.S, 1);
        Assert.False(beacon.activeSelf);
    }

    [Fact]
    public void InteractionBesideATownspersonOpensItsStarterDialog()
    {
        Game.Load(1);
        Type opened = null;
        EventHandler<DialogCaller.DialogDimissedEventArgs> record = (sender, e) => opened = e.CurrentDialogType;
        DialogCaller.Instance.DialogDismissed += record;
        try
        {
            foreach (NPC townsperson in Scenes.Townsfolk)
            {
                // Space beside each townsperson opens a dialog, and Dismiss(true) closes it so the
                // handler records which type was opened.
                Game.StandBy(townsperson);
                Program.Press(KeyCode.Space);
                DialogCaller.Instance.Dismiss(true);
                // Police02 and Madman both open NewsmanDialog01. Every other townsperson opens its
                // own type name plus Dialog01.
                string expected = townsperson is Police02 || townsperson is Madman ? "NewsmanDialog01" : townsperson.GetType().Name + "Dialog01";
                Assert.Equal(expected, opened.Name);
                Game.Frames(3);
            }
        }
        finally
        {
            DialogCaller.Instance.DialogDismissed -= record;
        }
    }

    [Fact]
    public void WalkingThroughTheDoorHidesTheRoofsAndWalkingOutShowsThemWithTheDoorSound()
    {
        Game.Load(1);
        // Holding right for 6.5 s goes through the door and hides every roof.
        Program.Hold(KeyCode.RightArrow, 6.5f);
        Assert.All(Scenes.Roofs, roof => Assert.False(roof.activeSelf));

        // After 1.1 s no door sound is playing, so the one asserted after walking back out comes
        // from leaving.
        Game.Frames(1.1f);
        Assert.False(Sounds.Source("sfxporta").isPlaying);
        Program.Hold(KeyCode.LeftArrow, 1);
        Assert.All(Scenes.Roofs, roof => Assert.True(roof.activeSelf));
        Assert.True(Sounds.Source("sfxporta").isPlaying);
    }

    [Fact]
    public void EnterBesideATownspersonPlaysThePrisonSoundAndTheEndingThenTheTownLoadsAgain()
    {
        Game.Load(1);
        Game.StandBy(Game.Townsperson<Butcher>());
        GameObject detective = Scenes.Detective;

        // Return beside the butcher plays the prison sound and opens EndingDialog.
        Program.Press(KeyCode.Return);
        Assert.True(Sounds.Source("sfxprisao").isPlaying);
        Assert.StartsWith(Game.Text(Game.TopLayer, "TextObj"), Game.Speeches(typeof(EndingDialog))[0].Text);

        // Reading the ending through reloads the town: the old detective is destroyed and a new
        // one stands at (7, 0, -2).
        Game.ReadThrough();
        Game.Frames(0.1f);
        Assert.True(detective == null);
        Assert.Equal(new Vector3(7, 0, -2), Scenes.Detective.transform.position);
    }

    [Fact]
    public void TheFactKeysAreKeptInThePlayerPrefsFileAndOneSetToOneSurvivesARestart()
    {
        string key = "FactUnlocked_" + Enums.eTownsfolkBadFacts.Butcher_CrimePast;
        PersistenceManager.Instance.SetInt(key, 1);

        // The prefs file named by PLAYERPREFS_FILE holds a key for every bad and good fact, not
        // only the one just set.
        string file = File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));
        foreach (object fact in Enum.GetValues(typeof(Enums.eTownsfolkBadFacts)).Cast<object>().Concat(Enum.GetValues(typeof(Enums.eTownsfolkGoodFacts)).Cast<object>()))
            Assert.Contains("FactUnlocked_" + fact, file);

        // After a new PersistenceManager is built, the key set to 1 still reads 1 and an untouched
        // fact reads 0.
        new PersistenceManager();
        Assert.Equal(1, PersistenceManager.Instance.GetInt(key));
        Assert.Equal(0, PersistenceManager.Instance.GetInt("FactUnlocked_" + Enums.eTownsfolkGoodFacts.Butcher_MeatDonator));
    }
}
