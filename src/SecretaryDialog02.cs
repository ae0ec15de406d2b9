/*
 * A single Enums.eCharacters.Secretary question, followed by SecretaryChoice02 as the Type of the
 * next choice.
 */
using System;

public class SecretaryDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Secretary, "What do you mean? You mean our finances?"),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(SecretaryChoice02);
    }
}
