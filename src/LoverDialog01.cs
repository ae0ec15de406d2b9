/*
 * Opens the talk with Enums.eCharacters.Lover: the player greets, she answers, and after four
 * lines the dialog points on to LoverChoice01.
 */
using System;

public class LoverDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "Hello, miss."),
            new Speech(Enums.eCharacters.Lover, "Hello, detective. It's always such a pleasure to meet you."),
            new Speech(Enums.eCharacters.Player, "Please, Anne, I'm working. We need to talk."),
            new Speech(Enums.eCharacters.Lover, "And what is there to talk about, anyway?"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Returns a Type rather than an instance of LoverChoice01.
        return typeof(LoverChoice01);
    }
}
