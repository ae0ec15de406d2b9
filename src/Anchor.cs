using UnityEngine;

/// <summary>
/// Places its object at an edge or the centre of the layer's view, plus an offset. LayerManager
/// applies it when the layer is first added.
/// </summary>
public class Anchor : MonoBehaviour
{
    public MeshUtility.HorizontalAnchor HorizontalAnchor = MeshUtility.HorizontalAnchor.Center;
    public MeshUtility.VerticalAnchor VerticalAnchor = MeshUtility.VerticalAnchor.Center;
    public Vector3 Offset;

    public void ApplyAnchors(Vector3 layerPosition)
    {
        transform.position = layerPosition + Offset + new Vector3(
            (short) HorizontalAnchor * 0.5f * LayerManager.NormalizedScreenWidth,
            (short) VerticalAnchor * 0.5f * LayerManager.NormalizedScreenHeight,
            0);
    }
}
