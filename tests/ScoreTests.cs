/*
 * Tests GameController's scores, saved best scores and lap display, and the simpler
 * GameController_noReset. Each test builds its controller, steps once, then drives scores, buttons
 * or lap counts and checks the texts, fields and PlayerPrefs.
 */
using Area730.PositionSystem;
using UnityEngine;
using Xunit;

public class ScoreTests : SceneTest
{
    [Fact]
    public void Scores_raise_the_best_which_is_shown_and_saved_and_a_reset_zeroes_the_current()
    {
        GameController scores = Level();
        // resetScore is set before the first Step.
        Host.Set(scores, "resetScore", true);
        Host.Step();
        // Scoring 5 and then -2 leaves p1Score 3 and p1MaxScore 5. The text shows the best, 5,
        // which is also saved as p1MaxScore.
        scores.AddScore(5);
        scores.AddScore(-2);
        scores.p4AddScore(4);
        Assert.Equal((3, 5), (scores.p1Score, scores.p1MaxScore));
        Assert.Equal("SCORE: 5", scores.P1ScoreText.text);
        Assert.Equal("SCORE: 4", scores.p4ScoreText.text);
        Assert.Equal((5, 4), (PlayerPrefs.GetInt("p1MaxScore"), PlayerPrefs.GetInt("p4MaxScore")));

        // The P1 reset button and Keypad4 zero Player 1's and Player 4's current scores but keep
        // their bests and the shown text.
        Match.Press("P1_ResetToStart");
        Host.Keys.Add(KeyCode.Keypad4);
        Host.Step();
        Assert.Equal((0, 5), (scores.p1Score, scores.p1MaxScore));
        Assert.Equal((0, 4), (scores.p4Score, scores.p4MaxScore));
        Assert.Equal("SCORE: 5", scores.P1ScoreText.text);
    }

    [Fact]
    public void Race_shows_each_counted_lap_and_clears_past_the_last()
    {
        GameController scores = Level();
        Host.Set(scores, "isRace", true);
        scores.P1LapText = Match.Text();
        scores.P2LapText = Match.Text();
        scores.P3LapText = Match.Text();
        scores.P4LapText = Match.Text();
        // With three laps, lap 3 shows "LAP 3/3", lap 4 clears the text to "", and Player 3's text
        // is left null.
        Host.Add<RoadPositionSystem>(Obj("PositionSystem"), "numbersOfLaps", 3);
        for (int n = 1; n <= 4; n++)
            GameObject.Find("Player" + n).AddComponent<CarHandler>();
        GameObject.Find("Player1").GetComponent<CarHandler>().currentLap = 3;
        GameObject.Find("Player2").GetComponent<CarHandler>().currentLap = 4;
        Host.Step();
        Assert.Equal("LAP 3/3", scores.P1LapText.text);
        Assert.Equal("", scores.P2LapText.text);
        Assert.Null(scores.P3LapText.text);
    }

    [Fact]
    public void Plain_score_shows_four_current_scores()
    {
        GUIText[] texts = { Match.Text(), Match.Text(), Match.Text(), Match.Text() };
        // This controller shows current scores as "Score: ", with players not scored still showing
        // 0.
        var scores = Host.Add<GameController_noReset>(Obj("GameController"),
            "scoreText", texts[0], "p2ScoreText", texts[1], "p3ScoreText", texts[2], "p4ScoreText", texts[3]);
        Host.Step();
        scores.AddScore(2);
        scores.p3AddScore(4);
        Assert.Equal(new[] { "Score: 2", "Score: 0", "Score: 4", "Score: 0" }, System.Array.ConvertAll(texts, t => t.text));
    }
}
