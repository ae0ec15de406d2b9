/// <summary>
/// A lazily created, single pool of prefab instances keyed by name. Acquire returns an available
/// instance whose GameObject name equals the requested string, or else loads a new one through
/// ReusablePrefabFactory. The protected constructor keeps callers on Instance.
/// </summary>
public class ReusablePrefabPool : AbstractReusablePool
{
    private static ReusablePrefabPool sInstance = null;
    
    public static ReusablePrefabPool Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ReusablePrefabPool(new ReusablePrefabFactory());
            }

            return sInstance;
        }
    }

    public ReusablePrefab Acquire(object parameter) {
        return (ReusablePrefab) base.Acquire((string) parameter);
    }

    protected override bool IsMatch(IReusable reusable, object filter)
    {
        string prefabName = (string) filter;
        ReusablePrefab reusablePrefab = (ReusablePrefab) reusable;

        return reusablePrefab.Value.name == prefabName;
    }

    protected ReusablePrefabPool(AbstractReusableFactory factory) : base(factory) {}
}
