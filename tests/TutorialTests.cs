/*
 * Tests that drive the tutorial scene frame by frame through the Play and Engine harness, then
 * check scene objects through the T alias. Each test calls Load first, which runs Play.Start,
 * writes the language and any saved step and position to PlayerPrefs, and then loads the scene.
 * Continue and Climb advance the hint dims and keep the player moving between the contacts a test
 * fires. Runs end by checking the loaded level, the TutorialEnd pref and the analytics lines in
 * FirebaseAnalytics.Logged.
 */
using Firebase.Analytics;
using UnityEngine;
using Xunit;
using T = TutorialScene;

/// <summary>
/// Scene 3 "Tutorial": the hint steps with dim and continue, skip, replay after climbing past,
/// a saved step resumed, and a spike hit.
/// </summary>
public class TutorialTests
{
    /// <summary>Loads the tutorial in English; a step above 0 is a saved one with the player's saved spot.</summary>
    private static void Load(int shag = 0)
    {
        Play.Start();
        PlayerPrefs.SetString("Language", "ENG");
        // Step 0 writes no ShagTutor or position keys.
        if (shag > 0)
        {
            PlayerPrefs.SetInt("ShagTutor", shag);
            // SavedStep_ResumesThereOnReload expects exactly this spot, (30, -300, 0), as the
            // local position.
            PlayerPrefs.SetFloat("PlayerTutorX", 30f);
            PlayerPrefs.SetFloat("PlayerTutorY", -300f);
        }
        // The prefs are written before this call, so they are already set when the scene loads.
        Engine.LoadScene("Tutorial");
    }

    /// <summary>Waits for the dim to show the continue button, presses it and lets the dim fade out.</summary>
    private static void Continue()
    {
        Assert.True(Play.Until(() => T.Continued.activeSelf));
        T.Tutor.Continue();
        // The 40 frames let the dim fade out before the next contact or tap.
        Play.Frames(40);
    }

    /// <summary>Runs frames with a tap every third of a second while the player has control, so it keeps climbing.</summary>
    private static void Climb(int frames)
    {
        for (int i = 1; i <= frames; i++)
        {
            // One tap every 20 frames. For example, Climb(160) taps at frames 20, 40 and so on up
            // to 160, which is eight taps. No tap is sent while the player is disabled.
            if (i % 20 == 0 && T.Player.enabled)
                Engine.Tap(540f, 500f);
            Engine.Frame(Play.Dt);
        }
    }

    [Fact]
    public void Tutorial_WalkedThroughEveryStep_EndsInMenu()
    {
        Load();
        Play.Frames(1);
        // SendMessage calls the player's trigger handler directly with T.Down, so no physics
        // overlap is needed.
        T.PlayerObj.SendMessage("OnTriggerEnter2D", T.Down);
        Continue();
        Play.Tap(540f, 500f);
        Continue();
        T.PlayerObj.SendMessage("OnTriggerExit2D", T.Down);
        Climb(8 * 20);
        Continue();
        Play.Contact(T.PlayerObj, T.Gems[0].gameObject);
        Climb(30);
        Play.Contact(T.PlayerObj, T.Gems[1].gameObject);
        Climb(100);
        Assert.True(T.Gems[0] == null && T.Gems[1] == null); // both faded out, though half a second apart
        Continue();
        Play.Contact(T.PlayerObj, T.EndZone.gameObject);
        Continue();
        // Waits until the player's x scale is -1, meaning the player faces the other way.
        Assert.True(Play.Until(() => T.PlayerObj.transform.localScale.x == -1f));
        Play.Contact(T.PlayerObj, T.SwitchZone.gameObject);
        Assert.True(Play.Until(() => T.Continued.activeSelf));
        // Calls the direction change directly instead of tapping.
        T.Player.SmenaNapravlenija();
        Play.Frames(40);
        Play.Contact(T.PlayerObj, T.EndZone.gameObject);
        Play.Frames(1);
        Assert.True(T.EndMessege.activeSelf);
        // Act is called twice, and only then is Menu expected.
        T.End.Act();
        T.End.Act();
        Play.Frames(1);

        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialEnd"));
        // The NoSkip entry tells a full walkthrough apart from the Skip entry logged in the skip
        // test.
        Assert.Contains("LogEvent SkipTutorial NoSkip 1", FirebaseAnalytics.Logged);
    }

