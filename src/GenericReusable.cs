/*
 * Wraps a T as a pool entry. Dispose marks it free for reuse, and Destroy marks it unavailable and
 * raises Destroyed so the pool drops it.
 */
using System;

public class GenericReusable<T> : IDisposable, IReusable
    where T : class, new()
{
    public event EventHandler<EventArgs> Destroyed;
    
    public T Value { get; set; }

    private bool mAvailable;

    public bool Available
    {
        get { return this.mAvailable; }
        private set { this.mAvailable = value;}
    }

    public GenericReusable(T value)
    {
        this.Value = value;
    }
    
    public static explicit operator T(GenericReusable<T> value)
    {
        return value.Value;
    }

    public void Dispose()
    {
        // Disposing returns the entry to the pool rather than releasing anything.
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
