/*
 * Fades every tk2d sprite and text mesh under this object between transparent and its starting
 * colour. Awake records each colour once. Init derives start and end colours from those records
 * for an entrance or a removal and applies the start. CustomUpdate then advances the blend each
 * frame until it returns true. Awake must run before Init, because Init and SetColors index the
 * arrays Awake allocates.
 */
using UnityEngine;

/// <summary>
/// Effect de troca de cor da textura (fade in/out).
/// </summary>
public class LayerSliceEffect_Fade : LayerSliceEffect {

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

		// Once TIME is reached the end colours are applied exactly, so an overshooting last frame
		// never leaves a partial fade; true marks the effect as finished.
		if (mElapsedTime >= TIME)
		{
			SetColors(1);
			return true;
		}
		else 
		{
			// Blend factor grows from 0 toward 1; for example 0.375 s elapsed gives 0.375 / 0.75 =
			// 0.5, halfway between start and end colours.
			float normalizedElapsedTime = mElapsedTime / TIME;
			SetColors(normalizedElapsedTime);
			return false;
		}
	}
	

	/// <summary>
	/// Initializes the specified Effect's.
	/// </summary>
	/// <param name="removing">If set to <c>true</c> is removing.</param>
	public override void Init (bool removing)
	{
		//reseta o tempo que passou
		mElapsedTime = 0;

		// Adding (0) fades in from alpha 0 to the recorded alpha; removing (1) fades out from the
		// recorded alpha to 0. RGB is unchanged either way.
		float removingFloat = removing ? 1 : 0;

		for (int i=0;i<mSprites.Length;++i)
		{
			mInitialSpriteColors[i] = new Color(mOriginalInitialSpriteColors[i].r,mOriginalInitialSpriteColors[i].g,mOriginalInitialSpriteColors[i].b,mOriginalInitialSpriteColors[i].a*removingFloat);
			mFinalSpriteColors[i] = new Color(mOriginalFinalSpriteColors[i].r,mOriginalFinalSpriteColors[i].g,mOriginalFinalSpriteColors[i].b,mOriginalFinalSpriteColors[i].a * (1 - removingFloat));
		}
		for (int i=0;i<mTexts.Length;++i)
		{
			mInitialTextColors[i] = new Color(mOriginalInitialTextColors[i].r,mOriginalInitialTextColors[i].g,mOriginalInitialTextColors[i].b,mOriginalInitialTextColors[i].a*removingFloat);
			mFinalTextColors[i] = new Color(mOriginalFinalTextColors[i].r,mOriginalFinalTextColors[i].g,mOriginalFinalTextColors[i].b,mOriginalFinalTextColors[i].a * (1 - removingFloat));
		}

		// Applies the start colours at once, so the object shows its first fade state before the
		// first CustomUpdate.
		SetColors(0);
	}

	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected override void Awake ()
	{
		mSprites = GetComponentsInChildren<tk2dBaseSprite>();
		mInitialSpriteColors = new Color[mSprites.Length];
		mFinalSpriteColors = new Color[mSprites.Length];
		mOriginalInitialSpriteColors = new Color[mSprites.Length];
		mOriginalFinalSpriteColors = new Color[mSprites.Length];
		
		mTexts = GetComponentsInChildren<tk2dTextMesh>();
		mInitialTextColors = new Color[mTexts.Length];
		mFinalTextColors = new Color[mTexts.Length];
		mOriginalInitialTextColors = new Color[mTexts.Length];
		mOriginalFinalTextColors = new Color[mTexts.Length];

		for (int i=0;i<mSprites.Length;++i)
		{
			// Initial and final records start as identical copies of the colour seen in Awake and
			// are never overwritten, so repeated Init calls always scale from the same colours.
			mOriginalInitialSpriteColors[i] = new Color(mSprites[i].color.r,mSprites[i].color.g,mSprites[i].color.b,mSprites[i].color.a);
			mOriginalFinalSpriteColors[i] = new Color(mSprites[i].color.r,mSprites[i].color.g,mSprites[i].color.b,mSprites[i].color.a);
		}
		for (int i=0;i<mTexts.Length;++i)
		{
			mOriginalInitialTextColors[i] = new Color(mTexts[i].color.r,mTexts[i].color.g,mTexts[i].color.b,mTexts[i].color.a);
			mOriginalFinalTextColors[i] = new Color(mTexts[i].color.r,mTexts[i].color.g,mTexts[i].color.b,mTexts[i].color.a);
		}
	}
	#endregion
	
	/// <summary>
	/// Sets the colors of each sprite
	/// </summary>
	/// <param name="normalizedElapsedTime">Normalized elapsed time.</param>
	private void SetColors (float normalizedElapsedTime)
	{
		for (int i=0;i<mSprites.Length;++i)
		{
			mSprites[i].color = Color.Lerp(mInitialSpriteColors[i],mFinalSpriteColors[i],normalizedElapsedTime);
		}

		for (int i=0;i<mTexts.Length;++i)
		{
			mTexts[i].color = Color.Lerp(mInitialTextColors[i],mFinalTextColors[i],normalizedElapsedTime);
			// Commit is called after every colour change so the text mesh picks up the new colour.
			mTexts[i].Commit();
		}
	}

	private const float TIME = .75f;

	private float mElapsedTime;
	private tk2dBaseSprite[] mSprites;
	private tk2dTextMesh[] mTexts;

	private Color[] mInitialSpriteColors;
	private Color[] mFinalSpriteColors;
	private Color[] mInitialTextColors;
	private Color[] mFinalTextColors;

	private Color[] mOriginalInitialSpriteColors;
	private Color[] mOriginalFinalSpriteColors;
	private Color[] mOriginalInitialTextColors;
	private Color[] mOriginalFinalTextColors;
}
