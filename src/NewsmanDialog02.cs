/*
 * One long Enums.eCharacters.Newsman line, joined from three literals, followed by NewsmanChoice02
 * as the next choice type.
 */
using System;

public class NewsmanDialog02 : Dialog
{
    protected override Speech[] GetSpeeches()
    {
        // The three literals join into one line. Here each earlier piece ends with a space, rather
        // than the next piece starting with one.
        Speech[] arr = new Speech[]
        {
            new Speech(Enums.eCharacters.Newsman, "Odd? What do you mean? There is sure something going on. I'm not blind. " +
                        "They are. They don't see me. That blonde girl thought no one saw her. Well, Syd " +
                        "did! And that couple, haha... they're cute, actually."),
        };

        return arr;
    }

    protected override Type GetFollowingChoice()
    {
        return typeof(NewsmanChoice02);
    }
}
