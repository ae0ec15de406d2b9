/*
 * Supplies the closing monologue: five Speech entries, all spoken by Enums.eCharacters.Player,
 * with no follow-up choice type.
 */
using System;

public class EndingDialog : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Two entries join literals with +. In each, the space sits at the start of the second
        // piece, so keep a space on one side of any split when editing.
        var arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "And finally, with all the evidences I had gathered, everything became" +
                            " clear. I could see the guilty was right in front of my eyes!"),
            new Speech(Enums.eCharacters.Player, "Without no further delay, I rushed to prepare what I needed" +
                            " to put that murderer in jail."),
            new Speech(Enums.eCharacters.Player, "Justice never fails."),
            new Speech(Enums.eCharacters.Player, "..."),
            new Speech(Enums.eCharacters.Player, "Or does it?"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