    [Fact]
    public void Skip_ShowsHintAboveCourse_ButtonMarksTutorialDoneAndGoesToMenu()
    {
        Load();
        Play.Frames(5);
        Play.Contact(T.PlayerObj, T.SkipZone.gameObject);
        Assert.True(T.TextPropuska.activeSelf);

        T.Tutor.ClosedTutorial();
        Play.Frames(1);

        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialEnd"));
        Assert.Contains("LogEvent SkipTutorial Skip 1", FirebaseAnalytics.Logged);
    }

    [Fact]
    public void ClimbingPastTheGems_AsksForReplay_ContinueReloadsTutorial()
    {
        Load(3);
        Continue();
        Play.Contact(T.PlayerObj, T.PerelezZone.gameObject);

        Assert.True(T.PerelezMessege.activeSelf);
        Assert.Equal("Replay", T.ContinueText.text);
        // The player stays disabled while the replay message is shown.
        Assert.False(T.Player.enabled);
        var before = T.Tutor;
        Continue();
        Assert.Equal("Tutorial", Application.loadedLevelName);
        // A new Tutor instance shows that the scene was loaded again, not reused.
        Assert.NotSame(before, T.Tutor);
        // The saved step is still 3 after the replay.
        Assert.Equal(3, T.Tutor.Shag);
    }

    [Theory]
    [InlineData(3, "Collect both gems")]
    [InlineData(4, "Avoid the spikes")]
    [InlineData(5, "A wall of spikes ahead: head for it and change direction")]
    public void SavedStep_ResumesThereOnReload(int shag, string hint)
    {
        Load(shag);

        Assert.Equal(new Vector3(30f, -300f, 0f), T.PlayerObj.transform.localPosition);
        // Each saved step sets up its own scene state. The last arm covers step 5.
        Assert.True(shag switch
        {
            3 => T.Tutor.Porazhenie.activeSelf && T.Tutor.Gem1.transform.parent == T.Levels
                && T.Tutor.Gem1.transform.position.y == T.PlayerObj.transform.position.y + 240f,
            4 => !T.Tutor.Gem1.activeSelf && !T.Tutor.Gem2.activeSelf,
            _ => T.Tutor.BigShipy.activeSelf && T.EndZone.Ends,
        });
        // The hint for the saved step shows before the first Continue.
        Assert.True(Play.Until(() => T.Continued.activeSelf));
        Assert.Equal(hint, T.Text1.text);
        Continue();
        // After Continue, the text comes from Opisaneie at the saved step, and Shag moves on by
        // one.
        Assert.Equal(T.Tutor.Opisaneie[shag], T.Text1.text);
        Assert.Equal(shag + 1, T.Tutor.Shag);
        Assert.True(T.Player.enabled);
    }

    [Fact]
    public void SpikeHit_EndsAttemptWithLossPanel_RetryResumesSavedStep()
    {
        Load(4);
        T.PlayerObj.SendMessage("OnTriggerEnter2D", T.Down);
        Continue();
        Play.Seconds(3f);
        // Three seconds in, the animator is still off.
        Assert.False(T.Player._animator.enabled);
        Play.Contact(T.PlayerObj, T.Spikes[0].gameObject);
        Play.Frames(1);

        // The spike hit turns the animator on and takes control away from the player.
        Assert.True(T.Player._animator.enabled);
        Assert.False(T.Player.enabled);
        T.Retry.OpenLevel();
        Play.Frames(1);
        // Retry brings back saved step 4.
        Assert.Equal(4, T.Tutor.Shag);
    }
}
