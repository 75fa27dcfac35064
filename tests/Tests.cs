/*
 * Tests drive the scene with typed taps, and they put back the static Settings and Store flags
 * they change, since those outlive a test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class Tests
{
    /// <summary>
    /// Every tap runs in order with its own frame, and only the last status line is kept.
    /// </summary>
    static string Play(params string[] aTaps) => aTaps.Select(Scene.Run).ToArray().Last();

    [Fact]
    public void CloudsDrift()
    {
        Scene.Build();
        // Twelve null taps match no case, so only frames pass.
        Assert.EndsWith("cloud -0.20,0.49", Play(new string[12]));
    }

    [Fact]
    public void AddSpaces()
    {
        // Per these cases, AddSpaces puts a space between characters, and an empty string stays
        // empty.
        Assert.Equal("a b", "ab".AddSpaces());
        Assert.Equal("", "".AddSpaces());
    }

    [Fact]
    public void LevelsToTheEnd()
    {
        Assert.StartsWith("L E V E L  1 / 75 | L E V E L   1 | red 1 | skips 1 | next False prev False", Scene.Build());
        // One hit clears level 1, and the test expects prev to be ignored while the ball flies.
        Assert.Contains("L E V E L   2 | red 2", Play("hit", "fly", "prev"));
        Assert.StartsWith("L E V E L  1 /", Play("land", "prev"));
        Assert.StartsWith("L E V E L  2 /", Play("next"));
        // From level 2, 146 hits clear levels 2 to 74 and 3 more clear level 75, loading index 75
        // with 0 red balls, so the 150th hit does nothing.
        Assert.StartsWith("L E V E L  75 / 75 | C O M P L E T E D | red 0 | skips 1 | next False prev True skip False",
            Play(Enumerable.Repeat("hit", 150).ToArray()));
    }

    [Fact]
    public void PauseAndSkip()
    {
        Scene.Build();
        Assert.Contains("time 0", Play("pause"));
        Assert.Contains("time 1", Play("close"));
        // Only one skip is available, so these taps advance a single level.
        Assert.Contains("2 | red 2 | skips 0", Play("skip", "useskip", "skip", "useskip"));
        Assert.Contains("time 1", Play("prev", "skip"));
    }

    [Fact]
    public void EndSound()
    {
        Scene.Build();
        Scene.Build();
        // Single requires exactly one LevelEndAudio enrolled after the two builds.
        AudioSource aSound = Engine.Scripts.OfType<LevelEndAudio>().Single().GetComponent<AudioSource>();
        aSound.Pause();
        Settings.Sound = false;
        // With Sound off, the one red ball of level 1 ends it without starting the sound.
        Play("hit");
        Settings.Sound = true;
        Assert.False(aSound.isPlaying);
        // Level 2 has 2 red balls, so two hits end it with Sound on.
        Play("hit", "hit");
        Assert.True(aSound.isPlaying);
    }

    [Fact]
    public void AdsAndMusic()
    {
        Scene.Build();
        // Without Paid the store buys nothing and the button stays, and the ad shown at level end
        // leaves music off until closead.
        Assert.Contains("removeads True | music False", Play("removeads", "hit"));
        Assert.Contains("music True", Play("closead"));
        Store.Paid = true;
        // With Paid the purchase callback runs, and the test expects the button hidden and music
        // still playing after the level ends.
        Assert.Contains("removeads False | music True", Play("removeads", "hit"));
        Store.Paid = false;
        Settings.Music = false;
        Assert.Contains("music False", Scene.Build());
        Settings.Music = true;
    }
}
