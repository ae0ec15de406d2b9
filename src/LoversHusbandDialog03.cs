/*
 * Four Speech entries alternating between Enums.eCharacters.LoversHusband and the player, with no
 * following choice.
 */
using System;

public class LoversHusbandDialog03 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The speaker of each entry comes from the Enums.eCharacters value passed first. Changing
        // that value changes the speaker without touching the text.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.LoversHusband, "Pellentesque hendrerit eget quam non vehicula."),
            new Speech(Enums.eCharacters.Player, "Vivamus at augue id metus fermentum pretium sed et erat."),
            new Speech(Enums.eCharacters.LoversHusband, "Praesent ut posuere quam, at bibendum."),
            new Speech(Enums.eCharacters.Player, "You're right. Every day feels like the same. Oh and thanks for telling me such an important fact!"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
