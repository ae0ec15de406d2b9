/*
 * Supplies five lines in which Enums.eCharacters.Lover describes a third person to the player. No
 * choice follows, since GetFollowingChoice returns null.
 */
using System;

public class LoverDialog05 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // Entries are listed in the order the exchange reads, starting with the Lover's reply.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Lover, "That drunkard?"),
            new Speech(Enums.eCharacters.Player, "Huh?"),
            new Speech(Enums.eCharacters.Lover, "If he was useless before, now he is dead weight. Good for nothing!"),
            new Speech(Enums.eCharacters.Player, "What do you mean?"),
            new Speech(Enums.eCharacters.Lover, "He drinks too much, too often. Arrives home in the morning, completely wasted, then lay down half-dead on the couch all day long."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
