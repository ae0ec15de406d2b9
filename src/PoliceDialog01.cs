/*
 * Three opening lines between Enums.eCharacters.PoliceOfficer and the player, then hands off to
 * PoliceChoice01.
 */
using System;

public class PoliceDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Hey there, James! Playing detective again? hahaha"),
            new Speech(Enums.eCharacters.Player, "Very funny, man, but if you ain't catching the murderer, I am. However, I could use some help."),
            new Speech(Enums.eCharacters.PoliceOfficer, "Suuuure, Mr. Detective! hahahaha"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Returns the PoliceChoice01 Type itself, so no instance is made in this method.
        return typeof(PoliceChoice01);
    }
}
