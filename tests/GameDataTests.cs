/*
 * Checks game data rather than play: a breadth-first walk from every townsperson's starter dialog
 * and the ending dialog through each choice that follows, asserting that speeches have text and a
 * known character and that every choice leads to a Dialog subclass. Util.FormatTk2dText's wrapping
 * is then checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void EveryStarterDialogAndAllItLeadsToIsWellFormed()
    {
        var holder = new GameObject("Holder");
        holder.SetActive(false);
        var toVisit = new Queue<Type>(Scenes.TOWNSFOLK.Select(type => ((NPC)holder.AddComponent(type)).StarterDialog));
        toVisit.Enqueue(typeof(EndingDialog));
        UnityEngine.Object.DestroyImmediate(holder);

        var seen = new HashSet<Type>();
        while (toVisit.Count > 0)
        {
            Type dialogType = toVisit.Dequeue();
            // Dialogs reached by several choices are checked once, and a choice leading back to an
            // earlier dialog cannot loop the walk.
            if (!seen.Add(dialogType))
                continue;
            Dialog dialog = DialogManager.Instance.GetDialog(dialogType);
            Assert.NotEmpty(dialog.Speeches);
            foreach (Speech speech in dialog.Speeches)
            {
                Assert.False(string.IsNullOrWhiteSpace(speech.Text), dialogType.Name);
                Assert.True(Strings.CHARACTERS_NAMES.ContainsKey(speech.Character) && Strings.CHARACTERS_ROLES.ContainsKey(speech.Character), dialogType.Name);
            }
            if (dialog.mFollowingChoice == null)
                continue;
            Choice[] choices = ChoicesManager.Instance.GetMultipleChoice(dialog.mFollowingChoice).mChoices;
            Assert.NotEmpty(choices);
            foreach (Choice choice in choices)
            {
                Assert.True(choice.FollowingDialogType.IsSubclassOf(typeof(Dialog)), dialog.mFollowingChoice.Name);
                toVisit.Enqueue(choice.FollowingDialogType);
            }
        }
        // Guards against the walk stopping early and passing with little checked.
        Assert.True(seen.Count > 40);

        // The secretary's follow-ups: the debts question is answered with the bet money, the
        // office administration one with the company's new owner.
        Choice[] followUps = ChoicesManager.Instance.GetMultipleChoice(typeof(SecretaryChoice02)).mChoices;
        Assert.Contains("bet money", Game.Speeches(followUps[0].FollowingDialogType)[0].Text);
        Assert.Contains("assumed the company", Game.Speeches(followUps[1].FollowingDialogType)[0].Text);
    }

    [Fact]
    public void FormatTk2dTextWrapsAtTheLastSpaceBeforeTheWidthAndKeepsNewlines()
    {
        var textMesh = new GameObject("Text").AddComponent<tk2dTextMesh>();
        Dictionary<char, float> widths = Util.CreateCharactersLengthDictionary(textMesh);
        // With a fixed width per glyph, ten characters fit, and the extra 0.001 keeps a line of
        // exactly ten from failing on rounding: "one two" has 7, and adding " three" would make
        // 13, so the break goes at that space.
        float tenCharacters = 10 * tk2dTextMesh.GLYPH_WIDTH + 0.001f;

        Assert.Equal("one two\nthree four", Util.FormatTk2dText(textMesh, tenCharacters, "one two three four", widths));
        // Here the given newline stays, and "cdefgh ij" (9 characters) breaks before " kl".
        Assert.Equal("ab\ncdefgh ij\nkl", Util.FormatTk2dText(textMesh, tenCharacters, "ab\ncdefgh ij kl", widths));
        UnityEngine.Object.DestroyImmediate(textMesh.gameObject);
    }
}
