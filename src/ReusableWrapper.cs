/*
 * Unity component that calls a delegate from OnDestroy; it throws if none was assigned, so set the
 * delegate on creation.
 */
using System;

using UnityEngine;

public class ReusableWrapper : MonoBehaviour
{
    public Action OnDestroyForwarder { get; set; }

    private void OnDestroy()
    {
        if (this.OnDestroyForwarder == null)
        {
            throw new InvalidOperationException("OnDestroyForwarder must be non-null");
        }

        this.OnDestroyForwarder();
    }
}
