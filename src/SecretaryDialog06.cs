/*
 * Two lines, an Enums.eCharacters.Secretary answer and the player's thanks, with
 * GetFollowingChoice returning null.
 */
using System;

public class SecretaryDialog06 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Neither entry passes fact arrays, so both Speech objects get empty unlock arrays.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Secretary, "Like always, I guess. She always seems sad, but she is one of the kindest persons I know and treats everyone really well."),
            new Speech(Enums.eCharacters.Player, "I see. Thank you for your help. I might come back another day."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
