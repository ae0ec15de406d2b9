using System;

using UnityEngine;

/// <summary>
/// A pool entry that wraps a scene GameObject and keeps the name it had when wrapped. Dispose marks
/// it available for the pool to hand out again. Destroy runs when the object is destroyed: it marks
/// the entry unavailable and raises Destroyed so the pool removes it.
/// </summary>
public class ReusablePrefab : IDisposable, IReusable
{
    public event EventHandler<EventArgs> Destroyed;

    public string Name { get; private set; }
    public GameObject Value { get; private set; }

    private bool mAvailable;

    public bool Available
    {
        get { return this.mAvailable; }
        private set { this.mAvailable = value;}
    }

    public ReusablePrefab(GameObject value)
    {
        if (value == null)
        {
            throw new ArgumentNullException("reusable");
        }

        this.Value = value;
        this.Name = value.name;
    }

    public static explicit operator GameObject(ReusablePrefab value)
    {
        return value.Value;
    }

    public void Dispose()
    {
        this.Available = true;
    }

    public void Destroy()
    {
        this.Available = false;

        if (this.Destroyed != null)
        {
            this.Destroyed(this, EventArgs.Empty);
        }
    }
}
