using UnityEngine;

/// <summary>
/// Script de interação com o LayerManager. Responsável por receber callbacks e repassar para os efeitos atrelados.
/// </summary>
public class LayerSlice : MonoBehaviour
{
    /// <summary>
    /// Lower values animate earlier when entering and later when leaving. Slices with equal values
    /// animate together.
    /// </summary>
    public int InsertionOrder = 1;
    
    private LayerSliceEffect mEffect;

    private void Awake()
    {
        mEffect = GetComponent<LayerSliceEffect>();
    }

    public void Init(bool removing)
    {
        if (mEffect != null)
            mEffect.Init(removing);
    }

    public bool CustomUpdate(float deltaTime)
    {
        // A slice with no effect counts as finished on its first update.
        if (mEffect == null)
            return true;

        return mEffect.CustomUpdate(deltaTime);
    }

    /// <summary>
    /// Callback indicando que o LayerManager redefiniu a posição do componente.
    /// </summary>
    public void OnLayerPositionSet()
    {
        if (mEffect != null)
            mEffect.OnLayerPositionSet();
    }
}
