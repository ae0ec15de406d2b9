/*
 * Wraps the MultipleChoices type that ChoiceScreen looks up on receiving it.
 */
using UnityEngine;
using System;

public class ChoiceScreenDatapack
{
    public Type MultipleChoiceType { get; private set; }

    public ChoiceScreenDatapack(Type multipleChoiceType)
    {
        MultipleChoiceType = multipleChoiceType;
    }
}
