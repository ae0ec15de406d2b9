// Stand-in for the 2D Toolkit asset (global namespace, as the asset's classes are): sprites give
// their object a blank unit quad, text meshes a box as large as their text, from a fixed glyph
// width and line height; the animator only keeps which clip plays.
using System;
using System.Linq;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dSprite : tk2dBaseSprite
{
    public bool FlipX;

    private void Awake()
    {
        MeshFilter filter = GetComponent<MeshFilter>() ?? gameObject.AddComponent<MeshFilter>();
        filter.sharedMesh = new Mesh
        {
            vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0) },
            triangles = new[] { 0, 2, 1, 0, 3, 2 }
        };
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public const float GLYPH_WIDTH = 0.05f;
    public const float LINE_HEIGHT = 0.1f;

    public string text = string.Empty;
    public Color color = Color.white;

    private Mesh mMesh;

    private void Awake()
    {
        Commit();
    }

    /// <summary>Width of the longest line and height of all lines.</summary>
    public Vector2 GetMeshDimensionsForString(string str)
    {
        if (string.IsNullOrEmpty(str))
            return new Vector2(0, 0);
        string[] lines = str.Split('\n');
        return new Vector2(lines.Max(line => line.Length) * GLYPH_WIDTH, lines.Length * LINE_HEIGHT);
    }

    /// <summary>Rebuilds the mesh to the text's box, hanging down and right from the object.</summary>
    public void Commit()
    {
        if (mMesh == null)
        {
            MeshFilter filter = GetComponent<MeshFilter>() ?? gameObject.AddComponent<MeshFilter>();
            filter.sharedMesh = mMesh = new Mesh();
        }
        Vector2 size = GetMeshDimensionsForString(text);
        mMesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(size.x, 0, 0), new Vector3(size.x, -size.y, 0), new Vector3(0, -size.y, 0) };
        mMesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
        mMesh.RecalculateBounds();
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    private string mClip;
    private bool mPlaying;

    public void Play(string name)
    {
        mClip = name;
        mPlaying = true;
    }

    public void Stop()
    {
        mPlaying = false;
    }

    public bool IsPlaying(string name)
    {
        return mPlaying && mClip == name;
    }
}
