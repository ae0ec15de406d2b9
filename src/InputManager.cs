using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of input receivers that LayerManager keeps. A mouse press is ray-cast through each
/// receiver's camera from the top down; the first one whose registered button is hit gets it.
/// </summary>
public class InputManager
{
    private List<KeyValuePair<IInputReceivable, bool>> mReceivables = new List<KeyValuePair<IInputReceivable, bool>>();
    private Action mPendingRelease;

    /// <summary>
    /// While true, presses are ignored. LayerManager sets it while any layer transition runs.
    /// </summary>
    public bool IsInputBlocked { get; set; }

    /// <summary>
    /// With inputShallNotPass, the receivers below this one get no presses while it is registered.
    /// </summary>
    public void RegisterInputReceivableOnTop(IInputReceivable receivable, bool inputShallNotPass)
    {
        mReceivables.Add(new KeyValuePair<IInputReceivable, bool>(receivable, inputShallNotPass));
    }

    public void UnregisterInputReceivable(IInputReceivable receivable)
    {
        mReceivables.RemoveAll(kvp => kvp.Key == receivable);
    }

    public void Update(float deltaTime)
    {
        if (IsInputBlocked)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            for (int i = mReceivables.Count - 1; i >= 0; i--)
            {
                IInputReceivable receivable = mReceivables[i].Key;
                RaycastHit hit;
                KeyValuePair<Action, Action> actions;
                if (receivable != null && Physics.Raycast(receivable.camera.ScreenPointToRay(Input.mousePosition), out hit)
                    && receivable.TryGetButtonAction(hit.collider.gameObject.name, out actions))
                {
                    actions.Key();
                    mPendingRelease = actions.Value;
                    break;
                }
                if (mReceivables[i].Value)
                    break;
            }
        }

        if (Input.GetMouseButtonUp(0) && mPendingRelease != null)
        {
            Action release = mPendingRelease;
            mPendingRelease = null;
            release();
        }
    }
}
