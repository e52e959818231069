// SoundController and the SEController statics, called as other code calls them, over the
// example's frames.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives SoundController.Instance and the SEController statics directly, then advances time with
/// wait commands.
/// </summary>
public class SoundTests
{
    static AudioSource[] SoundEffectSources()
    {
        // Reads the private SEsource array through reflection. If the field is renamed, GetField
        // returns null and the call throws.
        return (AudioSource[])typeof(SoundController).GetField("SEsource", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(SoundController.Instance);
    }

    [Fact]
    public void BgmLoopsAndIsNotRestartedWhenAskedAgain()
    {
        Game game = new Game();
        AudioSource bgm = SoundController.Instance.GetComponent<AudioSource>();
        // After 61 seconds the BGM still reports bgm1. Asking for the same clip again prints
        // nothing, so it is not restarted.
        SoundController.Instance.PlayBGM("bgm1");
        Assert.Equal("bgm1", game.Run("wait 61")["sounds"]);
        SoundController.Instance.PlayBGM("bgm1");
        Assert.Null(game.Run("wait 1")["sounds"]);
        Assert.True(bgm.isPlaying && bgm.loop);

        SoundController.Instance.PlayBGM("bgm2");
        // Pause keeps the clip and Stop clears it.
        SoundController.Instance.PauseBGM();
        Assert.False(bgm.isPlaying);
        Assert.Equal("bgm2", bgm.clip.name);
        SoundController.Instance.StopBGM();
        Assert.Null(bgm.clip);
    }

    [Fact]
    public void SoundEffectsTakeTheFirstIdleOfSixteenSources()
    {
        Game game = new Game();
        // An unknown name plays nothing and prints no sounds line.
        SoundController.Instance.PlaySE("no-such-sound");
        Assert.Null(game.Run("wait 0")["sounds"]);
        // Seventeen requests on sixteen sources: the extra one finds no idle source.
        for (int i = 0; i < 17; i++) SoundController.Instance.PlaySE("cursor2");
        Assert.Equal(16, game.Run("wait 0.5")["sounds"].Split(' ').Length);

        game.Run("wait 0.6");
        // With all sources idle again after 1.1 s, correct2 lands on source 0, the first one.
        SoundController.Instance.PlaySE("correct2");
        Assert.Same(SoundEffectSources()[0], SoundEffectSources().Single(s => s.isPlaying));
        SoundController.Instance.StopSE();
        Assert.All(SoundEffectSources(), s => Assert.True(!s.isPlaying && s.clip == null));
    }

    [Fact]
    public void VolumeReachesEverySourceOnTheNextFrame()
    {
        Game game = new Game();
        // These values reach the sources only on the next frame, hence the wait 0.
        SoundController.Instance.volume.BGM = 0.3f;
        SoundController.Instance.volume.SE = 0.6f;
        SoundController.Instance.volume.Mute = true;
        game.Run("wait 0");
        Assert.Equal(0.3f, SoundController.Instance.GetComponent<AudioSource>().volume);
        Assert.All(SoundEffectSources(), s => Assert.True(s.volume == 0.6f && s.mute));
    }

    /// <summary>
    /// The fades and loops all use the AudioSource on the object named SEController.
    /// </summary>
    static AudioSource FadedSource() { return GameObject.Find("SEController").GetComponent<AudioSource>(); }

    [Fact]
    public void FadeOutHalvesAfterOneSecondAndStopsAtTwo()
    {
        Game game = Game.At(0);
        SEController.LoopSE("cursor2", 0.3f);
        // The fade starts at volume 1 and is linear: after 1 s of a 2 s fade the volume is 1 − 1/2
        // = 0.5. The clip clears between 1.95 s and 2.05 s.
        SEController.FadeOutSE("door-open1", 2);
        Assert.Equal(1, FadedSource().volume);
        game.Run("wait 1");
        Assert.Equal(0.5f, FadedSource().volume, 0.02f);
        game.Run("wait 0.95");
        Assert.NotNull(FadedSource().clip);
        game.Run("wait 0.1");
        Assert.Null(FadedSource().clip);
    }

    [Fact]
    public void DelayHoldsTheFadeBack()
    {
        Game game = Game.At(0);
        // The third argument waits one second before the 2 s fade begins.
        SEController.FadeOutSE("door-open1", 2, 1);
        game.Run("wait 1");
        Assert.Equal(1, FadedSource().volume);
        game.Run("wait 1");
        Assert.Equal(0.5f, FadedSource().volume, 0.02f);
    }

    [Fact]
    public void FadeInRisesFromZeroToOne()
    {
        Game game = Game.At(0);
        // 0.25 s into a 0.5 s fade-in the volume is about 0.5, and it reaches 1 at the end.
        SEController.FadeInSE("keyboard1", 0.5f);
        Assert.Equal(0, FadedSource().volume);
        game.Run("wait 0.25");
        Assert.Equal(0.5f, FadedSource().volume, 0.04f);
        game.Run("wait 0.25");
        Assert.Equal(1, FadedSource().volume);
        Assert.Equal("keyboard1", FadedSource().clip.name);
    }

    [Fact]
    public void LoopStartsOnlyWithNoClipSetAndSeEndClearsIt()
    {
        Game game = Game.At(0);
        SEController.LoopSE("cursor2", 0.4f);
        // The second call keeps cursor2 as the clip, since one is already set, but its 0.7 volume
        // still applies.
        SEController.LoopSE("correct2", 0.7f);
        Assert.Equal("cursor2", game.Run("wait 3")["sounds"]);
        Assert.True(FadedSource().isPlaying && FadedSource().loop);
        Assert.Equal(0.7f, FadedSource().volume);

        // SEend stops the loop and clears the clip, so the next LoopSE starts correct2.
        SEController.SEend();
        Assert.False(FadedSource().isPlaying);
        SEController.LoopSE("correct2", 1);
        Assert.Equal("correct2", game.Run("wait 0")["sounds"]);
    }
}
