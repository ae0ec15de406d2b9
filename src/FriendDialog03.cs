/*
 * Supplies six alternating lines in which Enums.eCharacters.BestFriend answers the player.
 * GetFollowingChoice returns null, so no next choice type is named.
 */
using System;
using System.Linq;

public class FriendDialog03 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Each call makes a new array and new Speech objects. Changes made to one returned
        // Speech's public fact arrays therefore do not carry into the next call.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.BestFriend, "No, not that I saw. He is... or at least was very lucky. He " +
                        "always kept a lot of money with himself and never got robbed."),
            new Speech(Enums.eCharacters.Player, "In a town like this!? Never?"),
            new Speech(Enums.eCharacters.BestFriend, "Never. Well, only if you count that one time he almost got robbed, but" +
                        " David came to help. Old friends from his shady past... don't wanna go there, ok?"),
            new Speech(Enums.eCharacters.Player, "I understand. So, no enemies?"),
            new Speech(Enums.eCharacters.BestFriend, "None that I know of, detective. Is this it?"),
            new Speech(Enums.eCharacters.Player, "Yes, that's it. Thanks."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
