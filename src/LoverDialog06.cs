/*
 * Holds a single Enums.eCharacters.Lover line, joined from two literals with the space leading the
 * second piece, and returns null for the following choice.
 */
using System;

public class LoverDialog06 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "You're not a cop anymore, James. You can't call yourself a detective and go out" +
                        " witchhunting. You should stop reliving those days over and over."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
