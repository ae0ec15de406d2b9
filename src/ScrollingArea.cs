/*
 * Scrolls this object vertically within a fixed range, driven by touch callbacks from outside.
 * OnTouchBegan, OnTouchMoved and OnTouchEnded must come in that order. The first stores the start,
 * the second drags the content with a damped overshoot past either limit and records timed
 * samples, and the third turns recent samples into a fling or rebound speed. Update then applies
 * that speed each frame, brakes hard once a limit is crossed and, after stopping, sends the
 * content back inside. Touch y differences are scaled by LayerManager.ScreenHeightNormalizer into
 * local units.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollingArea : MonoBehaviour
{
    /// <summary>
    /// At an overshoot d past a limit, the extra shown is d times (0.8 - d/2). Once that factor
    /// falls to 0.4, at d = 0.8, the extra stays at 0.32.
    /// </summary>
    private const float ATENUATOR_BEGINNING_VALUE = 0.8f;
    private const float ATENUATOR_MIN_VALUE = 0.4f;

    private const float OVERFLOW_DIVISOR = 2.0f;

    /// <summary>
    /// Deceleration used for rebounds, in speed units per second.
    /// </summary>
    private const float DEFAULT_ABS_DECELERATION = 600.0f;

    /// <summary>
    /// A fling is measured over samples from the last 0.15 s; while touching, the history is also
    /// pruned once per second.
    /// </summary>
    private const float KEEP_HISTORY_TIME = 0.15f;
    private const float UPDATE_ARRAY_TIME = 1.0f;

    private const float MIN_MOVEMENT = 0.05f;

    /// <summary>
    /// At least two samples are needed to measure a speed.
    /// </summary>
    private const int MIN_ARRAY_VALUE_QTT = 2;

    /// <summary>
    /// Start overwrites ScrollAreaTop with this object. ScrollAreaBottom must be assigned
    /// beforehand, because Start reads its position.
    /// </summary>
    public GameObject ScrollAreaTop;
    public GameObject ScrollAreaBottom;

    /// <summary>
    /// Speed in touch units per second, converted to local units in Update. mSpeedSign keeps its
    /// sign from the last time it was set and picks which limit and which clamp apply.
    /// </summary>
    private float mVerticalSpeed;
    private float mSpeedSign;

    /// <summary>
    /// Start replaces both starting values.
    /// </summary>
    private float mMaxYPosition = 2.3f;
    private float mMinYPosition = 0.3f;

    private float mCurrentVerticalAbsDeceleration = 200.0f;
    
    /// <summary>
    /// Null while no touch is active; OnTouchMoved reads .Value, so it must follow OnTouchBegan.
    /// </summary>
    private Vector3? mTouchBeganPosition = null;
    private Vector3 mTransfLocalPositionOnTouchBegan;

    /// <summary>
    /// While true, the finger sets the position and Update's inertia is suspended.
    /// </summary>
    private bool mMovementBegan = false;
    private float mElapsed = 0.0f;
    private float mAuxiliarElapsed = 0.0f;

    private float mLastOverflowValue = 0.0f;

    private bool mAlreadyRecalculatedDeceleration = false;
    private bool mIsTouching = false;

    /// <summary>
    /// Samples of (mElapsed, touch position), oldest first.
    /// </summary>
    private List<KeyValuePair<float, Vector3>> mTimePositionArray = new List<KeyValuePair<float, Vector3>>();

    /// <summary>
    /// False only between the end of a touch and Update's one-time rebound check.
    /// </summary>
    private bool mAlreadyRecalculatedSpeed = true;

    void Start()
    {
        this.ScrollAreaTop = this.gameObject;

        // Full content height including inactive children, compared with the visible window
        // between the two markers.
        float realHeight = MeshUtility.GetSize(this.gameObject, true, true).y;
        float actualHeight = Mathf.Abs(this.ScrollAreaTop.transform.localPosition.y - this.ScrollAreaBottom.transform.localPosition.y);
        float minHeight = Mathf.Min(realHeight, actualHeight);

        float dif = realHeight - actualHeight;

        this.mMinYPosition = this.ScrollAreaTop.transform.localPosition.y;
        // Example: with content 5 tall, a window 3 tall and the top at y 1, the range is y 1..3.
        // When the content fits, min equals max and nothing scrolls.
        this.mMaxYPosition = this.mMinYPosition + ((Util.Compare(dif, 0.0f, 0.001f) == 1) ? dif : 0.0f);

        BoxCollider col = this.gameObject.AddComponent<BoxCollider>();
        col.size = new Vector3(MeshUtility.GetSize(this.gameObject, true, true).x, realHeight, 1.0f);
        // Centred half its height below the origin, so the collider reaches from the top down over
        // the content.
        col.center = new Vector3(0.0f, -realHeight / 2.0f, 0.0f);
    }

    public void OnTouchBegan(Vector3 position, Vector3 hitPosition, bool isAnyButtonPressed)
    {
         this.mTouchBeganPosition = position;
        this.mTransfLocalPositionOnTouchBegan = this.transform.localPosition;

        // Stops any inertia still running.
        this.mVerticalSpeed = 0.0f;

        this.mCurrentVerticalAbsDeceleration = DEFAULT_ABS_DECELERATION;

        this.mAlreadyRecalculatedDeceleration = false;
        this.mAlreadyRecalculatedSpeed = true;

        this.mIsTouching = true;

        this.mElapsed = 0.0f;
        this.mAuxiliarElapsed = 0.0f;

        this.mTimePositionArray.Clear();
        this.mTimePositionArray.Add(new KeyValuePair<float, Vector3>(this.mElapsed, position));

        // With a button pressed, dragging waits until the finger moves MIN_MOVEMENT.
        this.mMovementBegan = !isAnyButtonPressed;
    }

    /// <summary>
    /// Returns true only on the call where dragging starts; that call records no sample.
    /// </summary>
    public bool OnTouchMoved(Vector3 position)
    {
        float dist = this.CalculateVerticalDistance(position, this.mTouchBeganPosition.Value);

        if (!this.mMovementBegan)
        {
            if (Util.Compare(Mathf.Abs(dist), MIN_MOVEMENT, 0.001f) >= 0)
            {
                this.mMovementBegan = true;

                this.transform.localPosition
                    = new Vector3(this.transform.localPosition.x, Mathf.Clamp(this.transform.localPosition.y + dist, this.mMinYPosition, this.mMaxYPosition), this.transform.localPosition.z);

                return true;
            }
        }
        else if (this.mMovementBegan)
        {
            // The position follows the finger's offset from where the content was when the touch
            // began.
            float newY = this.mTransfLocalPositionOnTouchBegan.y + dist;

            float diff = 0.0f;
            float atanuator = 0.0f;
            float overflow = 0.0f;

            // Example: an overshoot of 0.4 gives a factor of 0.6, so y becomes max + 0.24. An
            // overshoot of 1.0 gives a factor of 0.3, so the capped 0.32 is used.
            if (Util.Compare(newY, this.mMaxYPosition, 0.001f) > 0)
            {
                diff = newY - this.mMaxYPosition;

                newY -= diff;

                atanuator = ATENUATOR_BEGINNING_VALUE - (diff / 2.0f);
                overflow = diff * atanuator;

                if (atanuator <= ATENUATOR_MIN_VALUE)
                {
                    overflow = this.GetAbsMaxAtenuatedOverflow();
                }
            }
            else if (Util.Compare(newY, this.mMinYPosition, 0.001f) < 0)
            {
                // Here diff is negative, so the factor shrinks the same way and the overflow is
                // negative.
                diff = newY - this.mMinYPosition;

                newY -= diff;

                atanuator = ATENUATOR_BEGINNING_VALUE + (diff / 2.0f);
                overflow = diff * atanuator;

                if (atanuator <= ATENUATOR_MIN_VALUE)
                {
                    overflow = -this.GetAbsMaxAtenuatedOverflow();
                }
            }

            this.transform.localPosition = new Vector3(this.transform.localPosition.x, newY + overflow, this.transform.localPosition.z);
        }

        // Only a change in y adds a sample, so a still finger adds none.
        if (this.mTimePositionArray.Count == 0 || !Util.Aproximate(this.mTimePositionArray[this.mTimePositionArray.Count - 1].Value.y, position.y, 0.001f))
        {
            this.mTimePositionArray.Add(new KeyValuePair<float, Vector3>(this.mElapsed, position));
        }

        return false;
    }

    private float GetAbsMaxAtenuatedOverflow()
    {
        return ATENUATOR_BEGINNING_VALUE * ATENUATOR_MIN_VALUE;
    }

    public void OnTouchEnded(Vector3 position)
    {
        this.mIsTouching = false;

        this.mTouchBeganPosition = null;

        this.mMovementBegan = false;
        
        // Pruning first makes the fling use only recent samples in the latest direction.
        this.UpdateTimePositionsArray();

        if (Util.Compare(this.transform.localPosition.y, this.mMaxYPosition, 0.001f) > 0)
        {
            // Gives the speed whose deceleration at mCurrentVerticalAbsDeceleration ends at the
            // limit (v² = 2ad). Example: a normalised gap of 0.3 at 600 gives about -18.97.
            float distance = (this.mMaxYPosition - this.transform.localPosition.y) / LayerManager.ScreenHeightNormalizer;

            this.mVerticalSpeed = -Mathf.Sqrt(Mathf.Abs(2.0f * this.mCurrentVerticalAbsDeceleration * distance));
        }
        else if (Util.Compare(this.transform.localPosition.y, this.mMinYPosition, 0.001f) < 0)
        {
            float distance = (this.mMinYPosition -this.transform.localPosition.y) / LayerManager.ScreenHeightNormalizer;

            this.mVerticalSpeed = Mathf.Sqrt(Mathf.Abs(2.0f * this.mCurrentVerticalAbsDeceleration * distance));
        }
        else if (this.mTimePositionArray.Count >= MIN_ARRAY_VALUE_QTT)
        {
            // Example: with samples at y 100 (0.9 s) and y 130 (0.95 s) and mElapsed at 1.0, the
            // speed is 30 / 0.1 = 300 upward.
            this.mVerticalSpeed = 
                (this.mTimePositionArray[this.mTimePositionArray.Count - 1].Value.y - this.mTimePositionArray[0].Value.y) 
                / (this.mElapsed - this.mTimePositionArray[0].Key);
        }
        else
        {
            this.mVerticalSpeed = 0.0f;
        }

        this.mSpeedSign = Mathf.Sign(this.mVerticalSpeed);

        this.mTimePositionArray.Clear();

        // Arms the one-time rebound check in Update.
        this.mAlreadyRecalculatedSpeed = false;
    }

    private float CalculateVerticalDistance(Vector3 to, Vector3 from)
    {
        return (to.y - from.y) * LayerManager.ScreenHeightNormalizer;
    }

	void Update()
    {
        if (this.mIsTouching)
        {
            this.mElapsed += Time.deltaTime;
            this.mAuxiliarElapsed += Time.deltaTime;

            // Subtracting 1 rather than resetting keeps the leftover time.
            if (Util.Compare(this.mAuxiliarElapsed, UPDATE_ARRAY_TIME, 0.001f) >= 0)
            {
                this.mAuxiliarElapsed--;

                this.UpdateTimePositionsArray();
            }
        }

        // While dragging, the finger sets the position, so inertia is skipped.
        if (this.mMovementBegan)
        {
            return;
        }

        if (!Util.Aproximate(this.mVerticalSpeed, 0.0f, 0.001f))
        {
            this.transform.localPosition = 
                new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + (this.mVerticalSpeed * Time.deltaTime * LayerManager.ScreenHeightNormalizer), this.transform.localPosition.z);

            if (Util.Aproximate(this.mSpeedSign, 1.0f, 0.001f))
            {
                if (!this.mAlreadyRecalculatedDeceleration)
                {
                    // The first time the content passes max while moving up, this picks the
                    // deceleration that stops it at max + 0.32, using v²/(2d) with a floor of
                    // 5000. Example: speed 100 and d 0.5 give 10000.
                    if (Util.Compare(this.transform.localPosition.y, this.mMaxYPosition, 0.001f) > 0)
                    {
                        this.mAlreadyRecalculatedDeceleration = true;

                        float dec = this.mVerticalSpeed * this.mVerticalSpeed / 
                            (2.0f * Mathf.Abs(this.transform.localPosition.y - (this.mMaxYPosition + this.GetAbsMaxAtenuatedOverflow())) / LayerManager.ScreenHeightNormalizer);

                        this.mCurrentVerticalAbsDeceleration = Mathf.Max(this.mCurrentVerticalAbsDeceleration, dec);
                        this.mCurrentVerticalAbsDeceleration = Mathf.Max(this.mCurrentVerticalAbsDeceleration, 5000.0f);
                    }
                }

                // Clamping at 0 makes braking stop the motion instead of reversing it; the return
                // is left to the rebound branch.
                this.mVerticalSpeed = Mathf.Clamp(this.mVerticalSpeed - this.mSpeedSign * Time.deltaTime * this.mCurrentVerticalAbsDeceleration, 0.0f, float.PositiveInfinity);
            }
            else
            {
                if (!this.mAlreadyRecalculatedDeceleration)
                {
                    // Mirror of the upper case; it stops the content at min - 0.32.
                    if (Util.Compare(this.transform.localPosition.y, this.mMinYPosition, 0.001f) < 0)
                    {
                        this.mAlreadyRecalculatedDeceleration = true;

                        float dec = this.mVerticalSpeed * this.mVerticalSpeed /
                            (2.0f * Mathf.Abs(this.transform.localPosition.y - (this.mMinYPosition - this.GetAbsMaxAtenuatedOverflow())) / LayerManager.ScreenHeightNormalizer);

                        this.mCurrentVerticalAbsDeceleration = Mathf.Max(this.mCurrentVerticalAbsDeceleration, dec);
                        this.mCurrentVerticalAbsDeceleration = Mathf.Max(this.mCurrentVerticalAbsDeceleration, 5000.0f);
                    }
                }

                this.mVerticalSpeed = Mathf.Clamp(this.mVerticalSpeed - this.mSpeedSign * Time.deltaTime * this.mCurrentVerticalAbsDeceleration, float.NegativeInfinity, 0.0f);
            }
        }
        else if (!this.mAlreadyRecalculatedSpeed)
        {
            // Once per release, after inertia ends, content left outside the range gets a speed
            // back toward the limit. The speed is sized so the 600 deceleration ends it at that
            // limit.
            this.mAlreadyRecalculatedSpeed = true;

            if (Util.Compare(this.transform.localPosition.y, this.mMaxYPosition, 0.001f) > 0)
            {
                this.mCurrentVerticalAbsDeceleration = DEFAULT_ABS_DECELERATION;

                float distance = Mathf.Abs(this.mMaxYPosition - this.transform.localPosition.y) / LayerManager.ScreenHeightNormalizer;

                this.mVerticalSpeed = -Mathf.Sqrt(Mathf.Abs(2.0f * this.mCurrentVerticalAbsDeceleration * distance));
                this.mSpeedSign = Mathf.Sign(this.mVerticalSpeed);
            }
            else if (Util.Compare(this.transform.localPosition.y, this.mMinYPosition, 0.001f) < 0)
            {
                this.mCurrentVerticalAbsDeceleration = DEFAULT_ABS_DECELERATION;

                float distance = Mathf.Abs(this.mMinYPosition - this.transform.localPosition.y) / LayerManager.ScreenHeightNormalizer;

                this.mVerticalSpeed = Mathf.Sqrt(Mathf.Abs(2.0f * this.mCurrentVerticalAbsDeceleration * distance));
                this.mSpeedSign = Mathf.Sign(this.mVerticalSpeed);
            }
        }
	}

    /// <summary>
    /// Trims the history in two steps: it drops samples older than KEEP_HISTORY_TIME, then drops
    /// those from before the last change of direction. It does nothing with fewer than two samples.
    /// </summary>
    private void UpdateTimePositionsArray()
    {
        if (this.mTimePositionArray.Count >= MIN_ARRAY_VALUE_QTT)
        {
            int i = 0;

            //First, we find the first position that is older than KEEP_HISTORY_TIME
            for (i = this.mTimePositionArray.Count - 1; i >= 0; i--)
            {
                // Example: with mElapsed 1.0 and times 0.7, 0.8, 0.9, 0.95, the scan stops at 0.8.
                // The next loop removes 0.8 and 0.7. If no sample is old enough, i ends at -1 and
                // nothing is removed.
                if (Util.Compare(this.mElapsed - this.mTimePositionArray[i].Key, KEEP_HISTORY_TIME, 0.001f) >= 0)
                {
                    break;
                }
            }

            //And we remove all the positions that are older than it
            for (int j = i; j >= 0; j--)
            {
                this.mTimePositionArray.RemoveAt(j);
            }

            if (this.mTimePositionArray.Count >= MIN_ARRAY_VALUE_QTT)
            {
                // Sign of the newest step; an equal y counts as upward.
                int sign = this.mTimePositionArray[this.mTimePositionArray.Count - 1].Value.y >= this.mTimePositionArray[this.mTimePositionArray.Count - 2].Value.y ? 1 : -1;

                //Then, we find the last position that has a direction different from the actual direction of the touch
                for (i = this.mTimePositionArray.Count - 2; i > 0; i--)
                {
                    // Example: ys 0, 5, 3, 1 give a last step of -1. The step 0→5 differs, so i
                    // becomes 1 and only y 0 is removed, leaving the run from the peak 5. With no
                    // reversal, i ends at 0 and nothing is removed.
                    int otherSign = this.mTimePositionArray[i].Value.y >= this.mTimePositionArray[i - 1].Value.y ? 1 : -1;

                    if (otherSign != sign)
                    {
                        break;
                    }
                }

                //And we remove all the positions that are older than it
                for (int j = i - 1; j >= 0; j--)
                {
                    this.mTimePositionArray.RemoveAt(j);
                }
            }
        }
    }
}
