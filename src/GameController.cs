/*
 * Tracks a running score and a best score for each of four players, shows the best score on that
 * player's GUIText and copies it to PlayerPrefs under pNMaxScore for other scenes to read. The
 * optional reset inputs zero only the running score, so the best score and its display stay put.
 * When isRace is set, FixedUpdate shows each player's lap as current over total, taken from
 * CarHandler and RoadPositionSystem, and blanks it once the lap count passes the total.
 */
using UnityEngine;
using Area730.PositionSystem;

public class GameController : MonoBehaviour {

    /// <summary>
    /// When true, holding a player's reset key or button zeroes that player's running score on
    /// every frame it is held.
    /// </summary>
    [SerializeField]
    private bool resetScore;
    /// <summary>
    /// When true, FixedUpdate needs all four Player objects and the PositionSystem object found in
    /// Start to exist.
    /// </summary>
    [SerializeField]
    private bool isRace;


	// player 1 score //
	public GUIText P1ScoreText;
	public int p1Score;
	public int p1MaxScore;
    //Lap Count
    public GUIText P1LapText;

	/// player 2 score //
	public GUIText p2ScoreText;
	public int p2Score;
	public int p2MaxScore;
    //Lap Count
    public GUIText P2LapText;

    /// player 3 score //
    public GUIText p3ScoreText;
    public int p3Score;
    public int p3MaxScore;
    //Lap Count
    public GUIText P3LapText;

    /// player 4 score //
    public GUIText p4ScoreText;
    public int p4Score;
    public int p4MaxScore;
    //Lap Count
    public GUIText P4LapText;

    //Lap Counter 
    GameObject PositionSystem;
    GameObject Player1;
    GameObject Player2;
    GameObject Player3;
    GameObject Player4;

    /// <summary>
    /// Only the running scores are zeroed; the max scores keep their serialized values, which
    /// UpdateScore then shows and stores.
    /// </summary>
    void Start()
    {
        p1Score = 0;
        p2Score = 0;
        p3Score = 0;
        p4Score = 0;
        UpdateScore();

        PositionSystem = GameObject.Find("PositionSystem");
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        Player3 = GameObject.Find("Player3");
        Player4 = GameObject.Find("Player4");
    }

    void Update()
    {
        if (resetScore)
        {
            if(Input.GetKey(KeyCode.Q) || Input.GetButton("P1_ResetToStart"))
            {
                p1Score = 0;
                UpdateScore();
            }
            if(Input.GetKey(KeyCode.Delete) || Input.GetButton("P2_ResetToStart"))
            {
                p2Score = 0;
                UpdateScore();
            }
            if (Input.GetKey(KeyCode.U) || Input.GetButton("P3_ResetToStart"))
            {
                p3Score = 0;
                UpdateScore();
            }
            if (Input.GetKey(KeyCode.Keypad4) || Input.GetButton("P4_ResetToStart"))
            {
                p4Score = 0;
                UpdateScore();
            }
        }
       
    }

    /// <summary>
    /// Adds to player 1's running score and raises the best score only when it is beaten. From 5,
    /// adding 3 gives 8 with a best of 8; after a reset to 0, adding 2 gives 2 while the best stays
    /// 8. Negative values lower only the running score.
    /// </summary>
    public void AddScore(int P1newScoreValue)
    {
        p1Score += P1newScoreValue;

        if(p1Score > p1MaxScore)
        {
            p1MaxScore = p1Score;
        }

        UpdateScore();
    }
    public void p2AddScore(int p2newScoreValue)
    {
        p2Score += p2newScoreValue;

        if (p2Score > p2MaxScore)
        {
            p2MaxScore = p2Score;
        }

        UpdateScore();

    }

    public void p3AddScore(int p3newScoreValue)
    {

        p3Score += p3newScoreValue;

        if (p3Score > p3MaxScore)
        {
            p3MaxScore = p3Score;
        }

        UpdateScore();

    }

    public void p4AddScore(int p4newScoreValue)
    {

        p4Score += p4newScoreValue;

        if (p4Score > p4MaxScore)
        {
            p4MaxScore = p4Score;
        }

        UpdateScore();

    }


    /// <summary>
    /// Needs all four score texts assigned, since each one is written on every call, whatever the
    /// number of players.
    /// </summary>
    void UpdateScore()
    {
        P1ScoreText.text = "SCORE: " + p1MaxScore;
        p2ScoreText.text = "SCORE: " + p2MaxScore;
        p3ScoreText.text = "SCORE: " + p3MaxScore;
        p4ScoreText.text = "SCORE: " + p4MaxScore;

        PlayerPrefs.SetInt("p1MaxScore", p1MaxScore);
        PlayerPrefs.SetInt("p2MaxScore", p2MaxScore);
        PlayerPrefs.SetInt("p3MaxScore", p3MaxScore);
        PlayerPrefs.SetInt("p4MaxScore", p4MaxScore);
    }

    #region Lap Counter

    void FixedUpdate()
    {
        if (isRace)
        {
            // A lap of 0 leaves the text untouched. With 3 laps, lap 3 shows "LAP 3/3", while lap
            // 4 is written and then cleared, so the label goes blank once the count passes the
            // total.
            if (Player1.GetComponent<CarHandler>().currentLap != 0)
            {
                P1LapText.text = "LAP " + Player1.GetComponent<CarHandler>().currentLap.ToString() + "/" + PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps;

                if (Player1.GetComponent<CarHandler>().currentLap > PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps)
                {
                    P1LapText.text = string.Empty;
                }
            }
            if (Player2.GetComponent<CarHandler>().currentLap != 0)
            {
                P2LapText.text = "LAP " + Player2.GetComponent<CarHandler>().currentLap.ToString() + "/" + PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps;
                if (Player2.GetComponent<CarHandler>().currentLap > PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps)
                {
                    P2LapText.text = string.Empty;
                }
            }
            if (Player3.GetComponent<CarHandler>().currentLap != 0)
            {
                P3LapText.text = "LAP " + Player3.GetComponent<CarHandler>().currentLap.ToString() + "/" + PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps;
                if (Player3.GetComponent<CarHandler>().currentLap > PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps)
                {
                    P3LapText.text = string.Empty;
                }
            }
            if (Player4.GetComponent<CarHandler>().currentLap != 0)
            {
                P4LapText.text = "LAP " + Player4.GetComponent<CarHandler>().currentLap.ToString() + "/" + PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps;
                if (Player4.GetComponent<CarHandler>().currentLap > PositionSystem.GetComponent<RoadPositionSystem>().numbersOfLaps)
                {
                    P4LapText.text = string.Empty;
                }
            }
        } 
    }
    #endregion

}
