/*
 * Plays one background track at a time from AudioSources assigned in the inspector, switching
 * straight away with PlayMusic or through a fade-out then fade-in coroutine started with
 * AsyncManager's Execute. While a fade runs, new fade requests go to clipQueue, which keeps only
 * the newest; the coroutine's end or Update starts it with looping on. StopSound and disabling cut
 * a fade short, put the faded source's volume back from mFadeVolume and forget the current track.
 * Instance is assigned in Awake, so it is null before the component wakes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MusicPlayer : MonoBehaviour
{
    public enum Songs
    {
        Gameplay
    }

    private const float DEFAULT_FADE_TIME = 1f;

    private static MusicPlayer instance;
    public static MusicPlayer Instance
    {
        get { return instance; }
        private set { instance = value; }
    }

    public AudioSource Gameplay;

    private bool isFading = false;

    private List<Songs> clipQueue = new List<Songs>();

    private bool _enabled = true;
    public bool Enabled
    {
        set
        {
            if (!value)
            {
                StopSound();
                // Stopping the fade makes it quit at its next yield; StopSound has put the volume
                // back.
                if (mCurrentFadeCoroutine != null)
                    mCurrentFadeCoroutine.Stop();
            }
            _enabled = value;
        }
        get
        {
            return _enabled;
        }
    }

    private AudioSource currentlyPlayingClip;
    Songs? currentEnumClip = null;

    Coroutine mCurrentFadeCoroutine;

    // The full volume of the source being faded, put back when the fade is cut short.
    float mFadeVolume;

    void Awake()
    {
        instance = this;
    }

    private void SetNewMusic(Songs newClip)
    {
        currentEnumClip = newClip;
        switch (newClip)
        {
            case Songs.Gameplay:
                currentlyPlayingClip = Gameplay;
                break;
        }
    }

    #region register listener functions
    public void PlayMusic(Songs newClip, bool loop)
    {
        if (Enabled)
        {
            // A request for the track already set only updates its loop flag and does not restart
            // it.
            if (newClip != currentEnumClip || currentEnumClip == null)
            {
                if (currentlyPlayingClip != null)
                    StopSound();

                SetNewMusic(newClip);

                currentlyPlayingClip.loop = loop;
                currentlyPlayingClip.Play();
            }
            else
            {
                currentlyPlayingClip.loop = loop;
            }
        }
    }

    public void FadeOutFadeIn(Songs newClip, bool loopNewClip, float outTimer = DEFAULT_FADE_TIME, float inTimer = DEFAULT_FADE_TIME)
    {
        if (Enabled)
        {
            // A new fade starts only when no fade runs and nothing waits; otherwise the request
            // replaces any queued one.
            if (!isFading && clipQueue.Count == 0)
            {
                if (newClip != currentEnumClip || currentEnumClip == null)
                {
                    isFading = true;
                    mCurrentFadeCoroutine = this.Execute<Songs, bool, float, float>(InternalFadeOutFadeIn, newClip, loopNewClip, outTimer, inTimer);
                }
                else
                {
                    currentlyPlayingClip.loop = loopNewClip;
                }
            }
            else
            {
                clipQueue.Clear();
                clipQueue.Add(newClip);
            }
        }
    }
    #endregion

    IEnumerator InternalFadeOutFadeIn(Songs newClip, bool loopNewClip, float outTimer, float inTimer)
    {
        // With nothing playing, the new track's stopped source takes the silent fade-out.
        if (currentlyPlayingClip == null)
            SetNewMusic(newClip);
        float start = currentlyPlayingClip.volume, end = 0;
        mFadeVolume = start;

        float i = 0.0f;
        // i runs from 0 past 1 at 1/outTimer per second: with outTimer 1 at 60 frames per second
        // it gains about 0.017 a step, so the fade takes about 60 steps; Lerp clamps the
        // overshoot.
        float step = 1.0f / outTimer;
        while (i <= 1.0f)
        {
            i += step * Time.deltaTime;
            currentlyPlayingClip.volume = Mathf.Lerp(start, end, i);
            yield return new WaitForSeconds(step * Time.deltaTime);
        }

        currentlyPlayingClip.Stop();
        // Puts the stopped source back to full volume so a later play of it is not silent.
        currentlyPlayingClip.volume = start;

        SetNewMusic(newClip);
        currentlyPlayingClip.loop = loopNewClip;
              
        start = 0f;
        // The new source's own volume is the fade-in target, read before it is set to zero.
        end = currentlyPlayingClip.volume;
        mFadeVolume = end;

        i = 0.0f;
        step = 1.0f / inTimer;

        currentlyPlayingClip.volume = 0f;
        currentlyPlayingClip.Play();

        while (i <= 1.0f)
        {
            i += step * Time.deltaTime;
            currentlyPlayingClip.volume = Mathf.Lerp(start, end, i);
            yield return new WaitForSeconds(step * Time.deltaTime);
        }

        currentlyPlayingClip.volume = end;

        isFading = false;

        if (clipQueue.Count > 0)
        {
            Songs newClipOnQueue = clipQueue[0];
            // Cleared before the call, since FadeOutFadeIn would otherwise just queue the request
            // again; queued tracks always loop.
            clipQueue.Clear();
            FadeOutFadeIn(newClipOnQueue, true, outTimer, inTimer);
        }
    }

    void Update()
    {
        if (!isFading && clipQueue.Count > 0)
        {
            Songs newClipOnQueue = clipQueue[0];
            clipQueue.Clear();
            // Picks up a waiting request whenever no fade runs, using the default fade times.
            FadeOutFadeIn(newClipOnQueue, true);
        }
    }

    public void StopSound()
    {
        if (isFading)
        {
            mCurrentFadeCoroutine.Stop();
            // A fade cut short leaves the source partly faded, so the saved full volume is
            // restored.
            currentlyPlayingClip.volume = mFadeVolume;
        }
        if (currentlyPlayingClip != null)
            currentlyPlayingClip.Stop();
        isFading = false;
        clipQueue = new List<Songs>();
        currentlyPlayingClip = null;
        currentEnumClip = null;

    }
}
