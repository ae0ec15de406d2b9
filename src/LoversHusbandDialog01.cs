/*
 * Two opening lines with Enums.eCharacters.LoversHusband, then hands off to LoversHusbandChoice01
 * as the next choice.
 */
using System;

public class LoversHusbandDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "You ok, sir? Can you answer some questions?"),
            new Speech(Enums.eCharacters.LoversHusband, "Of course I can! What do you take me for, boy? A stupid drunkard? ...hic!"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Returns the Type only; no choice object is created here.
        return typeof(LoversHusbandChoice01);
    }
}
