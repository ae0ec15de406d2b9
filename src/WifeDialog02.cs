/*
 * A single Enums.eCharacters.Wife line, after which GetFollowingChoice names WifeChoice02 as the
 * next choice type.
 */
using System;

public class WifeDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Wife, "Could you please just leave me alone?"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(WifeChoice02);
    }
}
