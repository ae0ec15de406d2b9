/*
 * A single Enums.eCharacters.Lover reply with no following choice, since GetFollowingChoice
 * returns null.
 */
using System;

public class LoverDialog10 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "Trouble always finds a way to find me. But thanks, James."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
