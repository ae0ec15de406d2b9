/*
 * One Enums.eCharacters.PoliceOfficer line, with PoliceChoice03 returned as the Type of the
 * following choice.
 */
using System;

public class PoliceDialog03 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Nope... well, there's this guy named Roger."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(PoliceChoice03);
    }
}
