/*
 * Tests LayerManager's stack of screen layers, using the controls screen as a throwaway layer:
 * hiding and restoring the layer below, showing a layer added over hidden ones, destroying old
 * hidden layers, and placing anchored children at the view's edge. Open and Close run 1.5 s of
 * frames after each change, so the change has completed by the time of the assertions.
 */
using UnityEngine;
using Xunit;

public class LayerManagerTests
{
    private static GameObject Open(bool removePrevious = true)
    {
        GameObject layer = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.ControlsScreen, true, null, removePrevious);
        Game.Frames(1.5f);
        return layer;
    }

    private static void Close(params GameObject[] layers)
    {
        foreach (GameObject layer in layers)
            LayerManager.Instance.RemoveLayer(layer, false, true);
        Game.Frames(1.5f);
    }

    [Fact]
    public void RemovingWithUnstackPreviousRestoresTheLayerBelowWhereItWas()
    {
        GameObject below = Open();
        Vector3 placed = below.transform.position;
        GameObject above = Open();
        Assert.False(below.GetComponent<Camera>().enabled);

        LayerManager.Instance.RemoveLayer(above, true, true);
        Game.Frames(1.5f);
        // A destroyed layer compares equal to null, as with Unity's Object equality.
        Assert.True(above == null);
        Assert.True(below.GetComponent<Camera>().enabled);
        Assert.Equal(placed, below.transform.position);
        Close(below);
        Assert.True(below == null);
    }

    [Fact]
    public void ALayerAddedWhileTheStackHoldsOnlyHiddenLayersIsShown()
    {
        GameObject hidden = Open();
        // The second layer hides the first and is closed without unstacking, so the stack then
        // holds only a hidden layer.
        Close(Open());
        GameObject added = Open();
        Assert.True(added.GetComponent<Camera>().enabled);

        LayerManager.Instance.DestroyHiddenStackedLayers();
        Close(added);
        Assert.True(hidden == null && added == null);
    }

    [Fact]
    public void DestroyHiddenStackedLayersDestroysOnlyTheOldestHiddenOnes()
    {
        GameObject oldest = Open();
        GameObject shown = Open();
        // Opened with removePrevious false; the test expects only the layer hidden by shown to be
        // destroyed.
        GameObject top = Open(false);

        LayerManager.Instance.DestroyHiddenStackedLayers();
        Game.Frames(0.1f);
        Assert.True(oldest == null);
        Assert.True(shown != null && top != null);
        Close(top, shown);
    }

    [Fact]
    public void AnAnchoredChildLandsAtItsEdgeOfTheView()
    {
        var layer = new GameObject("Layer");
        layer.SetActive(false);
        layer.AddComponent<Camera>().orthographicSize = 1;
        layer.AddComponent<ControlsScreen>();
        var corner = new GameObject("Corner");
        corner.transform.parent = layer.transform;
        corner.AddComponent<LayerSlice>();
        var anchor = corner.AddComponent<Anchor>();
        anchor.HorizontalAnchor = MeshUtility.HorizontalAnchor.Right;
        anchor.VerticalAnchor = MeshUtility.VerticalAnchor.Top;
        anchor.Offset = new Vector3(0, -0.2f, 1);
        layer.SetActive(true);

        LayerManager.Instance.AddLayerOnTop(layer, true);
        // Right and Top put the corner at viewport (1, 1); the -0.2 world offset over an
        // orthographic view 2 units high is -0.1 of the viewport, giving 0.9, and the z offset
        // becomes depth 1.
        Assert.Equal(new Vector3(1, 0.9f, 1), layer.GetComponent<Camera>().WorldToViewportPoint(corner.transform.position));
        Close(layer);
    }
}
