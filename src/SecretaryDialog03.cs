/*
 * One Enums.eCharacters.Secretary reply, with SecretaryChoice03 returned as the Type of the
 * following choice.
 */
using System;

public class SecretaryDialog03 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Secretary, "No one that comes to memory, besides his wife."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(SecretaryChoice03);
    }
}
