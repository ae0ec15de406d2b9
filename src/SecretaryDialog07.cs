/*
 * Two lines, an Enums.eCharacters.Secretary recollection and the player's reply, ending with no
 * following choice.
 */
using System;

public class SecretaryDialog07 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Each call allocates this array and its Speech objects anew, so returned entries are not
        // shared between calls.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Secretary, "Well, coming to think of it... there was this blond girl, late at night. She said she had left something in his car and wanted it back."),
            new Speech(Enums.eCharacters.Player, "Whatever it was, it doesn't matter anymore hehe. Thank you, I might come back another day."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
