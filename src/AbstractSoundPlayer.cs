/*
 * Loads every clip in a Resources folder that a subclass names, gives each clip an AudioSource on
 * this object keyed by clip name, and plays or stops sounds by that name. Subclasses set per-clip
 * volumes, pick clips that get extra sources so several copies can play at once, and decide
 * whether each play first stops the rest. Play takes one of four paths: stop the others and
 * restart, looped play on the first source, a free or oldest source for limited clips, or an
 * overlapping one-shot. Awake must have run before Play or Stop, since both index the tables it
 * fills.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

public abstract class AbstractSoundPlayer : MonoBehaviour {

    private const int LIMITED_CONCURRENT_SOUNDS_LIMIT = 3;
    private const float DEFAULT_VOLUME = 1f;

    private List<string> mLimitedConcurrentSounds;

    /// <summary>
    /// Clip name to its sources; index 0 is the primary source, and each limited clip holds
    /// LIMITED_CONCURRENT_SOUNDS_LIMIT sources, which Play indexes from 0 to 2.
    /// </summary>
    private Dictionary<string, List<AudioSource>> mAudioSources = new Dictionary<string, List<AudioSource>>();
    private Dictionary<string, float> mVolumes = new Dictionary<string, float>();

    protected abstract string GetDir();
    protected abstract string[] GetCheckingNames();

    protected virtual List<string> GetLimitedConcurrentSounds()
    {
        return new List<string>();
    }

    protected virtual Dictionary<string, float> GetChangedVolumesSoundsList()
    {
        return new Dictionary<string, float>();
    }

    protected abstract bool mStopAllOnPlay { get; }

    private bool _enabled = true;
    public bool Enabled
    {
        get { return _enabled; }
        set
        {
            // StopAll runs before _enabled changes because it and Stop do nothing while Enabled is
            // false.
            if (!value)
            {
                StopAll();
            }
            _enabled = value;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this);

        UnityEngine.Object[] rawClips = Resources.LoadAll(GetDir());
        AudioClip[] audioClips = rawClips.Select(obj => obj as AudioClip).ToArray();

        audioClips.ForEach(clip =>
        {
            AudioSource audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.clip = clip;

            // Add throws ArgumentException if two loaded clips share a name.
            mAudioSources.Add(clip.name, new List<AudioSource>() { audioSource });

            // Sets the default volume
            mVolumes[clip.name] = DEFAULT_VOLUME;
        });

        // Sets the desired volume
        GetChangedVolumesSoundsList().ForEach(changedVolume => mVolumes[changedVolume.Key] = changedVolume.Value);

        mLimitedConcurrentSounds = GetLimitedConcurrentSounds();
        mLimitedConcurrentSounds.ForEach(limitedSounds =>
        {
            // Adds LIMITED_CONCURRENT_SOUNDS_LIMIT - 1 copies, so a limited clip ends with three
            // sources on the same clip; a name without a loaded clip throws KeyNotFoundException.
            for (int i = 0; i < LIMITED_CONCURRENT_SOUNDS_LIMIT - 1; ++i)
            {
                AudioSource audioSource = gameObject.AddComponent<AudioSource>();
                audioSource.clip = mAudioSources[limitedSounds][0].clip;
                mAudioSources[limitedSounds].Add(audioSource);
            }
        });

        // Runs after the copies exist so they get the clip's volume too.
        mAudioSources.ForEach(kvp =>
        {
            kvp.Value.ForEach(source =>
            {
                source.volume = mVolumes[kvp.Key];
            });
        });

    }

    public void Play(string key, bool loop = false, bool randomizePitch = false, float minRandomizePitchValue = 0.9f, float maxRandomizePitchValue = 1.1f)
    {
        if (Enabled)
        {
            // Solidifies the source's loop attribute
            mAudioSources[key].ForEach(source => source.loop = loop);

            // Defines the pitch of the sound
            float randomPitchValue = 1f;
            if (randomizePitch)
                randomPitchValue = UnityEngine.Random.Range(minRandomizePitchValue, maxRandomizePitchValue);

            // Every source of the key shares the pitch, including the one PlayOneShot uses;
            // Random.Range on floats includes both bounds.
            mAudioSources[key].ForEach(source => source.pitch = randomPitchValue);

            if (mStopAllOnPlay)
            {
                // Stops all sounds before active the current (If the current sound being played has been active, then it restarts from the beginning)
                mAudioSources.ForEach(kvp =>
                {
                    if (kvp.Value[0].isPlaying)
                    {
                        kvp.Value[0].Stop();
                    }
                });

                mAudioSources[key][0].Play();
            }
            // if it is the sound is looping, it plays it first to notice if it the sound is being played
            else if (loop)
            {
                // Looping sounds use only the primary source, so a repeat call restarts it rather
                // than layering it.
                mAudioSources[key][0].Play();
            }
            else if (mLimitedConcurrentSounds.Contains(key))
            {
                // Trying to play the sound
                bool played = false;
                float maxTime = 0;
                int maxTimePlayingIndex = 0;
                // Picks the first idle source, else the one furthest into its clip: with times
                // 1.5, 0.4 and 2.0 and all three playing, index 2 restarts.
                for (int i = 0; i < LIMITED_CONCURRENT_SOUNDS_LIMIT; ++i)
                {
                    if (mAudioSources[key][i].time > maxTime)
                    {
                        maxTime = mAudioSources[key][i].time;
                        maxTimePlayingIndex = i;
                    }

                    if (!mAudioSources[key][i].isPlaying)
                    {
                        mAudioSources[key][i].Play();
                        played = true;
                        break;
                    }
                }
                // If couldn't play...
                if (!played)
                    mAudioSources[key][maxTimePlayingIndex].Play();
            }
            // otherwise it plays without avoiding overlap
            else
            {
                // PlayOneShot layers each call on the primary source without cutting off copies
                // already sounding.
                mAudioSources[key][0].PlayOneShot(mAudioSources[key][0].clip);
            }
        }
    }

    /// <summary>
    /// Random.Range(int, int) excludes its upper bound, so three keys give index 0, 1 or 2; an
    /// empty array throws. The pitch range stays at Play's defaults.
    /// </summary>
    public void PlayRandom(String[] possibleKeys, bool loop = false, bool randomizePitch = false)
    {
        if (Enabled)
        {
            // Sorts the sound to be played
            int index = UnityEngine.Random.Range(0, possibleKeys.Length);

            // Gets the name of the sound
            String key = possibleKeys[index];

            // Plays it
            Play(key, loop, randomizePitch);
        }
    }

    public void Stop(string key)
    {
        if (Enabled)
        {
            // Every source of the sound, so the extra copies of a limited one stop too.
            mAudioSources[key].ForEach(source => source.Stop());
        }
    }

    private void StopAll()
    {
        if (Enabled)
        {
            mAudioSources.ForEach(kvp =>
            {
                Stop(kvp.Key);
            });
        }
    }
}
