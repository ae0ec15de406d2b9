/*
 * Loads a prefab from Resources by name, instantiates a copy and wraps that copy as a
 * ReusablePrefab. A ReusableWrapper on the copy forwards Unity's OnDestroy to the wrapper's
 * Destroy, so the pool learns when the copy is gone.
 */
using System;

using UnityEngine;

public class ReusablePrefabFactory : AbstractReusableFactory
{
    public override IReusable Create(object parameter) {
        // The parameter must be a string; other types throw InvalidCastException.
        return this.Create((string) parameter);
    }

    public ReusablePrefab Create(string name) 
    {
        UnityEngine.Object prefab;

        if ((prefab = Resources.Load(name) as GameObject) == null)
        {
            throw new ArgumentException("Prefab \"" + name + "\" not found in Resources", "name");
        }

        if ((prefab = UnityEngine.Object.Instantiate(prefab) as GameObject) == null)
        {
            throw new InvalidOperationException("Prefab \"" + name + "\" could not be instantiated");
        }

        // Renaming to the requested name lets the pool's name match find this copy later.
        prefab.name = name;

        ReusablePrefab reusablePrefab = new ReusablePrefab((GameObject) prefab);

        ReusableWrapper reusableWrapper = ((GameObject) prefab).AddComponent<ReusableWrapper>();
        reusableWrapper.OnDestroyForwarder = reusablePrefab.Destroy;

        return reusablePrefab;
    }
}
