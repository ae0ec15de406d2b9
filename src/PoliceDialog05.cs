/*
 * Three lines between Enums.eCharacters.PoliceOfficer and the player, ending with a null following
 * choice.
 */
using System;

public class PoliceDialog05 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The first string uses a typographic apostrophe in "didnʼt", so searching with a plain '
        // will not find it.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Nah, I didnʼt. The doctor called, however, and said the cuts were very precise. Someone very skilled made them."),
            new Speech(Enums.eCharacters.Player, "Work of a skilled butcher, huh? Hehe"),
            new Speech(Enums.eCharacters.PoliceOfficer, "heh"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
