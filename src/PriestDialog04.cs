/*
 * Four alternating lines in which Enums.eCharacters.Priest answers and the player closes, with
 * GetFollowingChoice returning null.
 */
using System;
using System.Linq;

public class PriestDialog04 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Two Priest entries each join two literals. In the first the space leads the second
        // piece; in the other it trails the first piece, so either side may hold it.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Priest, "Well, she makes a lot of money from her job, but doesn't follow the same" +
                        " gods as her boss does, if you get me."),
            new Speech(Enums.eCharacters.Player, "You mean she doesn't like her job?"),
            new Speech(Enums.eCharacters.Priest, "She hates it. But she needs the money. You know, modern life. Now please, " +
                            "leave this holy place. I have business to attend to."),
            new Speech(Enums.eCharacters.Player, "Sure thing, father."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
