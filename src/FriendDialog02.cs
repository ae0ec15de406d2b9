/*
 * Gives the angry reply from Enums.eCharacters.BestFriend and the player's retreat in three lines,
 * with no further choice.
 */
using System;

public class FriendDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The first entry joins three literals with +. Each later piece begins with a space, which
        // is what keeps the words apart.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.BestFriend, "Mister, I agreed to talk with you, but I won't tolerate people" +
                        " coming here and pointing their finger at me, you hear?! And yes, it is my collection of knives. I bought" +
                        " them in Brazil. They are very rare. Does this mean I'm a fucking criminal?"),
            new Speech(Enums.eCharacters.Player, "Of course not, sir. Of course not. Didn't mean no offense."),
            new Speech(Enums.eCharacters.BestFriend, "None taken. There is the door. Be kind and use it."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
