/*
 * Four alternating lines in which Enums.eCharacters.Newsman answers and the player follows up,
 * with no following choice.
 */
using System;

public class NewsmanDialog04 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // No fact arrays are passed, so the Speech constructor fills both unlock fields with empty
        // arrays.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Newsman, "Some blond girl that came looking for him at the office. Didn't even notice me. We bumped, she didn't even apologize."),
            new Speech(Enums.eCharacters.Player, "This girl, was she wearing a red dress?"),
            new Speech(Enums.eCharacters.Newsman, "How do you know that?"),
            new Speech(Enums.eCharacters.Player, "Just a hunch."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
