/*
 * Drives the dialog, choice and controls layers through real input in the town scene, level 1.
 * Dialogs open when a townsperson is interacted with or when DialogCaller is called. They are read
 * with Space or mouse clicks, and their text is compared with the Speech entries of the dialog
 * type. The menu after PoliceDialog02 is read line by line and moved through with the arrow keys.
 * Tests wait a few seconds after closing a layer because the layer lives on while it slides out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void TalkingTypesTheSpeechAndInteractionCompletesItThenMovesOn()
    {
        Game.Load(1);
        Speech[] speeches = Game.Speeches(typeof(SecretaryDialog01));
        // Interacting with the secretary opens SecretaryDialog01, whose speeches were read first
        // for comparison.
        Game.Townsperson<Secretary>().Interact();
        Game.Frames(0.2f);

        var dialog = Assert.IsType<DialogScreen>(Game.TopLayer);
        string typed = Game.Speech(dialog);
        // After 0.2 s only part of the first speech is typed: at least 4 characters and fewer than
        // the whole text.
        Assert.InRange(typed.Length, 4, speeches[0].Text.Length - 1);
        // xUnit's StartsWith takes the expected prefix first, so this checks that the typed text
        // is a prefix of the full speech.
        Assert.StartsWith(typed, speeches[0].Text);
        Assert.Equal(Strings.CHARACTERS_NAMES[speeches[0].Character], Game.Text(dialog, "CharNameObj"));
        Assert.Equal(Strings.CHARACTERS_ROLES[speeches[0].Character], Game.Text(dialog, "CharRoleObj"));

        // The first Space completes the typing at once, and the second moves on to the next
        // speech.
        Program.Press(KeyCode.Space);
        Assert.Equal(speeches[0].Text, Game.Speech(dialog));

        Program.Press(KeyCode.Space);
        Game.Frames(0.1f);
        Assert.StartsWith(Game.Speech(dialog), speeches[1].Text);
        Assert.Equal(Strings.CHARACTERS_NAMES[speeches[1].Character], Game.Text(dialog, "CharNameObj"));

        // Two seconds after reading to the end the layer is destroyed, and Unity's overloaded ==
        // makes the destroyed component equal null.
        Game.ReadThrough();
        Game.Frames(2);
        Assert.True(dialog == null);
    }

    [Fact]
    public void TheQuestionsFollowTheDialogAndUpDownWrapAndInteractionOpensThePickedOne()
    {
        Game.Load(1);
        // Ending PoliceDialog02 is expected to bring up the PoliceChoice02 menu.
        DialogCaller.Instance.Call(typeof(PoliceDialog02), Enums.eDialogModes.NextOk);
        Game.ReadThrough();
        Game.Frames(2);

        var menu = Assert.IsType<ChoiceScreen>(Game.TopLayer);
        Choice[] choices = ChoicesManager.Instance.GetMultipleChoice(typeof(PoliceChoice02)).mChoices;
        // Text meshes are sorted from highest on screen to lowest so each index matches the choice
        // order. Line breaks added for wrapping become spaces again before comparing.
        tk2dTextMesh[] lines = menu.GetComponentsInChildren<tk2dTextMesh>().OrderByDescending(line => line.transform.position.y).ToArray();
        Assert.Equal(choices.Select(choice => choice.Text), lines.Select(line => line.text.Replace("\n", " ")));
        // The highlighted line is the one not drawn in black, and -1 would mean none is
        // highlighted.
        Func<int> highlighted = () => Array.FindIndex(lines, line => line.color != Color.black);

        Assert.Equal(0, highlighted());
        Program.Press(KeyCode.DownArrow);
        Assert.Equal(1, highlighted());
        Program.Press(KeyCode.UpArrow);
        Program.Press(KeyCode.UpArrow);
        Assert.Equal(lines.Length - 1, highlighted());
        Program.Press(KeyCode.DownArrow);
        Assert.Equal(0, highlighted());

        // S moves the highlight down like DownArrow, so Space picks choice 1 and opens its
        // following dialog.
        Program.Press(KeyCode.S);
        Program.Press(KeyCode.Space);
        Game.Frames(0.2f);
        var dialog = Assert.IsType<DialogScreen>(Game.TopLayer);
        Assert.StartsWith(Game.Speech(dialog), Game.Speeches(choices[1].FollowingDialogType)[0].Text);
        Game.Frames(2);
        Assert.True(menu == null);
        Assert.False(ChoiceScreenCaller.Instance.GetLayerOpened());
    }

    [Fact]
    public void ADialogWithoutQuestionsClosesAndNothingOpens()
    {
        Game.Load(1);
        DialogCaller.Instance.Call(typeof(LoverDialog10), Enums.eDialogModes.NextOk);
        Game.ReadThrough();
        Game.Frames(3);
        // LoverDialog10 leads to no menu, so once it closes no layer remains open.
        Assert.Empty(Program.OpenLayers());
        Assert.False(ChoiceScreenCaller.Instance.GetLayerOpened());
    }

    [Fact]
    public void MouseButtonsAdvanceAndCompleteButNotDuringATransition()
    {
        Game.Load(1);
        Speech[] speeches = Game.Speeches(typeof(WifeDialog06));
        DialogCaller.Instance.Call(typeof(WifeDialog06), Enums.eDialogModes.NextOk);
        var dialog = (DialogScreen)Game.TopLayer;

        // A fast-forward click during the entrance transition is ignored, and the text is still
        // incomplete.
        Program.Click("FastForwardBtn");
        Assert.NotEqual(speeches[0].Text, Game.Speech(dialog));

        // Left alone for 5 s, the first speech has typed out by itself.
        Game.Frames(5);
        Assert.Equal(speeches[0].Text, Game.Speech(dialog));
        Program.Click("NextButton");
        Assert.NotEqual(speeches[1].Text, Game.Speech(dialog));
        Program.Click("FastForwardBtn");
        Assert.Equal(speeches[1].Text, Game.Speech(dialog));
        Program.Click("NextButton");
        // Clicking the background image also completes the typing, just after NextButton moved to
        // the third speech.
        Program.Click("ImageBGBtn");
        Assert.Equal(speeches[2].Text, Game.Speech(dialog));
        Program.Click("OkButton");
        Game.Frames(0.1f);
        Assert.False(DialogCaller.Instance.GetDialogOpened());
    }

    [Fact]
    public void DialogCallerQueuesOnceEachAndDismissOpensTheNextOrClearsTheQueue()
    {
        Game.Load(1);
        var dismissed = new List<Type>();
        // Each dismissal records the dialog type it closed. The handler is removed in finally so
        // it does not outlive the test.
        EventHandler<DialogCaller.DialogDimissedEventArgs> record = (sender, e) => dismissed.Add(e.CurrentDialogType);
        DialogCaller.Instance.DialogDismissed += record;
        try
        {
            // Four calls with two duplicates should queue LoverDialog10 and WifeDialog06 once
            // each, as the dismissal record checks.
            DialogCaller.Instance.Call(typeof(LoverDialog10), Enums.eDialogModes.NextOk);
            DialogCaller.Instance.Call(typeof(WifeDialog06), Enums.eDialogModes.NextOk);
            DialogCaller.Instance.Call(typeof(WifeDialog06), Enums.eDialogModes.NextOk);
            DialogCaller.Instance.Call(typeof(LoverDialog10), Enums.eDialogModes.NextOk);
            Game.Frames(0.1f);

            // Dismiss(false) closes the current dialog and opens the next one in the queue.
            DialogCaller.Instance.Dismiss(false);
            Game.Frames(0.1f);
            Assert.True(DialogCaller.Instance.GetDialogOpened());
            Assert.StartsWith(Game.Text(Game.TopLayer, "TextObj"), Game.Speeches(typeof(WifeDialog06))[0].Text);

            DialogCaller.Instance.Dismiss(false);
            Assert.False(DialogCaller.Instance.GetDialogOpened());
            Assert.Equal(new[] { typeof(LoverDialog10), typeof(WifeDialog06) }, dismissed);

            DialogCaller.Instance.Call(typeof(LoverDialog10), Enums.eDialogModes.NextOk);
            DialogCaller.Instance.Call(typeof(WifeDialog06), Enums.eDialogModes.NextOk);
            // Dismiss(true) clears the queue: WifeDialog06 never opens, and after 3 s no layer
            // remains.
            DialogCaller.Instance.Dismiss(true);
            Assert.False(DialogCaller.Instance.GetDialogOpened());
            Game.Frames(3);
            Assert.Empty(Program.OpenLayers());
        }
        finally
        {
            DialogCaller.Instance.DialogDismissed -= record;
        }
    }

    [Fact]
    public void ATimedDialogMovesOnEveryThreeSecondsWithoutInput()
    {
        Game.Load(1);
        Speech[] speeches = Game.Speeches(typeof(WifeDialog06));
        DialogCaller.Instance.Call(typeof(WifeDialog06), Enums.eDialogModes.Timed);
        var dialog = (DialogScreen)Game.TopLayer;
        // The test's own estimate of typing time at 0.025 s per character. Typing plus 2.8 s still
        // shows the full first speech, and 0.4 s later, past 3 s of display, the next speech
        // begins.
        float typing = speeches[0].Text.Length * 0.025f;

        Game.Frames(typing + 2.8f);
        Assert.Equal(speeches[0].Text, Game.Speech(dialog));
        Game.Frames(0.4f);
        Assert.StartsWith(Game.Speech(dialog), speeches[1].Text);

        // Waits out each remaining speech at its typing time plus 3 s, with 0.5 s to spare, after
        // which the dialog has closed.
        Game.Frames(speeches.Skip(1).Sum(speech => speech.Text.Length * 0.025f + 3) + 0.5f);
        Assert.False(DialogCaller.Instance.GetDialogOpened());
    }

    [Fact]
    public void TabOpensAndClosesTheControlsAndTalkingWorksAfterwards()
    {
        Game.Load(1);
        Program.Press(KeyCode.Tab);
        var controls = Assert.IsType<ControlsScreen>(Game.TopLayer);
        Assert.Contains("Enter", Game.Text(controls, "ControlsText"));
        Game.Frames(1);

        Program.Press(KeyCode.Tab);
        Game.Frames(1);
        Assert.True(controls == null);

        // Interacting still opens a dialog, so closing the controls gave input back to the town.
        Game.Townsperson<Wife>().Interact();
        Assert.IsType<DialogScreen>(Game.TopLayer);
    }

    [Fact]
    public void TheSlicesEndWhereTheLayerPlacedThemAndTheLayerIsDestroyedAfterItsExit()
    {
        Game.Load(1);
        // The prefab supplies each slice's resting local position, checked once the entrance has
        // had 2 s to finish.
        var prefab = (GameObject)Resources.Load("Layers/DialogScreen");
        DialogCaller.Instance.Call(typeof(LoverDialog10), Enums.eDialogModes.NextOk);
        GameObject layer = Game.TopLayer.gameObject;
        Game.Frames(2);

        // Each child's world position must equal the layer's position plus the matching prefab
        // child's local position.
        for (int i = 0; i < layer.transform.childCount; i++)
            Assert.Equal(layer.transform.position + prefab.transform.GetChild(i).localPosition, layer.transform.GetChild(i).position);

        // After Dismiss the layer still exists at 0.5 s while it exits, and it is gone by 1 s.
        DialogCaller.Instance.Dismiss(true);
        Game.Frames(0.5f);
        Assert.True(layer != null);
        Game.Frames(0.5f);
        Assert.True(layer == null);
    }

    [Fact]
    public void AMenuPickedWhileItSlidesInIsDestroyedOnceItHasEntered()
    {
        Game.Load(1);
        ChoiceScreenCaller.Instance.Call(typeof(PoliceChoice02));
        GameObject menu = Game.TopLayer.gameObject;
        // Space picks a choice while the menu is still sliding in, and the menu is expected to be
        // destroyed once its entrance ends.
        Program.Press(KeyCode.Space);
        Game.Frames(3);

        Assert.True(menu == null);
        Assert.False(ChoiceScreenCaller.Instance.GetLayerOpened());
        // Dismiss(true) closes any dialog the pick opened and clears the queue so nothing carries
        // into other tests.
        DialogCaller.Instance.Dismiss(true);
    }
}
