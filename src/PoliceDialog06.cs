/*
 * Two lines, an Enums.eCharacters.PoliceOfficer reply and the player's short answer, with
 * GetFollowingChoice returning null.
 */
using System;

public class PoliceDialog06 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // No fact arrays are passed, so both unlock arrays are empty.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "C'mon, James, you know we have day offs. That day was my day off. That's it. Don't go Sherlock on our ass."),
            new Speech(Enums.eCharacters.Player, "Ok, ok..."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
