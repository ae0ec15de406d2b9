/*
 * Tests the sound-effect players. For SoundEffectsPlayer it checks the AudioSource for each clip,
 * their volumes, playing, looping, stopping and random choice by name, and the Enabled switch. A
 * local AbstractSoundPlayer subclass is used to check that one clip is held to a few concurrent
 * copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// A player over the same SoundEffects folder that checks no names, does not stop other sounds
    /// on play, and marks sfxsinos as limited.
    /// </summary>
    private class LimitedSoundPlayer : AbstractSoundPlayer
    {
        protected override string GetDir() { return "SoundEffects"; }
        protected override string[] GetCheckingNames() { return new string[0]; }
        protected override bool mStopAllOnPlay { get { return false; } }
        protected override List<string> GetLimitedConcurrentSounds() { return new List<string> { "sfxsinos" }; }
    }

    [Fact]
    public void EachSoundLoadsByNameAndTheFootstepsPlayAtAQuarterVolume()
    {
        AudioSource[] sources = SoundEffectsPlayer.Instance.GetComponents<AudioSource>();
        // One AudioSource per clip, in this name order.
        Assert.Equal(new[] { "sfxcigarro", "sfxdescoberta", "sfxfalaagressivo", "sfxfalainterrogativo", "sfxfalanegativo", "sfxfalaneutro",
                             "sfxpassos", "sfxporta", "sfxprisao", "sfxsinos", "sfxsirene" }, sources.Select(source => source.clip.name));
        // Only the footsteps clip plays quieter, at 0.25, and every other clip is at 1.
        Assert.All(sources, source => Assert.Equal(source.clip.name == "sfxpassos" ? 0.25f : 1f, source.volume));
    }

    [Fact]
    public void PlayLoopsOrPlaysOnceStopStopsAndPlayRandomPlaysOneOfTheKeys()
    {
        SoundEffectsPlayer player = SoundEffectsPlayer.Instance;
        player.Play("sfxsinos", true);
        // The looped bells are still playing after 1.5 s, and Stop ends them at once.
        Game.Frames(1.5f);
        Assert.True(Sounds.Source("sfxsinos").isPlaying);
        player.Stop("sfxsinos");
        Assert.False(Sounds.Source("sfxsinos").isPlaying);

        player.Play("sfxsirene");
        Assert.True(Sounds.Source("sfxsirene").isPlaying);
        // Played without looping, the siren has finished within 1.1 s.
        Game.Frames(1.1f);
        Assert.False(Sounds.Source("sfxsirene").isPlaying);

        player.PlayRandom(new[] { "sfxcigarro", "sfxsinos" });
        // Exactly one of the two keys plays.
        Assert.Single(new[] { "sfxcigarro", "sfxsinos" }, name => Sounds.Source(name).isPlaying);
        Game.Frames(1.1f);
    }

    [Fact]
    public void DisabledStopsEverythingAndThenPlaysNothingAndAnUnknownNameThrows()
    {
        SoundEffectsPlayer player = SoundEffectsPlayer.Instance;
        Assert.Throws<KeyNotFoundException>(() => player.Play("sfxnothing"));
        player.Play("sfxsinos", true);
        try
        {
            // Disabling stops sounds already playing and makes later Play calls do nothing. The
            // finally block re-enables the shared instance for other tests.
            player.Enabled = false;
            Assert.False(Sounds.Source("sfxsinos").isPlaying);
            player.Play("sfxsirene", true);
            Assert.False(Sounds.Source("sfxsirene").isPlaying);
        }
        finally
        {
            player.Enabled = true;
        }
    }

    [Fact]
    public void ALimitedSoundPlaysAtMostThreeCopiesAndRestartsTheOldest()
    {
        var player = new GameObject("Limited").AddComponent<LimitedSoundPlayer>();
        AudioSource[] copies = player.GetComponents<AudioSource>().Where(source => source.clip.name == "sfxsinos").ToArray();
        // The limited clip gets three sources of its own.
        Assert.Equal(3, copies.Length);

        // Three plays 0.2 s apart fill every copy.
        for (int i = 0; i < 3; i++)
        {
            player.Play("sfxsinos");
            Game.Frames(0.2f);
        }
        Assert.All(copies, copy => Assert.True(copy.isPlaying));

        // A fourth play restarts copy 0, the oldest at about 0.6 s in, while the other two keep
        // times above 0.3 and 0.1.
        player.Play("sfxsinos");
        Assert.Equal(0f, copies[0].time);
        Assert.True(copies[1].time > 0.3f && copies[2].time > 0.1f);
        UnityEngine.Object.DestroyImmediate(player.gameObject);
    }
}
