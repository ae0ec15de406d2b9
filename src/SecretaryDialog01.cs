/*
 * Opens the talk with Enums.eCharacters.Secretary in three lines, then names SecretaryChoice01 as
 * the next choice type.
 */
using System;

public class SecretaryDialog01 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Secretary, "Hello, sir. Can I help you?"),
            new Speech(Enums.eCharacters.Player, "I hope so. I'm investigating the murder. I have a few questions if you don't mind."),
            new Speech(Enums.eCharacters.Secretary, "Of course I can help, sir."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        // Only the Type is returned; no choice instance is created here.
        return typeof(SecretaryChoice01);
    }
}
