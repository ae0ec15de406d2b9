/*
 * When the singleton is first initialized, builds one instance per type returned by
 * Util.GetSubclasses and hands out that shared instance by type.
 */
using System;
using System.Collections.Generic;

public class ChoicesManager
{
    public static ChoicesManager Instance { get; private set; }
    private readonly Dictionary<Type, MultipleChoices> mMultipleChoices = new Dictionary<Type, MultipleChoices>();

    public ChoicesManager()
    {
        // Each type needs a public parameterless constructor, otherwise GetConstructor returns
        // null and construction fails.
        Util.GetSubclasses<MultipleChoices>(true).ForEach(dialogType =>
            mMultipleChoices[dialogType] = dialogType.GetConstructor(Type.EmptyTypes).Invoke(new object[0]) as MultipleChoices
        );
    }

    static ChoicesManager() 
    {
        Instance = new ChoicesManager();
    }

    public MultipleChoices GetMultipleChoice(Type multipleChoiceType)
    {
        // An unregistered type throws KeyNotFoundException.
        return mMultipleChoices[multipleChoiceType];
    }
}
