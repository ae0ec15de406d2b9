/*
 * Base for choice sets: the constructor fills mChoices once from the subclass's GetChoices.
 */
using UnityEngine;

public abstract class MultipleChoices
{
    public Choice[] mChoices { get; private set; }

    protected abstract Choice[] GetChoices();

    public MultipleChoices()
    {
        mChoices = GetChoices();
    }
}
