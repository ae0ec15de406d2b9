/*
 * Keeps a list of reusable objects and hands out one that is Available and matches a filter, or
 * else asks the factory for a new one. Subclasses decide what a match is. An object leaves the
 * list when it raises Destroyed.
 */
using System;
using System.Collections.Generic;

public abstract class AbstractReusablePool
{
    private List<IReusable> mPool = new List<IReusable>();
    private AbstractReusableFactory mFactory;

    protected AbstractReusablePool(AbstractReusableFactory factory)
    {
        if (factory == null)
        {
            throw new ArgumentNullException("factory");
        }

        this.mFactory = factory;
    }

    public IReusable Find(Predicate<IReusable> predicate)
    {
        return this.mPool.Find(predicate);
    }

    /// <summary>
    /// Scans in insertion order and returns the first available match; otherwise the filter itself
    /// is passed to the factory as its parameter.
    /// </summary>
    public IReusable Acquire(object filter)
    {
        foreach (var reusable in this.mPool)
        {
            if (reusable.Available && this.IsMatch(reusable, filter))
            {
                return reusable;
            }
        }

        IReusable newReusable = this.mFactory.Create(filter);
        // The handler removes the destroyed object, so Acquire and Find no longer see it.
        newReusable.Destroyed += (sender, e) => 
        {
            IReusable reusableObj = (IReusable) sender;
            this.mPool.Remove(reusableObj);
        };

        this.mPool.Add(newReusable);

        return newReusable;
    }

    protected abstract bool IsMatch(IReusable reusable, object filter);
}
