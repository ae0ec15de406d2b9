/*
 * Seven alternating lines in which Enums.eCharacters.Lover answers the player's questioning,
 * ending with no following choice.
 */
using System;

public class LoverDialog07 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Two entries span two literals joined by +. At each split the second piece starts with a
        // space, so any edit must keep that space.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "Do you really wanna know?"),
            new Speech(Enums.eCharacters.Player, "I need to."),
            new Speech(Enums.eCharacters.Lover, "Fine, Mr. Detective. He didn't call me during the whole day. I went" +
                        " to his office to check it out."),
            new Speech(Enums.eCharacters.Player, "To check on what? It was way past work hours."),
            new Speech(Enums.eCharacters.Lover, "I wanted to check if his secretary really does a good job or if she" +
                        " does other kinds of 'jobs' in order to make that much money."),
            new Speech(Enums.eCharacters.Player, "Are you jealous?! hahahaha!"),
            new Speech(Enums.eCharacters.Lover, "Fuck you."),

        };

        // The trailing comma after the last entry adds no element, so seven speeches are returned.
        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
