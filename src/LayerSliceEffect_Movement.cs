using UnityEngine;

/// <summary>
/// Effect de retângulo central.
/// </summary>
public class LayerSliceEffect_Movement : LayerSliceEffect {

	#region implemented abstract members of LayerSliceEffect
	/// <summary>
	/// This effect's update method.
	/// </summary>
	/// <param name="deltaTime">Delta time.</param>
	/// <returns>True if its over, false if there's still animations left</returns>
	public override bool CustomUpdate (float deltaTime)
	{
		//incrementa o tempo passado
		mElapsedTime += deltaTime;
		
		//se já acabou
		if (mElapsedTime >= mTargetTime)
		{
			// With Firula set, the first 0.75 s leg ends at an overshoot point. A second leg of
			// FIRULA_TIME then starts from there and settles on the final position, since Firula
			// is now false.
			if(Firula)
			{
				Firula = false;
				mElapsedTime = 0;
				mTargetTime = FIRULA_TIME;
				mInitialPosition = mFirulaPosition;
				return false;
			}
			
			SetPosition(1);
			return true;
		}
	
		
		//só mostra frames em intervalos específicos
		if(mSkippedFrames >= SKIP_FRAME_COUNT)
		{
			//caso seja hora de mostrar um frame, apenas interpola
			float normalizedElapsedTime = mElapsedTime / mTargetTime;	
			
			SetPosition (normalizedElapsedTime);
			mSkippedFrames = 0;
		}
		else
		{
			mSkippedFrames++;
		}			
		return false;
	}
	
	/// <summary>
	/// Initializes the specified Effect's.
	/// </summary>
	/// <param name="removing">If set to <c>true</c> is removing.</param>
	public override void Init (bool removing)
	{
		// Restores the inspector value that a previous run or a removal cleared.
		Firula = mOriginalFirulaValue;

		//reseta o tempo que passou
		mElapsedTime = 0;

		//tempo a demorar
		mTargetTime = TIME;

		mFinalPosition = mOriginalPosition;
		switch (MovementType)
		{
		case MovementTypes.ToLeft:			
			mInitialPosition = mOriginalPosition + mWidthIncVector;
			// The overshoot goes 5% of the travel distance past the target. A travel of 1.333
			// units overshoots by about 0.067.
			float firulaModif = Mathf.Abs(mFinalPosition.x - mInitialPosition.x) * FIRULA_POSITION_MODIFIER;
			mFirulaPosition = new Vector3(mFinalPosition.x - firulaModif,mFinalPosition.y,mFinalPosition.z);
			break;
		case MovementTypes.ToRight:
			mInitialPosition = mOriginalPosition - mWidthIncVector;
			firulaModif = Mathf.Abs(mFinalPosition.x - mInitialPosition.x) * FIRULA_POSITION_MODIFIER;
			mFirulaPosition = new Vector3(mFinalPosition.x + firulaModif,mFinalPosition.y,mFinalPosition.z);
			break;
		case MovementTypes.ToUp:			
			mInitialPosition = mOriginalPosition - mHeightIncVector;
			firulaModif = Mathf.Abs(mFinalPosition.y - mInitialPosition.y) * FIRULA_POSITION_MODIFIER;
			mFirulaPosition = new Vector3(mFinalPosition.x,mFinalPosition.y + firulaModif,mFinalPosition.z);
			break;
		case MovementTypes.ToDown:
			mInitialPosition = mOriginalPosition + mHeightIncVector;
			firulaModif = Mathf.Abs(mFinalPosition.y - mInitialPosition.y) * FIRULA_POSITION_MODIFIER;
			mFirulaPosition = new Vector3(mFinalPosition.x,mFinalPosition.y - firulaModif,mFinalPosition.z);
			break;
		}

		// Leaving runs the entry path backward and never overshoots.
		if(removing)
		{
			Vector3 temp = mInitialPosition;
			mInitialPosition = mFinalPosition;
			mFinalPosition = temp;
			Firula = false;
		}
		
		SetPosition(0);
	}


	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected override void Awake ()
	{
		mOriginalFirulaValue = Firula;

		// Offsets come from the parent camera's orthographic size. The vertical offset of 2 × size
		// is one full view height.
		mWidth = transform.parent.camera.orthographicSize * 1.333334F;
		mWidthIncVector = new Vector3(1,0,0) * mWidth;

		mHeight = transform.parent.camera.orthographicSize * 2;
		mHeightIncVector = new Vector3(0,1,0) * mHeight;
	}
	
	#endregion
	
	private void SetPosition(float normalizedElapsedTime)
	{
		if (Firula)
			transform.position = Vector3.Lerp(mInitialPosition,mFirulaPosition,normalizedElapsedTime);
		else
			transform.position = Vector3.Lerp(mInitialPosition,mFinalPosition,normalizedElapsedTime);
	}

    public enum MovementTypes
	{
		ToRight,ToLeft,ToUp,ToDown
	}

	public MovementTypes MovementType = MovementTypes.ToRight;
	public bool Firula = false;
	
	private bool mOriginalFirulaValue;

	private const float TIME = .75f;
	private const float FIRULA_POSITION_MODIFIER = .05f;
	private const float FIRULA_TIME_MODIFIER = .15f;
	/// <summary>
	/// 0.75 × 0.15 = 0.1125 s for the settling leg.
	/// </summary>
	private const float FIRULA_TIME = TIME * FIRULA_TIME_MODIFIER;

	private const int SKIP_FRAME_COUNT = 0;//a cada quantas execuções de CustomUpdate mostrará um frame

	private float mElapsedTime = 0;
	private float mWidth = 0;
	private float mHeight = 0;
	private float mTargetTime = 0;
	
	private Vector3 mInitialPosition;
	private Vector3 mFinalPosition;
	private Vector3 mFirulaPosition;

	private Vector3 mWidthIncVector;
	private Vector3 mHeightIncVector;

	private int mSkippedFrames;
}
