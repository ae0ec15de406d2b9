/*
 * Three lines in which Enums.eCharacters.Priest answers and the player replies, with no following
 * choice.
 */
using System;

public class PriestDialog05 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The first entry is two literals joined by +, with the space leading the second piece. No
        // fact arrays are passed, so the unlock arrays are empty.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Priest, "Oh not much. He came on the night of the murder, interestingly enough." +
                        " He was feeling bad for hitting protesters. I told him sometimes the law of men are flawed."),
            new Speech(Enums.eCharacters.Player, "Those were orders, father."),
            new Speech(Enums.eCharacters.Priest, "God gave us freewill, James. You are free to stop reliving your past mistakes. Remember that."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
