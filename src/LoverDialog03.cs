/*
 * Three lines in which the player presses Enums.eCharacters.Lover to talk, leading to
 * LoverChoice03.
 */
using System;

public class LoverDialog03 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The Player entry joins two literals. The leading space on the second piece separates the
        // two sentences.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "Office? What office?"),
            new Speech(Enums.eCharacters.Player, "I can tell it when you fake it, Anne. Tell me everything you know." +
                        " I don't want to have to arrest you, so stop acting like a suspect."),
            new Speech(Enums.eCharacters.Lover, "Fine. What do you wanna know?"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(LoverChoice03);
    }
}
