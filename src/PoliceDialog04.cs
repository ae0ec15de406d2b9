/*
 * Two lines, an Enums.eCharacters.PoliceOfficer answer and a short player echo, with no following
 * choice since GetFollowingChoice returns null.
 */
using System;

public class PoliceDialog04 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Well, a woman found it. Not his wife. A woman named Anne. I had never seen her before."),
            new Speech(Enums.eCharacters.Player, "Anne..."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
