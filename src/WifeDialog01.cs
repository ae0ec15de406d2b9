/*
 * Opens the talk with Enums.eCharacters.Wife in four alternating lines, beginning with the player,
 * then hands off to WifeChoice01.
 */
using System;

public class WifeDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "Hello, ma'am."),
            new Speech(Enums.eCharacters.Wife, "H-Hey, detective. Is there something wrong?"),
            new Speech(Enums.eCharacters.Player, "Well, there surely is, ma'am. A man's just been mysteriously murdered and no clue was left behind!"),
            new Speech(Enums.eCharacters.Wife, "..."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Returns the Type, so no WifeChoice01 instance is created here.
        return typeof(WifeChoice01);
    }
}
