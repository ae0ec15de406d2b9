/*
 * Drives the player character from InputRedirecter events subscribed in Awake and removed in
 * OnDestroy. Axis input moves the transform, and interaction reaches the interactable in range,
 * only while no dialog, choice screen or controls layer is open. Axis key down and up events set
 * two flags that CheckAnim turns into the Run or Idle animation and the footstep sound. Trigger
 * colliders track the one interactable in range and forward roof areas, while Tab toggles the
 * controls layer.
 */
using UnityEngine;
using System;

public class CharacterMovementController : MonoBehaviour
{
	private const float MOVEMENT_THRESHOLD = 0.1f;
	private const float MOVEMENT_UNITY_X = 1f;
	private const float MOVEMENT_UNITY_Z = 1f;
	private const bool FIXED_MOVEMENT = true;
	/// <summary>
	/// The single interactable whose beacon is shown; entering another replaces it, and leaving it
	/// clears it.
	/// </summary>
	private Interactable mInteractableInRange;
	private tk2dSpriteAnimator mAnimator;
	private tk2dSprite mSprite;
	private bool mVerticalAxisPressed;
	private bool mHorizontalAxisPressed;
	/// <summary>
	/// Non-null while the controls screen is open, which blocks movement, interaction and Enter.
	/// </summary>
	private GameObject mControlsLayerOpened;

	private void Awake()
	{
		// Create runs first because the subscriptions below read InputRedirecter.Instance.
		InputRedirecter.Create();
		mAnimator = GetComponent<tk2dSpriteAnimator>();
		mSprite = GetComponent<tk2dSprite>();
		// With both flags false this starts Idle and stops the footstep sound.
		CheckAnim();

		InputRedirecter.Instance.AxisMoved += HandleAxisMoved;
		InputRedirecter.Instance.InteractionPressed += HandleInteractionPressed;
		InputRedirecter.Instance.VerticalAxisKeyDown += HandleVerticalAxisKeyDown;
		InputRedirecter.Instance.VerticalAxisKeyUp += HandleVerticalAxisKeyUp;
		InputRedirecter.Instance.HorizontalAxisKeyDown += HandleHorizontalAxisKeyDown;
		InputRedirecter.Instance.HorizontalAxisKeyUp += HandleHorizontalAxisKeyUp;
		InputRedirecter.Instance.EnterPressed += HandleEnterPressed;
	}


	/// <summary>
	/// Unsubscribing keeps the redirecter's events from calling handlers on a destroyed object.
	/// </summary>
	private void OnDestroy()
	{
		InputRedirecter.Instance.AxisMoved -= HandleAxisMoved;
		InputRedirecter.Instance.InteractionPressed -= HandleInteractionPressed;
		InputRedirecter.Instance.VerticalAxisKeyDown -= HandleVerticalAxisKeyDown;
		InputRedirecter.Instance.VerticalAxisKeyUp -= HandleVerticalAxisKeyUp;
		InputRedirecter.Instance.HorizontalAxisKeyDown -= HandleHorizontalAxisKeyDown;
		InputRedirecter.Instance.HorizontalAxisKeyUp -= HandleHorizontalAxisKeyUp;
		InputRedirecter.Instance.EnterPressed -= HandleEnterPressed;
	}
	private void HandleEnterPressed (object sender, EventArgs e)
	{
		// Any interactable in range is enough here; which one it is does not matter, the ending
		// dialog opens either way.
		if(mInteractableInRange != null && !DialogCaller.Instance.GetDialogOpened() && !ChoiceScreenCaller.Instance.GetLayerOpened() && mControlsLayerOpened == null)
		{
				SoundEffectsPlayer.Instance.Play("sfxprisao");
				DialogCaller.Instance.Call(typeof(EndingDialog), Enums.eDialogModes.NextOk);
		}
	}
	
	/// <summary>
	/// Only the horizontal flag clears, so Run keeps playing while a vertical key is still held.
	/// </summary>
	private void HandleHorizontalAxisKeyUp (object sender, InputRedirecter.AxisKeyEventArgs e)
	{
		mHorizontalAxisPressed = false;
		CheckAnim();
	}
	
	private void HandleHorizontalAxisKeyDown (object sender, InputRedirecter.AxisKeyEventArgs e)
	{
		mHorizontalAxisPressed = true;
		CheckAnim();
		// Negative directions flip the sprite; zero or positive leaves it unflipped.
		mSprite.FlipX = e.Direction < 0;
	}
	
