/*
 * Five alternating lines between Enums.eCharacters.Lover and the player, after which
 * GetFollowingChoice returns LoverChoice04.
 */
using System;

public class LoverDialog04 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // None of these entries pass fact arrays, so each Speech ends up with empty
        // UnlockedBadFacts and UnlockedGoodFacts arrays rather than null.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "Yes, I did. Not the worst thing I've seen in this life, to be quite honest hehe."),
            new Speech(Enums.eCharacters.Player, "You sure don't have the best of luck, girl."),
            new Speech(Enums.eCharacters.Lover, "Better luck than he had, that's for sure."),
            new Speech(Enums.eCharacters.Player, "Badmouthing the dead heralds a curse. Consider saying a prayer one of these days."),
            new Speech(Enums.eCharacters.Lover, "Pfft hahaha. It's not my prayers that the priest wants."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(LoverChoice04);
    }
}
