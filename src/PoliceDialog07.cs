/*
 * Three lines in which Enums.eCharacters.PoliceOfficer describes another townsman to the player;
 * no choice follows.
 */
using System;

public class PoliceDialog07 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The first entry is two literals joined by +. The second piece starts with a space, which
        // separates "him," from the next word.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.PoliceOfficer, "Poor guy, this Roger... it seems he figured out his wife was cheating on him," +
                        " so he decided to drink all day long. He's the town's new favorite drunk!"),
            new Speech(Enums.eCharacters.Player, "Might be a good candidate to join the police, then, huh?"),
            new Speech(Enums.eCharacters.PoliceOfficer, "Hey! Watch it, James!"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
