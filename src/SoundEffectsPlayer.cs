/*
 * Sound-effect player whose static constructor creates its own GameObject and component, so clips
 * under Resources/SoundEffects load on first use of the type; plays never stop other sounds and no
 * clip is limited.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundEffectsPlayer : AbstractSoundPlayer
{
    private enum eSounds
    {
        sfxcigarro,
        sfxdescoberta,
        sfxfalaagressivo,
        sfxfalainterrogativo,
        sfxfalanegativo,
        sfxfalaneutro,
        sfxpassos,
        sfxporta,
        sfxprisao,
        sfxsinos,
        sfxsirene
    }

    static SoundEffectsPlayer()
    {
        Instance = new GameObject("SoundEffectsPlayer").AddComponent<SoundEffectsPlayer>();
    }

    public static SoundEffectsPlayer Instance { get; private set; }

    protected override string GetDir()
    {
        return "SoundEffects";
    }

    protected override string[] GetCheckingNames()
    {
        return Enum.GetNames(typeof(eSounds));
    }

    protected override bool mStopAllOnPlay
    {
        get { return false; }
    }

    protected override List<string> GetLimitedConcurrentSounds()
    {
        return new List<string>();
    }

    protected override Dictionary<string, float> GetChangedVolumesSoundsList()
    {
        Dictionary<string, float> _changedVolume = new Dictionary<string, float>();

        // The key must equal a clip name, because volumes are applied by clip name; sfxpassos
        // plays at a quarter volume.
        _changedVolume.Add(eSounds.sfxpassos.ToString(), 0.25f);

        return _changedVolume;
    }

}
