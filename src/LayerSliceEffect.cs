using UnityEngine;

/// <summary>
/// Base class to create Effects.
/// </summary>
[RequireComponent(typeof(LayerSlice))]
public abstract class LayerSliceEffect : MonoBehaviour {

	/// <summary>
	/// This effect's update method.
	/// </summary>
	/// <param name="deltaTime">Delta time.</param>
	/// <returns>True if its over, false if there's still animations left</returns>
	public abstract bool CustomUpdate(float deltaTime);

	/// <summary>
	/// Initializes the specified Effect's.
	/// </summary>
	/// <param name="removing">If set to <c>true</c> is removing.</param>
	public abstract void Init(bool removing);
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected abstract void Awake();
	
	/// <summary>
	/// Called when the Layer has set its position, maintains the original position on all Animations
	/// </summary>
	public void OnLayerPositionSet()
	{
		// Captured after the manager positions the layer, so every animation ends at, or starts
		// from, the laid-out spot.
		mOriginalPosition = transform.position;
	}
	
	protected Vector3 mOriginalPosition;
}
