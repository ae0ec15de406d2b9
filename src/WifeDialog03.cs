/*
 * Four alternating lines between Enums.eCharacters.Wife and the player, with GetFollowingChoice
 * returning null.
 */
using System;

public class WifeDialog03 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The third entry escapes its inner quotation marks with backslashes so they stay inside
        // the literal. Removing one would end the string early.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Wife, "And I need to get back to MY business. The driver should be here soon."),
            new Speech(Enums.eCharacters.Player, "This driver... tell me more about him. Did he get along well with your husband?"),
            new Speech(Enums.eCharacters.Wife, "He was always driving him up and down. \"No time to walk!\", he said. That driver made a fortune out of my husband's fat ass!"),
            new Speech(Enums.eCharacters.Player, "Hmm pretty interesting... thanks for you time, ma'am."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
