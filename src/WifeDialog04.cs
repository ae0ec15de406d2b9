/*
 * Four alternating lines starting with Enums.eCharacters.Wife, ending the exchange with a null
 * following choice.
 */
using System;

public class WifeDialog04 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // No entry passes fact arrays, so the Speech constructor gives each one empty unlock
        // arrays.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Wife, "With all due respect, detective, but if you had a husband like him you wouldn't be, either."),
            new Speech(Enums.eCharacters.Player, "I see you didn't get along very well..."),
            new Speech(Enums.eCharacters.Wife, "He didn't get along with anyone. Now please, leave me alone!"),
            new Speech(Enums.eCharacters.Player, "Ok, ma'am."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
