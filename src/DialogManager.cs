/*
 * Builds one shared instance of every Dialog subclass that Util.GetSubclasses returns, through
 * each parameterless constructor, on first access to Instance, and hands it out by type; unknown
 * types throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

public class DialogManager
{
    static DialogManager()
    {
        Instance = new DialogManager();
    }

    public static DialogManager Instance { get; private set; }

    private readonly Dictionary<Type, Dialog> mDialogsNovo = new Dictionary<Type, Dialog>();

    public DialogManager()
    {
        Util.GetSubclasses<Dialog>(true).ForEach(dialogType =>
        {
            mDialogsNovo[dialogType] = dialogType.GetConstructor(new Type[0]).Invoke(new object[0]) as Dialog;
        });
    } 

    public Dialog GetDialog(Type dialogType)
    {
        return mDialogsNovo[dialogType];
    }
}