	private void HandleVerticalAxisKeyUp (object sender, InputRedirecter.AxisKeyEventArgs e)
	{
		mVerticalAxisPressed = false;
		CheckAnim();
	}
	
	private void HandleVerticalAxisKeyDown (object sender, InputRedirecter.AxisKeyEventArgs e)
	{
		mVerticalAxisPressed = true;
		CheckAnim();
	}

	private void CheckAnim()
	{
		// Run plays while either flag is set, Idle otherwise; the IsPlaying checks keep repeated
		// key events from restarting the animation and footstep sound.
		if(mVerticalAxisPressed || mHorizontalAxisPressed)
		{
			if(!mAnimator.IsPlaying("Run"))
			{
				mAnimator.Play ("Run");
				SoundEffectsPlayer.Instance.Play ("sfxpassos", true);
			}
		}
		else
		{
			if(!mAnimator.IsPlaying("Idle"))
			{
				mAnimator.Play("Idle");
				SoundEffectsPlayer.Instance.Stop("sfxpassos");
			}
		}
	}

	private void HandleInteractionPressed (object sender, EventArgs e)
	{
		if(!DialogCaller.Instance.GetDialogOpened() && !ChoiceScreenCaller.Instance.GetLayerOpened() && mControlsLayerOpened == null)
		{	
			if(mInteractableInRange != null)
			{
				mInteractableInRange.Interact();
			}
		}
	}

	private void HandleAxisMoved (object sender, InputRedirecter.AxisMovedEventArgs e)
	{
		if(!DialogCaller.Instance.GetDialogOpened() && !ChoiceScreenCaller.Instance.GetLayerOpened() && mControlsLayerOpened == null)
		{
			// Each axis becomes -1, 0 or 1 past a 0.1 dead zone: 0.05 gives 0, 0.6 gives 1, -0.3
			// gives -1. Times deltaTime, speed is one unit per second per axis whatever the stick
			// magnitude.
			float xFactor = Mathf.Abs (e.HorizontalMovement) > MOVEMENT_THRESHOLD ? Mathf.Sign(e.HorizontalMovement) : 0;
			float zFactor = Mathf.Abs (e.VerticalMovement) > MOVEMENT_THRESHOLD ? Mathf.Sign(e.VerticalMovement) : 0;
			Move(xFactor * Time.deltaTime, zFactor * Time.deltaTime);
		}
	}

	private void Move (float xMovementMultiplier, float zMovementMultiplier)
	{
		// Vertical input moves along z and y never changes; Translate uses local space by default.
		transform.Translate(new Vector3(xMovementMultiplier * MOVEMENT_UNITY_X, 0, zMovementMultiplier * MOVEMENT_UNITY_Z));
	}

	private void OnTriggerEnter(Collider other)
	{
		// A collider with an Interactable hands the beacon over from the previous one; roof
		// triggers are checked only when there is none.
		if(other.GetComponent<Interactable>() != null)
		{
			if(mInteractableInRange != null)
			{
				mInteractableInRange.SetCharacterRange(false);
			}
			mInteractableInRange = other.GetComponent<Interactable>();
			mInteractableInRange.SetCharacterRange(true);
		}
		else if(other.GetComponent<RoofTrigger>() != null)
		{
			other.GetComponent<RoofTrigger>().OnTriggerAreaEntered();
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		// The null check stops a collider without an Interactable from matching a null field;
		// leaving an earlier, replaced interactable keeps the current one.
		if(other.GetComponent<Interactable>() == mInteractableInRange && mInteractableInRange != null)
		{
			mInteractableInRange.SetCharacterRange(false);
			mInteractableInRange = null;
		}
	}

	private void Update()
	{
		// Tab opens or closes the controls layer, but not while a dialog or choice screen is open.
		if(Input.GetKeyDown(KeyCode.Tab) && !DialogCaller.Instance.GetDialogOpened() && !ChoiceScreenCaller.Instance.GetLayerOpened())
		{
			if(mControlsLayerOpened == null)
			{
				mControlsLayerOpened = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.ControlsScreen, true);
			}
			else
			{
				LayerManager.Instance.RemoveLayer(mControlsLayerOpened, false, true);
				mControlsLayerOpened = null;
			}
		}
	}
}
