/*
 * Four alternating lines between Enums.eCharacters.Secretary and the player, ending with a null
 * following choice.
 */
using System;

public class SecretaryDialog04 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The player's closing line here has the same text as the closing line in
        // SecretaryDialog05, so an edit to one may call for the other.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Secretary, "Since he di.... passed away, his friend Richard assumed the company."),
            new Speech(Enums.eCharacters.Player, "Oh... did he? Interesting."),
            new Speech(Enums.eCharacters.Secretary, "Anything else, sir?"),
            new Speech(Enums.eCharacters.Player, "I don't think so. Thanks, miss. I might come back another day."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
