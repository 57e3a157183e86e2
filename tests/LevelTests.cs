/*
 * Tests the save defaults and level locks, the level loaders' interact input, and the
 * single-player time trial. Each test builds its objects in the fresh scene that SceneTest opens,
 * steps or runs the host, then checks PlayerPrefs keys, which objects are active, the open scene
 * or GUIText contents. The time-trial tests share two helpers: TimeTrial can seed level1BestTime
 * and then adds the countdown, finish trigger and timer, and Finish fires the finish trigger and
 * runs one more second.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void First_start_writes_the_defaults_and_locks_show_level_or_lock()
    {
        // Every component exists before the single Step, so InitializeLocks' defaults are in place
        // when the doors are checked: level1 is open and level2 is not, so door 1 shows its level
        // and door 2 its lock.
        Obj("Locks").AddComponent<InitializeLocks>();
        GameObject level1 = Obj("Level1"), lock1 = Obj("Lock1"), level2 = Obj("Level2"), lock2 = Obj("Lock2");
        Host.Add<LockController>(Obj("Door1"), "levelNumber", 1, "levelObject", level1, "lockObject", lock1);
        Host.Add<LockController>(Obj("Door2"), "levelNumber", 2, "levelObject", level2, "lockObject", lock2);
        Host.Step();
        // Only level1 starts unlocked, and isInitialized ends up 1 once defaults are written.
        Assert.Equal((1, 0, 0, 1), (PlayerPrefs.GetInt("level1"), PlayerPrefs.GetInt("level2"), PlayerPrefs.GetInt("level8"), PlayerPrefs.GetInt("isInitialized")));
        // Best times start at 9999, so any finish beats an untouched record.
        Assert.Equal((0f, 9999f, 0.5f), (PlayerPrefs.GetFloat("level3CurrentTime"), PlayerPrefs.GetFloat("level8BestTime"), PlayerPrefs.GetFloat("MusicVolume")));
        Assert.Equal((true, false, false, true), (level1.activeSelf, lock1.activeSelf, level2.activeSelf, lock2.activeSelf));
    }

    [Fact]
    public void Defaults_are_written_once_unless_the_saves_are_reset()
    {
        Obj("Locks").AddComponent<InitializeLocks>();
        Host.Step();
        // These edits come after the first InitializeLocks has run and must survive a second one,
        // which shows the defaults are not written again.
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.SetFloat("level2BestTime", 12f);
        Obj("Locks again").AddComponent<InitializeLocks>();
        Host.Step();
        Assert.Equal((1, 12f), (PlayerPrefs.GetInt("level2"), PlayerPrefs.GetFloat("level2BestTime")));

        // With resetSaves set, the defaults come back: level2 is locked again, its best is 9999,
        // and level1 stays open.
        Host.Add<InitializeLocks>(Obj("Wipe"), "resetSaves", true);
        Host.Step();
        Assert.Equal((0, 9999f, 1), (PlayerPrefs.GetInt("level2"), PlayerPrefs.GetFloat("level2BestTime"), PlayerPrefs.GetInt("level1")));
    }

    /// <summary>
    /// Both loaders target Level01 and differ only in story mode and the level number string.
    /// </summary>
    static LevelLoader Loader(bool storyMode, string levelNumber) =>
        Host.Add<LevelLoader>(Obj("Loader"), "isStoryMode", storyMode, "levelNumber", levelNumber, "levelToLoad", "Level01");

    [Fact]
    public void Interact_button_in_a_loader_loads_its_level()
    {
        Host.NewScene("LevelSelect", Match.BuildOrder);
        LevelLoader loader = Loader(false, "2");
        // Outside story mode, level 2 loads although it was never unlocked, because the saves were
        // wiped at test start.
        Host.Buttons.Add("P3_Interact");
        loader.gameObject.SendMessage("OnTriggerStay", Obj("Player3").AddComponent<Collider>());
        Assert.Equal("Level01", Host.OpenScene);
    }

    [Fact]
    public void Story_mode_loads_only_an_open_level_for_the_player_inside()
    {
        Host.NewScene("StoryMode", Match.BuildOrder);
        // Only level1 is unlocked, so the loader for "2" stays locked.
        PlayerPrefs.SetInt("level1", 1);
        LevelLoader locked = Loader(true, "2"), open = Loader(true, "1");
        Collider player1 = Obj("Player1").AddComponent<Collider>();
        // Player1's collider with only P2_Interact held must not load, and P1_Interact on the
        // locked loader must not either; only the matching button on the open loader does.
        Host.Buttons.Add("P2_Interact");
        open.gameObject.SendMessage("OnTriggerStay", player1);
        Host.Buttons.Add("P1_Interact");
        locked.gameObject.SendMessage("OnTriggerStay", player1);
        Assert.Equal("StoryMode", Host.OpenScene);
        open.gameObject.SendMessage("OnTriggerStay", player1);
        Assert.Equal("Level01", Host.OpenScene);
    }

    /// <summary>
    /// Passing null leaves level1BestTime unset, to test the path with no saved record.
    /// </summary>
    static (SingePlayerTimer timer, GUIText clock, GUIText current, GUIText best) TimeTrial(float? bestTime)
    {
        if (bestTime != null) PlayerPrefs.SetFloat("level1BestTime", bestTime.Value);
        Obj("CountDown").AddComponent<CountDown>();
        Obj("FinishTrigger").AddComponent<FinishTrigger>();
        GUIText clock = Match.Text(), current = Match.Text(), best = Match.Text();
        var timer = Host.Add<SingePlayerTimer>(Obj("Timer"), "timeText", clock, "currentTimeText", current,
            "currentTimeTextBG", Match.Text(), "bestTimeText", best, "bestTimeTextBG", Match.Text(), "levelNumber", "1");
        return (timer, clock, current, best);
    }

    static void Finish()
    {
        // Finds the trigger by the name TimeTrial gave it.
        GameObject.Find("FinishTrigger").SendMessage("OnTriggerEnter", Match.Tagged("Player"));
        Host.Run(1f);
    }

    [Fact]
    public void Time_trial_clocks_from_the_countdown_to_the_finish_and_saves_a_new_record()
    {
        var (timer, clock, current, best) = TimeTrial(9999f);
        // At 2.9 s the clock still reads 0. After 4.9 s it reads 1.8 to 2 s, so timing starts
        // about 3 s in, after the countdown.
        Host.Run(2.9f);
        Assert.Equal(0f, timer.currentTime);
        Host.Run(2f);
        Assert.InRange(timer.currentTime, 1.8f, 2f);
        Assert.Equal(timer.currentTime.ToString("f2"), clock.text);

        Finish();
        // Still in range after Finish's extra second, so the clock stops at the finish.
        Assert.InRange(timer.currentTime, 1.8f, 2f);
        // 1.8–2 s beats the seeded 9999, so the time is saved both as best and as current.
        Assert.Equal(timer.currentTime, PlayerPrefs.GetFloat("level1BestTime"));
        Assert.Equal(timer.currentTime, PlayerPrefs.GetFloat("level1CurrentTime"));
        Assert.Equal("New Record!", current.text);
        Assert.Equal("best: " + timer.currentTime.ToString("f2"), best.text);
    }

    [Fact]
    public void Time_trial_with_no_saved_best_time_records_the_first_finish()
    {
        var (timer, _, current, _) = TimeTrial(null);
        Host.Run(5f);
        Finish();
        Assert.Equal(timer.currentTime, PlayerPrefs.GetFloat("level1BestTime"));
        Assert.Equal("New Record!", current.text);
    }

    [Fact]
    public void Time_trial_slower_than_the_best_keeps_it_and_shows_the_current_time()
    {
        // A run of about 2 s is slower than 1.5, so the saved best stays and is shown as "best:
        // 1.50".
        var (timer, _, current, best) = TimeTrial(1.5f);
        Host.Run(5f);
        Finish();
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("level1BestTime"));
        Assert.Equal(timer.currentTime, PlayerPrefs.GetFloat("level1CurrentTime"));
        Assert.Equal("current: " + timer.currentTime.ToString("f2"), current.text);
        Assert.Equal("best: 1.50", best.text);
    }
}
