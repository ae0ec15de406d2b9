/*
 * A single Enums.eCharacters.PoliceOfficer line, after which GetFollowingChoice names
 * PoliceChoice02 as the next choice type.
 */
using System;

public class PoliceDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Well, I don't know much about it. Not so much to tell."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(PoliceChoice02);
    }
}
