/*
 * Checks AudioManager across scene loads. In each scene it starts one track: PacmanMusic in scene
 * 8, OtherMenu in 18, and MainMenu in scene 0, where EngineTest starts. It gives each sound its
 * own source, plays and stops sounds by name, and only warns on an unknown name. A second manager
 * in the same scene destroys itself, while after a scene load the new one becomes
 * AudioManager.instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Music.
public class AudioTests : EngineTest
{
    static AudioManager Audio()
    {
        var audio = Make<AudioManager>();
        audio.sounds = new[] { "MainMenu", "OtherMenu", "StandUpMusic", "PacmanMusic", "TetrisMusic", "Coin" }
            .Select(name => new Sound { name = name, clip = new AudioClip(), volume = 0.5f, pitch = 1f }).ToArray();
        Engine.Step(0.1f);
        return audio;
    }

    static string[] Playing(AudioManager audio) =>
        audio.sounds.Where(s => s.source.isPlaying).Select(s => s.name).ToArray();

    [Fact]
    public void EachSceneStartsItsTrackAndASecondManagerDestroysItself()
    {
        Load(8);
        var audio = Audio();
        // Six distinct sources, one per sound, each on the manager's own object.
        Assert.Equal(6, audio.sounds.Select(s => s.source).Distinct().Count(s => s.gameObject == audio.gameObject));
        Assert.Equal(new[] { "PacmanMusic" }, Playing(audio));
        audio.Play("Coin");
        Assert.Equal(0.5f, audio.sounds[5].source.volume);
        Assert.Equal(new[] { "PacmanMusic", "Coin" }, Playing(audio));
        audio.Stop("Coin");
        Assert.Equal(new[] { "PacmanMusic" }, Playing(audio));

        var second = Audio();
        Assert.True(second == null);
        Assert.Same(audio, AudioManager.instance);

        Load(18);
        var next = Audio();
        Assert.Same(next, AudioManager.instance);
        Assert.Equal(new[] { "OtherMenu" }, Playing(next));
    }

    [Fact]
    public void AnUnknownNameOnlyWarns()
    {
        var audio = Audio();
        Assert.Contains("Sound: Boing not found!", Console(() => audio.Play("Boing")));
        Assert.Equal(new[] { "MainMenu" }, Playing(audio));
    }
}
