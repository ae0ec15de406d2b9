/*
 * Builds and measures meshes for Unity objects. CreatePlane makes a unit quad on the XZ plane
 * shifted by anchors, and Flip mirrors a mesh across X. GetBounds and GetSize compute world-space
 * boxes from mesh vertices. CombineChildren merges the descendant meshes into the parent's filter
 * under one shared material and then deactivates the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public static class MeshUtility
{
    /// <summary>
    /// Values act as signs that are multiplied by half the plane's size to place the origin.
    /// </summary>
    public enum VerticalAnchor : short
    {
        Top = 1,
        Center = 0,
        Bottom = -1
    }

    public enum HorizontalAnchor : short
    {
        Right = 1,
        Center = 0,
        Left = -1
    }

    /// <summary>
    /// Corners of a 1 by 1 quad centred on the origin; PLANE_UV gives the matching texture corner
    /// at the same index.
    /// </summary>
    private static readonly Vector3[] PLANE_VERTICES = new Vector3[] { 
        new Vector3(-0.5f, 0, 0.5f),
        new Vector3(0.5f, 0, 0.5f),
        new Vector3(0.5f, 0, -0.5f),
        new Vector3(-0.5f, 0, -0.5f)
    };

    private static readonly Vector2[] PLANE_UV = new Vector2[] { 
        new Vector2(0f, 1f), 
        new Vector2(1f, 1f), 
        new Vector2(1f, 0f), 
        new Vector2(0f, 0f) 
    };
    
    /// <summary>
    /// Two triangles that share the edge between vertices 1 and 3.
    /// </summary>
    private static readonly int[] PLANE_INDICES = new int[] {0, 1, 3, 3, 1, 2};

    /// <summary>
    /// One material, shared by every plane from CreatePlane.
    /// </summary>
    private static readonly Material DEFAULT_MATERIAL = new Material(Shader.Find("Diffuse"));

    public static GameObject CreatePlane(HorizontalAnchor hAnchor, VerticalAnchor vAnchor, bool addCollider)
    {
        GameObject go = new GameObject("Plane");
        // Example: Right and Top give an offset of (0.5, 0, 0.5), so X and Z both span -1 to 0 and
        // the top-right corner sits on the object's origin.
        Vector3 anchorOffset = new Vector3(((short) hAnchor) * 0.5f, 0, ((short) vAnchor) * 0.5f);

        MeshFilter meshFilter = go.AddComponent<MeshFilter>();
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();

        // Every normal points along +Y.
        Mesh mesh = new Mesh
        {
            vertices = PLANE_VERTICES.Select(vertex => 
                vertex - anchorOffset)
                .ToArray(),
            uv = PLANE_UV,
            triangles = PLANE_INDICES,
            normals = IEnumerableExtensions.Repeat(Vector3.up, PLANE_VERTICES.Length)
                .ToArray()
        };

        // Bounds are recomputed after the vertices are set, so they cover the shifted quad.
        mesh.Optimize();
        mesh.RecalculateBounds();

        meshFilter.sharedMesh = mesh;
        meshRenderer.sharedMaterial = DEFAULT_MATERIAL;

        if (addCollider)
        {
            go.AddComponent<BoxCollider>();
        }

        return go;
    }

    /// <summary>
    /// Negates X on the vertices and normals. Reversing the index array reverses each triangle's
    /// winding, which the mirror had flipped. Returns a new mesh and leaves the source unchanged.
    /// </summary>
    public static Mesh Flip(this Mesh mesh)
    {
        Mesh flippedMesh = new Mesh
        {
            vertices = mesh.vertices
                .Select(vertex => new Vector3(-vertex.x, vertex.y, vertex.z))
                .ToArray(),
            uv = mesh.uv,
            normals = mesh.normals
                .Select(normal => new Vector3(-normal.x, normal.y, normal.z))
                .ToArray(),
            triangles = mesh.triangles
                .Reverse()
                .ToArray()
        };

        flippedMesh.Optimize();
        flippedMesh.RecalculateBounds();
        return flippedMesh;
    }

    /// <summary>
    /// Lazily yields one world-space box for each transform that has a mesh filter with a mesh,
    /// skipping the rest.
    /// </summary>
    public static IEnumerable<Bounds> GetBounds(IEnumerable<Transform> transforms)
    {
        foreach (Transform t in transforms)
        {
            MeshFilter mf = t.GetComponent<MeshFilter>();

            if (mf == null || mf.sharedMesh == null)
            {
                continue;
            }

            // The box starts as a point at the first vertex, so the transform's origin is not
            // drawn into it.
            Bounds bounds = new Bounds(t.TransformPoint(mf.sharedMesh.vertices[0]), Vector3.zero);

            foreach (Vector3 v in mf.sharedMesh.vertices)
            {
                bounds.Encapsulate(t.TransformPoint(v));
            }

            yield return bounds;
        }
    }

    /// <summary>
    /// Gives the size of the box around all yielded bounds; with recursive false only the object
    /// itself is measured. If nothing has a mesh, bounds[0] throws.
    /// </summary>
    public static Vector3 GetSize(this GameObject obj, bool recursive, bool includeInactive)
    {
        IEnumerable<Transform> transforms;
        if (recursive) {
            transforms = obj.GetComponentsInChildren<Transform>(includeInactive);
        } else {
            transforms = obj.transform.AsEnumerable();
        }

        Bounds[] bounds = GetBounds(transforms)
            .ToArray();

        // Example: boxes spanning x 0..1 and 2..3 merge to 0..3, so the size is 3.
        Bounds tmp = bounds[0];

        for (int i = 1; i < bounds.Length; i++)
        {
            tmp.Encapsulate(bounds[i]);
        }

        return tmp.size;
    }

    public static void CombineChildren(GameObject parent, bool ignoreSelf, bool includeInactive)
    {
        // GetComponentsInChildren includes the parent's own component, which is why ignoreSelf
        // removes it.
        IEnumerable<MeshFilter> filters = parent.GetComponentsInChildren<MeshFilter>(includeInactive);

        if (ignoreSelf)
        {
            MeshFilter parentFilter = parent.GetComponent<MeshFilter>();

            if (parentFilter != null) {
                filters = filters.Except(parentFilter);
            }
        }

        // Each source mesh carries its own localToWorldMatrix into the combined result.
        CombineInstance[] combine = filters.Select(filter => new CombineInstance
            {
                mesh = filter.sharedMesh,
                transform = filter.transform.localToWorldMatrix
            })
            .ToArray();

        // The parent's existing filter is reused; one is added only when missing.
        MeshFilter targetFilter = parent.GetComponent<MeshFilter>();

        if (targetFilter == null)
        {
            targetFilter = parent.AddComponent<MeshFilter>();
            targetFilter.sharedMesh = new Mesh();
        }

        MeshRenderer renderer = parent.GetComponent<MeshRenderer>();

        if (renderer == null)
        {
            renderer = parent.AddComponent<MeshRenderer>();
        }

        // A new mesh takes the result, as the parent's own mesh may be one of the sources.
        Mesh mesh = new Mesh();
        mesh.CombineMeshes(combine);
        targetFilter.sharedMesh = mesh;

        mesh.Optimize();
        mesh.RecalculateBounds();

        IEnumerable<MeshRenderer> descendants = parent.GetComponentsInChildren<MeshRenderer>(includeInactive);
        if (ignoreSelf)
        {
            MeshRenderer parentRenderer = parent.GetComponent<MeshRenderer>();

            if (parentRenderer != null) {
                descendants = descendants.Except(parentRenderer);
            }
        }

        // Single throws InvalidOperationException unless the non-null materials of these renderers
        // come down to exactly one distinct material.
        renderer.sharedMaterial = descendants.Select(mr => mr.sharedMaterial)
            .Where(material => material != null)
            .Distinct()
            .Single();

        // SetActiveRecursively turns off the parent and all its children. Restoring the parent's
        // previous flag leaves only the children off, so they no longer draw beside the combined
        // mesh.
        bool activeTmp = parent.active;
        parent.SetActiveRecursively(false);
        parent.active = activeTmp;
    }
}
