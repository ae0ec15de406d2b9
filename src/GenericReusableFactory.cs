/*
 * Wraps a fresh T from its parameterless constructor; the parameter from the pool is ignored.
 */
using System;

public class GenericReusableFactory<T> : AbstractReusableFactory
    where T : class, new()
{
    public override IReusable Create(object parameter) {
        return this.Create();
    }

    public GenericReusable<T> Create() {
        return new GenericReusable<T>(Activator.CreateInstance<T>());
    }
}
