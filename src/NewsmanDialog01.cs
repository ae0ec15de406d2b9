/*
 * Opens the talk with Enums.eCharacters.Newsman in six alternating lines, beginning with the
 * player's greeting, then hands off to NewsmanChoice01.
 */
using System;

public class NewsmanDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Each call builds a new array, so callers get separate Speech objects every time. Editing
        // the public fact fields of one cannot disturb later calls.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Player, "Hello, Syd!"),
            new Speech(Enums.eCharacters.Newsman, "Hello, sir! Interested in some fresh news?"),
            new Speech(Enums.eCharacters.Player, "As always, Syd! What happened?"),
            new Speech(Enums.eCharacters.Newsman, "Blood!!! And besides that, of course, the same old news. Sometimes I feel like I have been reading the same newspaper over and over again."),
            new Speech(Enums.eCharacters.Player, "Yeah, I've got that same feeling lately. Pretty strange, huh? Heh."),
            new Speech(Enums.eCharacters.Newsman, "Anyway... what can I help you with, sir?"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(NewsmanChoice01);
    }
}
