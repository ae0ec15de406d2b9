/*
 * Five alternating lines starting with Enums.eCharacters.Newsman, ending with a null following
 * choice.
 */
using System;

public class NewsmanDialog05 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Alternation gives three Newsman entries and two Player entries. The third entry joins
        // two literals, and the space leading the second piece separates its words.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Newsman, "The newest couple around! Ms. White and Morgan."),
            new Speech(Enums.eCharacters.Player, "So they're seeing each other."),
            new Speech(Enums.eCharacters.Newsman, "Yeah, she had a business with her ex-husband. A carwash. They lost" +
                            " everything, so she moved here."),
            new Speech(Enums.eCharacters.Player, "Why are you telling me this?"),
            new Speech(Enums.eCharacters.Newsman, "No idea. But it is a good story."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
