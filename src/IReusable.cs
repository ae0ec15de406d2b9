using System;

/// <summary>
/// An item a pool hands out again once it is available; Destroyed takes it out of the pool.
/// </summary>
public interface IReusable
{
    bool Available { get; }

    event EventHandler<EventArgs> Destroyed;
}
