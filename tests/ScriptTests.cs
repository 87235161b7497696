/*
 * Tests two scripts alone, each in a small scene built inside the test and loaded with LoadScene,
 * so their Awake and Start run as in the game. The lambda captures the objects it builds, and the
 * test checks them after the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    [Fact]
    public void AudioManagerGivesEachSoundItsOwnSourceAndPlaysItByName()
    {
        AudioManager audio = null;
        Engine.RegisterScene("Tests/Audio", () =>
        {
            audio = new GameObject("Audio").AddComponent<AudioManager>();
            audio.sounds = new[]
            {
                new Sound { name = "Music", clip = new AudioClip { name = "music" }, volume = 0.5f, pitch = 2f, loop = true },
                new Sound { name = "Click", clip = new AudioClip { name = "click" }, volume = 1f, pitch = 0.5f },
            };
        });
        SceneManager.LoadScene("Tests/Audio");

        // Each sound gets its own source with its clip, volume, pitch and loop, and none plays on
        // load.
        Assert.NotSame(audio.sounds[0].source, audio.sounds[1].source);
        Assert.All(audio.sounds, s =>
        {
            Assert.Same(s.clip, s.source.clip);
            Assert.Equal((s.volume, s.pitch, s.loop), (s.source.volume, s.source.pitch, s.source.loop));
            Assert.False(s.source.isPlaying);
        });
        audio.Play("Click");
        audio.Play("Music");
        // Stop by name touches only Music, so Click still plays.
        audio.Stop("Music");
        Assert.False(audio.sounds[0].source.isPlaying);
        Assert.True(audio.sounds[1].source.isPlaying);
    }

    [Fact]
    public void ToggleTextChangerPutsOnOrOffTextInItsLabel()
    {
        ToggleTextChanger changer = null;
        Engine.RegisterScene("Tests/Toggle", () =>
        {
            changer = new GameObject("Label").AddComponent<ToggleTextChanger>();
            // The Text goes on the same object as the changer, before the load runs Awake and
            // Start.
            changer.gameObject.AddComponent<Text>();
            changer.onText = "Sound on";
            changer.offText = "Sound off";
        });
        SceneManager.LoadScene("Tests/Toggle");
        Text label = changer.gameObject.GetComponent<Text>();

        // false puts offText in the label, and true puts onText.
        changer.ToggleText(false);
        Assert.Equal("Sound off", label.text);
        changer.ToggleText(true);
        Assert.Equal("Sound on", label.text);
    }
}
