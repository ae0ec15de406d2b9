/*
 * Five alternating lines in which Enums.eCharacters.Lover answers the player's question, with no
 * choice following.
 */
using System;

public class LoverDialog09 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The third entry joins two literals with +. The leading space on the second piece keeps
        // its sentences apart. No fact arrays are passed, so every unlock array is empty.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "Haha really? So the great detective doesn't know that much after all, huh?"),
            new Speech(Enums.eCharacters.Player, "Cut it off, Anne. Tell me."),
            new Speech(Enums.eCharacters.Lover, "I'll tell you this: his wife used to go to the church to confess quite a lot." +
                        " Maybe she was even making up more reasons just so she could confess a little bit more hehe."),
            new Speech(Enums.eCharacters.Player, "So she and the priest...?"),
            new Speech(Enums.eCharacters.Lover, "Amen."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
