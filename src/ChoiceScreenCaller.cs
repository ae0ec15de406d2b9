/*
 * Singleton that opens the choice screen as a new top layer, passing the chosen MultipleChoices
 * type in a ChoiceScreenDatapack, and later removes that layer.
 */
using System;
using UnityEngine;

public class ChoiceScreenCaller
{
    public static ChoiceScreenCaller Instance { get; private set; }
    private GameObject mCurrentlyOpenedLayer;

    public ChoiceScreenCaller()
    {

    }

    static ChoiceScreenCaller()
    {
        ChoiceScreenCaller.Instance = new ChoiceScreenCaller();
    }

    public void Call(Type choiceScreenType)
    {
        // The returned layer object is kept so that Dismiss can remove it.
        mCurrentlyOpenedLayer = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.ChoiceScreen, true, new ChoiceScreenDatapack(choiceScreenType), false);
    }

    public void Dismiss()
    {
        if (mCurrentlyOpenedLayer != null)
            LayerManager.Instance.RemoveLayer(mCurrentlyOpenedLayer, false, true);
    }

    public bool GetLayerOpened()
    {
        return mCurrentlyOpenedLayer != null;
    }
}
