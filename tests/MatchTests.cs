/*
 * Tests limited resets, the end of a match, timed events and level triggers on the level that
 * SceneTest.Level builds. Player1Resets finds Player 1's LimitedPlayerReset and steps once. It
 * then moves the box to x 10, so any respawn shows up as x going back to 3. TwoPlayerLevel
 * switches the permanent NumberOfPlayers to two players before adding scores. TimedEvent seeds
 * saved best scores and adds an EventTimer. Where a scene is picked at random, a set of loaded
 * scenes gathered over frames or runs shows every choice.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    /// <summary>
    /// x 10 differs from the restart x of 3 that the tests expect after a respawn.
    /// </summary>
    static readonly Vector3 away = new Vector3(10, 0.1f, 10);

    static (LimitedPlayerReset reset, GameObject box) Player1Resets(bool needsToBeOutOfBox = false)
    {
        Level();
        var reset = GameObject.Find("P1RestartPoint").GetComponent<LimitedPlayerReset>();
        Host.Set(reset, "needsToBeOutOfBox", needsToBeOutOfBox);
        GameObject box = GameObject.Find("Player1");
        Host.Step();
        box.transform.position = away;
        return (reset, box);
    }

    [Fact]
    public void Entering_the_reset_trigger_respawns_box_and_character_two_seconds_later_for_free()
    {
        var (reset, box) = Player1Resets();
        // Player 1 starts with three resets.
        Assert.Equal("3", Host.Get<GUIText>(reset, "resetsLeftText").text);
        box.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
        reset.playerCharacter.transform.position = away;
        // The Player2-tagged enter is ignored and only Player1's counts. The box stays at x 10 at
        // 1.9 s and is at 3 by 2.1 s, its velocity is zeroed, and resetsLeft stays 3.
        reset.gameObject.SendMessage("OnTriggerEnter", Match.Tagged("Player2"));
        reset.gameObject.SendMessage("OnTriggerEnter", Match.Tagged("Player1"));
        Host.Run(1.9f);
        Assert.Equal(10f, box.transform.position.x);
        Host.Run(0.2f);
        Assert.Equal(3f, box.transform.position.x);
        Assert.Equal(3f, reset.playerCharacter.transform.position.x);
        Assert.Equal(0f, box.GetComponent<Rigidbody>().velocity.x);
        Assert.Equal(3, reset.resetsLeft);
    }

    [Fact]
    public void Reset_button_spends_one_and_respawns_and_the_last_one_deactivates_the_box()
    {
        var (reset, box) = Player1Resets();
        // Each press spends a reset and respawns at once: 3 becomes 2 with x back at 3. With 1
        // left the box is still active, and at 0 it is deactivated.
        Match.Press("P1_ResetToStart");
        Assert.Equal("2", Host.Get<GUIText>(reset, "resetsLeftText").text);
        Assert.Equal(3f, box.transform.position.x);
        Match.Press("P1_ResetToStart");
        Assert.True(box.activeSelf);
        Match.Press("P1_ResetToStart");
        Assert.Equal(0, reset.resetsLeft);
        Assert.False(box.activeSelf);
    }

    [Fact]
    public void Reset_that_needs_the_player_out_of_the_box_waits_until_then()
    {
        var (reset, box) = Player1Resets(needsToBeOutOfBox: true);
        // The character sits at the box's own position, which counts as inside the box, so no
        // respawn comes even after 2.1 s. Moving it to x 20 lets the respawn happen.
        reset.playerCharacter.transform.position = away;
        reset.gameObject.SendMessage("OnTriggerEnter", Match.Tagged("Player1"));
        Host.Run(2.1f);
        Assert.Equal(10f, box.transform.position.x);

        reset.playerCharacter.transform.position = new Vector3(20, 0, 0);
        Host.Run(2.1f);
        Assert.Equal(3f, box.transform.position.x);
    }

    static GameController TwoPlayerLevel(int p1Score, int p2Score)
    {
        GameController scores = Level();
        // Two-player mode is set before the Step, so both players count toward the end of the
        // match.
        GameObject.Find("Permanent").GetComponent<NumberOfPlayers>().TwoPlayer();
        Host.Step();
        scores.AddScore(p1Score);
        scores.p2AddScore(p2Score);
        return scores;
    }

    static void SpendAllResets(string button)
    {
        for (int i = 0; i < 3; i++) Match.Press(button);
    }

    [Fact]
    public void Match_ends_three_seconds_after_every_player_is_out_with_the_highest_best_score_winning()
    {
        TwoPlayerLevel(5, 3);
        // With only Player 1 out, 4 s pass and the level stays open, so the match waits for every
        // player. Once both are out it is still open at 2.9 s. Within the next 1.2 s, Player 1's
        // scenes load because 5 beats 3.
        SpendAllResets("P1_ResetToStart");
        Host.Run(4f);
        Assert.Equal("Level01", Host.OpenScene);

        SpendAllResets("P2_ResetToStart");
        Host.Run(2.9f);
        Assert.Equal("Level01", Host.OpenScene);
        Assert.Equal(new HashSet<string> { "Level01", "Player1WinScene01", "Player1WinScene02" }, ScenesLoadedOver(1.2f));
    }

    [Fact]
    public void Match_with_a_tie_at_the_top_has_no_winner()
    {
        // Equal top scores of 4 lead only to the no-winner scenes once just over 3 s have passed.
        TwoPlayerLevel(4, 4);
        SpendAllResets("P1_ResetToStart");
        SpendAllResets("P2_ResetToStart");
        Host.Run(3.1f);
        Assert.Equal(new HashSet<string> { "NoPlayerWins", "NoPlayerWins02", "NoPlayerWins03" }, ScenesLoadedOver(1f));
    }

    static GUIText TimedEvent(int p1Best, int p2Best)
    {
        // The timed event decides by these saved best scores, not by live scores.
        PlayerPrefs.SetInt("p1MaxScore", p1Best);
        PlayerPrefs.SetInt("p2MaxScore", p2Best);
        GUIText text = Match.Text();
        Host.Add<EventTimer>(Obj("EventTimer"), "timeLeftText", text, "timeLeft", 5f);
        return text;
    }

    [Fact]
    public void Timed_event_counts_down_after_three_seconds_then_the_saved_best_wins()
    {
        GUIText text = TimedEvent(2, 7);
        // The display shows 5 after the first Step and 4 at 3.5 s, so counting starts after 3 s.
        // It reaches 0 by 8.1 s with the level still open and the text shown. About 3 s later a
        // Player 2 scene loads, since 7 beats 2, and the text is hidden.
        Host.Step();
        Assert.Equal("5", text.text);
        Host.Run(3.5f);
        Assert.Equal("4", text.text);
        Host.Run(4.6f);
        Assert.Equal("0", text.text);
        Assert.Equal("Level01", Host.OpenScene);
        Assert.True(text.gameObject.activeSelf);
        Host.Run(3.1f);
        Assert.Contains(Host.OpenScene, new[] { "Player2WinScene01", "Player2WinScene02" });
        Assert.False(text.gameObject.activeSelf);
    }

    // One scene is picked at random each time: enough runs show every choice.
    [Theory]
    [InlineData(9, 3, 12, "Player1WinScene01", "Player1WinScene02")]
    [InlineData(6, 6, 30, "NoPlayerWins", "NoPlayerWins02", "NoPlayerWins03")]
    public void Timed_event_loads_only_the_winners_scenes_and_none_for_a_tie_at_the_top(int p1Best, int p2Best, int runs, params string[] scenes)
    {
        // Each run lasts 11.3 s, covering the 3 s delay, the 5 s count and the 3 s wait. Twelve or
        // thirty runs gather every random scene.
        var loaded = new HashSet<string>();
        for (int run = 0; run < runs; run++)
        {
            Host.NewScene("Level01", Match.BuildOrder);
            TimedEvent(p1Best, p2Best);
            Host.Run(11.3f);
            loaded.Add(Host.OpenScene);
        }
        Assert.Equal(new HashSet<string>(scenes), loaded);
    }

    [Fact]
    public void Player_1_entering_a_level_trigger_stores_only_its_player_count_and_loads_the_level()
    {
        Host.NewScene("LevelSelect", Match.BuildOrder);
        NumberOfPlayers players = Match.Permanent().GetComponent<NumberOfPlayers>();
        players.FourPlayer();
        // A Player2 enter does nothing and leaves fourPlayer set. A Player1 enter loads Level01
        // and leaves only threePlayer true, matching "three".
        var trigger = Host.Add<LevelTrigger>(Obj("Trigger"), "howManyPlayers", "three", "levelToTrigger", "Level01");
        Host.Step();
        trigger.gameObject.SendMessage("OnTriggerEnter", Match.Tagged("Player2"));
        Assert.Equal("LevelSelect", Host.OpenScene);
        Assert.True(players.fourPlayer);

        trigger.gameObject.SendMessage("OnTriggerEnter", Match.Tagged("Player1"));
        Assert.Equal("Level01", Host.OpenScene);
        Assert.Equal((false, false, true, false), (players.onePlayer, players.twoPlayer, players.threePlayer, players.fourPlayer));
    }
}
