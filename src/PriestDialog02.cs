/*
 * Three lines in which Enums.eCharacters.Priest answers and the player responds, with no following
 * choice.
 */
using System;

public class PriestDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // In the first entry the second piece begins with a comma, so the join reads "Lincoln,
        // Franklin". Keep that comma attached when editing.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Priest, "No, he was never here. Not a believer, he said. He had other gods, you know... Lincoln" +
                            ", Franklin, Madison. Poor soul, must be on a really bad place. May God forbid."),
            new Speech(Enums.eCharacters.Player, "You wish him well, and wish him hell?"),
            new Speech(Enums.eCharacters.Priest, "It's God's law, James. The end is an outcome of what came before."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
