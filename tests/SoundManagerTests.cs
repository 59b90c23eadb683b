/*
 * Tests SoundManager's static controls. On load it saves defaults for the SoundOn and MusicOn
 * settings, or reads back the saved values. It plays and stops clips by name, mutes every child
 * AudioSource when toggled, swaps the menu's sound icon, and starts gameplay music only on certain
 * levels. Stopping the music fades it out over frames and then restores its volume.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundManagerTests : EngineTest
{
    [Fact]
    public void FirstRunSavesSoundOnAndSoundsPlayAndStopByName()
    {
        LoadScene(1);

        // With no saved settings, loading the scene stores 1 for both SoundOn and MusicOn.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("SoundOn"), PlayerPrefs.GetInt("MusicOn")));
        SoundManager.PlaySound("BoneMatchedSound");
        Assert.True(SoundManager.IsSoundPlaying("BoneMatchedSound"));
        SoundManager.StopSound("BoneMatchedSound");
        Assert.False(SoundManager.IsSoundPlaying("BoneMatchedSound"));
        // An unknown name plays nothing and logs a message that contains "Ne postoji zvuk: "
        // followed by the name.
        Assert.Contains("Ne postoji zvuk: Whistle", Output(() => SoundManager.PlaySound("Whistle")));
    }

    [Fact]
    public void SavedSettingsAreReadBackAndNothingPlaysWhileSoundIsOff()
    {
        PlayerPrefs.SetInt("SoundOn", 0);
        PlayerPrefs.SetInt("MusicOn", 1);

        GameplayScene scene = LoadScene(1);
        SoundManager.PlaySound("BoneMatchedSound");
        // Level 2 would normally start the music, but with SoundOn at 0 the music stays silent
        // even though MusicOn is 1.
        scene.soundManager.OnLevelWasLoaded(2);

        Assert.Equal((0, 1), (SoundManager.soundOn, SoundManager.musicOn));
        Assert.False(scene.soundManager.boneMatchedSound.isPlaying);
        Assert.False(scene.soundManager.gameplayMusic.isPlaying);
    }

    [Fact]
    public void ToggleSoundMutesEveryChildSourceAndSwapsTheMenuIcon()
    {
        SoundManager soundManager = LoadScene(1).soundManager;
        // Gathers the AudioSource of each direct child of the manager, which is the set that
        // ToggleSound is expected to mute.
        AudioSource[] sources = soundManager.transform.Cast<Transform>().Select(t => t.GetComponent<AudioSource>()).ToArray();
        Image icon = GameObject.Find("Canvas").GetComponent<MenuManager>().soundButton.transform.GetChild(0).GetComponent<Image>();

        SoundManager.ToggleSound();
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
        Assert.All(sources, source => Assert.True(source.mute));
        Assert.Same(soundManager.musicOffSprite, icon.sprite);

        SoundManager.ToggleSound();
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.All(sources, source => Assert.False(source.mute));
        // Turning sound back on also restarts the gameplay music.
        Assert.True(soundManager.gameplayMusic.isPlaying);
        Assert.Same(soundManager.musicOnSprite, icon.sprite);
    }

    [Fact]
    public void MusicStartsOnLevelsTwoToFourOnly()
    {
        SoundManager soundManager = LoadScene(1).soundManager;

        // Levels 1 and 5 fall just outside the range 2 to 4, so neither starts the music.
        soundManager.OnLevelWasLoaded(1);
        soundManager.OnLevelWasLoaded(5);
        Assert.False(soundManager.gameplayMusic.isPlaying);

        soundManager.OnLevelWasLoaded(3);
        Assert.True(soundManager.gameplayMusic.isPlaying);
    }

    [Fact]
    public void StoppingTheMusicFadesItOutFrameByFrameThenRestoresTheVolume()
    {
        AudioSource music = LoadScene(1).soundManager.gameplayMusic;
        SoundManager.PlaySound("Music");

        SoundManager.StopSound("Music");
        // After 10 frames the music is still playing, at a volume between 0.6 and 0.7.
        Time.RunFrames(10);
        Assert.True(music.isPlaying);
        Assert.InRange(music.volume, 0.6f, 0.7f);

        Time.RunFrames(30);
        Assert.False(music.isPlaying);
        // After 40 frames in all the music has stopped, and its volume is back at 1 so the next
        // play starts at full volume.
        Assert.Equal(1f, music.volume);
    }
}
