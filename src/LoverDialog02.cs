/*
 * Five Speech entries alternate between Enums.eCharacters.Lover and the player, followed by
 * LoverChoice02 as the next choice type.
 */
using System;

public class LoverDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The player's "..." line is a full array element of its own, which is why the array holds
        // five entries.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "Is this about us, detective?"),
            new Speech(Enums.eCharacters.Player, "No, it isn't. There is no 'us', Anne. There never was. And there never will be."),
            new Speech(Enums.eCharacters.Lover, "You call it whatever you want to, honey."),
            new Speech(Enums.eCharacters.Player, "..."),
            new Speech(Enums.eCharacters.Lover, "I'm scared of this town, I feel unsafe. It's not a place for a woman like me to live alone."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(LoverChoice02);
    }
}
