/*
 * Three lines between Enums.eCharacters.PoliceOfficer and the player, ending with a null following
 * choice.
 */
using System;

public class PoliceDialog08 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The last entry joins two literals, and the trailing space on the first piece keeps the
        // words apart.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Ah, not much! Drinking and sleeping on the sidewalks."),
            new Speech(Enums.eCharacters.Player, "That's it? A drunkard?"),
            new Speech(Enums.eCharacters.PoliceOfficer, "The guy wouldn't hurt a fucking fly, really. The only thing he " +
                            "is hurting is himself."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
