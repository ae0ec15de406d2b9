/*
 * Tests MeshUtility on planes it builds: the centre each anchor gives the unit plane, mirroring by
 * Flip, measuring with GetSize, and merging children with CombineChildren. Each test builds its
 * own objects and destroys them at the end, since the engine's scene is shared by all tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MeshUtilityTests
{
    [Fact]
    public void CreatePlaneShiftsTheUnitPlaneByEachAnchor()
    {
        foreach (MeshUtility.HorizontalAnchor h in new[] { MeshUtility.HorizontalAnchor.Left, MeshUtility.HorizontalAnchor.Center, MeshUtility.HorizontalAnchor.Right })
            foreach (MeshUtility.VerticalAnchor v in new[] { MeshUtility.VerticalAnchor.Bottom, MeshUtility.VerticalAnchor.Center, MeshUtility.VerticalAnchor.Top })
            {
                GameObject plane = MeshUtility.CreatePlane(h, v, v == MeshUtility.VerticalAnchor.Top);
                Bounds bounds = plane.GetComponent<MeshFilter>().sharedMesh.bounds;
                // The plane is a unit square in the XZ plane; an anchor with underlying number n
                // moves the centre by -0.5·n, on x for horizontal anchors and on z for vertical
                // ones.
                Assert.Equal(new Vector3(-0.5f * (short)h, 0, -0.5f * (short)v), bounds.center);
                Assert.Equal(new Vector3(1, 0, 1), bounds.size);
                // A collider comes only when the third argument is true; passing v == Top covers
                // both cases.
                Assert.Equal(v == MeshUtility.VerticalAnchor.Top, plane.GetComponent<BoxCollider>() != null);
                Object.DestroyImmediate(plane);
            }
    }

    [Fact]
    public void FlipMirrorsTheVerticesAndReversesTheWinding()
    {
        GameObject plane = MeshUtility.CreatePlane(MeshUtility.HorizontalAnchor.Right, MeshUtility.VerticalAnchor.Center, false);
        Mesh mesh = plane.GetComponent<MeshFilter>().sharedMesh;
        Mesh flipped = mesh.Flip();
        Assert.Equal(mesh.vertices.Select(v => new Vector3(-v.x, v.y, v.z)), flipped.vertices);
        // Mirroring x turns each triangle's winding around, so reversing the index list restores
        // the facing; the original centre at -0.5 on x lands at 0.5.
        Assert.Equal(mesh.triangles.Reverse(), flipped.triangles);
        Assert.Equal(0.5f, flipped.bounds.center.x);
        Object.DestroyImmediate(plane);
    }

    [Fact]
    public void GetSizeMeasuresTheObjectOrItsWholeHierarchy()
    {
        GameObject parent = MeshUtility.CreatePlane(MeshUtility.HorizontalAnchor.Center, MeshUtility.VerticalAnchor.Center, false);
        GameObject child = MeshUtility.CreatePlane(MeshUtility.HorizontalAnchor.Center, MeshUtility.VerticalAnchor.Center, false);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(2, 0, 0);

        Assert.Equal(new Vector3(1, 0, 1), parent.GetSize(false, false));
        // The parent spans -0.5 to 0.5 on x and the child at x=2 spans 1.5 to 2.5, so the
        // hierarchy measures 3; the second argument decides whether an inactive child still
        // counts.
        Assert.Equal(new Vector3(3, 0, 1), parent.GetSize(true, false));
        child.SetActive(false);
        Assert.Equal(new Vector3(1, 0, 1), parent.GetSize(true, false));
        Assert.Equal(new Vector3(3, 0, 1), parent.GetSize(true, true));
        Object.DestroyImmediate(parent);
    }

    [Fact]
    public void CombineChildrenMergesTheChildrenIntoTheParentAndHidesThem()
    {
        var parent = new GameObject("Parent");
        for (int i = 0; i < 2; i++)
        {
            GameObject child = MeshUtility.CreatePlane(MeshUtility.HorizontalAnchor.Center, MeshUtility.VerticalAnchor.Center, false);
            child.transform.parent = parent.transform;
            child.transform.localPosition = new Vector3(2 * i, 0, 0);
        }

        // The second argument true leaves out the parent's own mesh, which it does not have here;
        // the later call passes false to keep it.
        MeshUtility.CombineChildren(parent, true, false);
        Mesh combined = parent.GetComponent<MeshFilter>().sharedMesh;
        // Two quads of 4 vertices and 6 indices each give 8 and 12, and children at x 0 and 2 span
        // 3, as in the GetSize test.
        Assert.Equal(8, combined.vertices.Length);
        Assert.Equal(12, combined.triangles.Length);
        Assert.Equal(new Vector3(3, 0, 1), combined.bounds.size);
        Assert.NotNull(parent.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.True(parent.activeSelf);
        Assert.All(Util.GetChildren(parent.transform), child => Assert.False(child.gameObject.activeSelf));
        Object.DestroyImmediate(parent);

        // Not ignoring itself, a parent with a mesh of its own keeps that mesh in the result.
        parent = MeshUtility.CreatePlane(MeshUtility.HorizontalAnchor.Center, MeshUtility.VerticalAnchor.Center, false);
        MeshUtility.CreatePlane(MeshUtility.HorizontalAnchor.Center, MeshUtility.VerticalAnchor.Center, false).transform.parent = parent.transform;
        MeshUtility.CombineChildren(parent, false, false);
        Assert.Equal(8, parent.GetComponent<MeshFilter>().sharedMesh.vertices.Length);
        Object.DestroyImmediate(parent);
    }
}
