/*
 * Exercises the two object pools: the prefab pool keyed by resource path and the generic pool
 * keyed by type. Both should hand out a new instance while an earlier one is in use and give back
 * the same wrapper after Dispose. Neither should find an instance whose value has been destroyed.
 */
using System;
using UnityEngine;
using Xunit;

public class PoolTests
{
    private class Thing
    {
    }

    [Fact]
    public void ThePrefabPoolGivesANewInstanceTheSameAfterDisposeAndDropsADestroyedOne()
    {
        ReusablePrefab first = ReusablePrefabPool.Instance.Acquire("Layers/ControlsScreen");
        Assert.Equal("Layers/ControlsScreen", first.Value.name);
        ReusablePrefab second = ReusablePrefabPool.Instance.Acquire("Layers/ControlsScreen");
        Assert.NotSame(first, second);
        // Distinct wrappers also wrap distinct GameObjects, compared with Unity's object
        // inequality.
        Assert.True(first.Value != second.Value);

        first.Dispose();
        // Dispose returns the wrapper to the pool, so the next Acquire for the same path reuses
        // it.
        Assert.Same(first, ReusablePrefabPool.Instance.Acquire("Layers/ControlsScreen"));

        UnityEngine.Object.Destroy(first.Value);
        // Unity's Destroy is deferred to the end of the frame, so a short wait is needed before
        // the pool can see the object gone.
        Game.Frames(0.02f);
        Assert.Null(ReusablePrefabPool.Instance.Find(reusable => reusable == first));
        Assert.NotSame(first, ReusablePrefabPool.Instance.Acquire("Layers/ControlsScreen"));

        // An unknown resource path throws instead of returning null.
        Assert.Throws<ArgumentException>(() => ReusablePrefabPool.Instance.Acquire("Layers/Nothing"));
        // Acquire put ControlsScreen layers into the scene, and they are removed here so later
        // tests do not start with them.
        foreach (ControlsScreen layer in UnityEngine.Object.FindObjectsOfType<ControlsScreen>())
            UnityEngine.Object.DestroyImmediate(layer.gameObject);
    }

    [Fact]
    public void TheGenericPoolLikewiseAndFindsByReference()
    {
        GenericReusable<Thing> first = GenericReusablePool<Thing>.Instance.Acquire();
        Assert.NotSame(first, GenericReusablePool<Thing>.Instance.Acquire());
        first.Dispose();
        Assert.Same(first, GenericReusablePool<Thing>.Instance.Acquire());

        Assert.Same(first, GenericReusablePool<Thing>.Instance.Find(first.Value));
        // Find matches by reference, so a new Thing that was never pooled is not found.
        Assert.Null(GenericReusablePool<Thing>.Instance.Find(new Thing()));
        // After Destroy the pool no longer holds the wrapper, even when looked up by its own
        // value.
        first.Destroy();
        Assert.Null(GenericReusablePool<Thing>.Instance.Find(first.Value));
    }
}
