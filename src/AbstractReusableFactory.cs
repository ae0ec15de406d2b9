/// <summary>
/// Base for factories that build a new pooled object from a pool-specific parameter.
/// </summary>
public abstract class AbstractReusableFactory
{
    public abstract IReusable Create(object parameter);
}
