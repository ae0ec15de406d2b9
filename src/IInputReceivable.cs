using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every layer script. LayerManager sets the flags and passes the data pack; InputManager
/// runs the actions registered for the button objects by name.
/// </summary>
public abstract class IInputReceivable : MonoBehaviour
{
    private Dictionary<string, KeyValuePair<Action, Action>> mButtonActions = new Dictionary<string, KeyValuePair<Action, Action>>();

    /// <summary>
    /// True once LayerManager has placed the layer; a restored layer keeps its placement.
    /// </summary>
    public bool Initialized { get; set; }

    /// <summary>
    /// True when the layer's object is destroyed once its exit effect ends, false when it is only
    /// hidden.
    /// </summary>
    public bool RemoveAndDestroy { get; set; }

    public virtual void OnDataPackReceived(object dataPack)
    {
    }

    public virtual void OnLayerEffectFinished(bool removing)
    {
    }

    /// <summary>
    /// The press action runs when the mouse goes down on the object named buttonName, the
    /// release action when it goes up again.
    /// </summary>
    protected void RegisterButtonAction(string buttonName, Action onPress, Action onRelease)
    {
        mButtonActions[buttonName] = new KeyValuePair<Action, Action>(onPress, onRelease);
    }

    public bool TryGetButtonAction(string buttonName, out KeyValuePair<Action, Action> actions)
    {
        return mButtonActions.TryGetValue(buttonName, out actions);
    }
}
