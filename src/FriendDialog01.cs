/*
 * Opens the conversation with Enums.eCharacters.BestFriend in four alternating lines, then hands
 * off to FriendChoice01.
 */
using System;

public class FriendDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "Sir... Richard, right? May I have a word with you?"),
            new Speech(Enums.eCharacters.BestFriend, "Is it about his death?"),
            new Speech(Enums.eCharacters.Player, "I'm afraid so."),
            new Speech(Enums.eCharacters.BestFriend, "Ok, but let us be brief. I'm still mourning his loss."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Returns the Type, not an instance, so no FriendChoice01 object is created here.
        return typeof(FriendChoice01);
    }
}
