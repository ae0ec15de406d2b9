/*
 * Opens the talk with Enums.eCharacters.Priest in four alternating lines, beginning with the
 * player, then hands off to PriestChoice01.
 */
using System;

public class PriestDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "Hello, father. How are you doing?"),
            new Speech(Enums.eCharacters.Priest, "Hello, my son. I'm fine, thank God. What brings you to His house?"),
            new Speech(Enums.eCharacters.Player, "I'm trying to catch the man responsible for last night's murder, Nicholas. Can you help me?"),
            new Speech(Enums.eCharacters.Priest, "I can try, son."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Returns the Type of PriestChoice01 rather than an instance of it.
        return typeof(PriestChoice01);
    }
}
