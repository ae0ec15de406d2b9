/*
 * Checks how MusicPlayer drives one AudioSource: plain play and stop, a fade that dips the volume
 * to zero, switches song and climbs back, and how stopping, replaying or disabling cuts a fade
 * short. Each test gets its own GameObject holding the source and the player. The constructor
 * builds it and Dispose destroys it. The source's volume of 0.8 is the level every fade is
 * expected to end at.
 */
using System;
using UnityEngine;
using Xunit;

public class MusicPlayerTests : IDisposable
{
    // The game lists one song; a value past it stands for another song to fade to.
    private static readonly MusicPlayer.Songs OTHER_SONG = (MusicPlayer.Songs)1;

    private readonly MusicPlayer mPlayer;
    private readonly AudioSource mSource;

    public MusicPlayerTests()
    {
        var holder = new GameObject("Music");
        mSource = holder.AddComponent<AudioSource>();
        // Any clip will do here: the first asset loaded from the SoundEffects resources gives the
        // source something to play.
        mSource.clip = (AudioClip)Resources.LoadAll("SoundEffects")[0];
        // Every fade assertion below compares against this 0.8, the song's own volume.
        mSource.volume = 0.8f;
        mPlayer = holder.AddComponent<MusicPlayer>();
        // Songs.Gameplay is tied to this source through the Gameplay field, so playing that song
        // is expected to start mSource.
        mPlayer.Gameplay = mSource;
    }

    public void Dispose()
    {
        UnityEngine.Object.DestroyImmediate(mPlayer.gameObject);
    }

    [Fact]
    public void PlayMusicStartsTheGameplaySourceAndTheSameSongAgainOnlyUpdatesLooping()
    {
        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, true);
        Assert.True(mSource.isPlaying && mSource.loop);
        Game.Frames(0.5f);

        // Asking for the song already playing only changes looping. A time past 0.4 s shows the
        // track was not restarted from zero.
        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, false);
        Assert.False(mSource.loop);
        Assert.True(mSource.time > 0.4f);

        mPlayer.StopSound();
        Assert.False(mSource.isPlaying);
    }

    [Fact]
    public void FadeOutFadeInFadesToZeroSwitchesAndFadesBackAndARequestMadeDuringItRunsAfter()
    {
        // With nothing playing beforehand, the fade still ends with the song playing at the full
        // 0.8.
        mPlayer.FadeOutFadeIn(MusicPlayer.Songs.Gameplay, true);
        Game.Frames(3f);
        Assert.True(mSource.isPlaying);
        Assert.Equal(0.8f, mSource.volume);

        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, true);
        // Half a second into a fade from a playing song, the volume should sit between 0.2 and
        // 0.6, on its way down.
        mPlayer.FadeOutFadeIn(OTHER_SONG, true);
        Game.Frames(0.5f);
        Assert.InRange(mSource.volume, 0.2f, 0.6f);

        // This second fade is requested mid-fade. The timeline below puts the volume near zero at
        // 1.1 s, near 0.8 at 1.9 s, down again at 2.7 s and settled at 0.8 and looping at the end,
        // so the queued request runs after the first fade completes.
        mPlayer.FadeOutFadeIn(MusicPlayer.Songs.Gameplay, false);
        Game.Frames(0.6f);
        Assert.True(mSource.isPlaying);
        Assert.InRange(mSource.volume, 0f, 0.2f);
        Game.Frames(0.8f);
        Assert.InRange(mSource.volume, 0.6f, 0.8f);

        Game.Frames(0.8f);
        Assert.InRange(mSource.volume, 0.2f, 0.6f);
        Game.Frames(3f);
        Assert.Equal(0.8f, mSource.volume);
        Assert.True(mSource.isPlaying && mSource.loop);
    }

    [Fact]
    public void StoppingPlayingAnotherSongOrDisablingEndsTheFadeAtTheSongsOwnVolume()
    {
        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, true);
        mPlayer.FadeOutFadeIn(OTHER_SONG, true);
        Game.Frames(0.5f);
        // Stopping mid-fade leaves the source silent but back at 0.8, not at the dipped level.
        mPlayer.StopSound();
        Game.Frames(0.5f);
        Assert.False(mSource.isPlaying);
        Assert.Equal(0.8f, mSource.volume);

        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, true);
        mPlayer.FadeOutFadeIn(OTHER_SONG, true);
        Game.Frames(1.5f);
        // Replaying the current song 1.5 s into a fade ends the fade at once: the volume is 0.8
        // immediately and stays there.
        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, true);
        Assert.Equal(0.8f, mSource.volume);
        Game.Frames(1f);
        Assert.Equal(0.8f, mSource.volume);

        mPlayer.FadeOutFadeIn(OTHER_SONG, true);
        Game.Frames(0.5f);
        // Disabling mid-fade also stops the sound and restores 0.8, and afterwards PlayMusic
        // starts nothing while disabled.
        mPlayer.Enabled = false;
        Game.Frames(2f);
        Assert.False(mSource.isPlaying);
        Assert.Equal(0.8f, mSource.volume);

        mPlayer.PlayMusic(MusicPlayer.Songs.Gameplay, true);
        Assert.False(mSource.isPlaying);
    }
}
