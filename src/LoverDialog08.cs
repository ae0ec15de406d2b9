/*
 * Three closing lines between Enums.eCharacters.Lover and the player; GetFollowingChoice returns
 * null.
 */
using System;

public class LoverDialog08 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The trailing comma after the last entry adds no element, so the array holds exactly
        // three speeches.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "No. He wasn't. And you know this. You know where he was. You know where I found him."),
            new Speech(Enums.eCharacters.Player, "I know, Anne, but there is a missing piece. I need to find it."),
            new Speech(Enums.eCharacters.Lover, "We're done here, James. Goodbye."),

        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
