/*
 * Five speeches in which the driver describes an expensive romantic partner by name and the player
 * confirms the name before thanking him.
 */
using System;

public class DriverDialog05 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        return new Speech[] {           
            new Speech(Enums.eCharacters.Driver, "Ah you know, THAT kind. The kind that you fall in love with, and when you realize all the money is gone. You know. That kind. And this girl, Anne was her name, she had a pretty expensive taste."),
            new Speech(Enums.eCharacters.Player, "Anne? You sure?"),
            new Speech(Enums.eCharacters.Driver, "Pretty sure, son, yes."),
            new Speech(Enums.eCharacters.Player, "Good, that's all I needed to know. Thank you!"),
            new Speech(Enums.eCharacters.Driver, "You are welcome. Have a nice day, sir!")
        };
    }

    /// <summary>
    /// No following choice type, so mFollowingChoice stays null.
    /// </summary>
    protected override Type GetFollowingChoice()
    {
        return null;
    }
}
