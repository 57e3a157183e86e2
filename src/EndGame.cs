/*
 * Ends a match once every active player has used up their resets, then picks a winner by best
 * score and loads a matching scene. Update polls the four LimitedPlayerReset counters and the
 * player-count flags on the Permanent object each frame, and it schedules SelectWinner three
 * seconds out. SelectWinner compares GameController's max scores and defers to one PlayerNWins
 * method or to NoPlayerWins. Each of those methods loads one of several scenes at random.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour
{
    void Update()
    {
        // All four restart points must exist even in a one-player match, because every lookup and
        // GetComponent call runs unconditionally and a missing object throws.
        GameObject P1RestartPoint = GameObject.Find("P1RestartPoint");
        int P1ResetsLeft;
        P1ResetsLeft = P1RestartPoint.GetComponent<LimitedPlayerReset>().resetsLeft;

        GameObject P2RestartPoint = GameObject.Find("P2RestartPoint");
        int P2ResetsLeft;
        P2ResetsLeft = P2RestartPoint.GetComponent<LimitedPlayerReset>().resetsLeft;

        GameObject P3RestartPoint = GameObject.Find("P3RestartPoint");
        int P3ResetsLeft;
        P3ResetsLeft = P3RestartPoint.GetComponent<LimitedPlayerReset>().resetsLeft;

        GameObject P4RestartPoint = GameObject.Find("P4RestartPoint");
        int P4ResetsLeft;
        P4ResetsLeft = P4RestartPoint.GetComponent<LimitedPlayerReset>().resetsLeft;

        GameObject numOfPlayers = GameObject.Find("Permanent");

        // The four count flags are tested independently. While a condition holds, Update issues a
        // new Invoke on every frame, so SelectWinner can be scheduled many times before the first
        // call fires.
        if (numOfPlayers.GetComponent<NumberOfPlayers>().onePlayer)
        {
            if (P1ResetsLeft == 0)
            {
                Invoke("SelectWinner", 3f);
            }
        }
        if (numOfPlayers.GetComponent<NumberOfPlayers>().twoPlayer)
        {
            if (P1ResetsLeft == 0 && P2ResetsLeft == 0)
            {
                Invoke("SelectWinner", 3f);

            }
        }
        if (numOfPlayers.GetComponent<NumberOfPlayers>().threePlayer)
        {
            if (P1ResetsLeft == 0 && P2ResetsLeft == 0 && P3ResetsLeft == 0)
            {
                Invoke("SelectWinner", 3f);

            }
        }
        if (numOfPlayers.GetComponent<NumberOfPlayers>().fourPlayer)
        {
            if (P1ResetsLeft == 0 && P2ResetsLeft == 0 && P3ResetsLeft == 0 && P4ResetsLeft == 0)
            {
                Invoke("SelectWinner", 3f);

            }
        }

    }

    void SelectWinner()
    {
        // Reads max scores rather than running ones, so a player whose score was reset still
        // competes with the best value they reached.
        GameObject gameController = GameObject.Find("GameController");

        int p1Score = gameController.GetComponent<GameController>().p1MaxScore;
        int p2Score = gameController.GetComponent<GameController>().p2MaxScore;
        int p3Score = gameController.GetComponent<GameController>().p3MaxScore;
        int p4Score = gameController.GetComponent<GameController>().p4MaxScore;

        // Strict comparisons mean a winner needs a score above all three others; scores of 10, 10,
        // 5 and 0 match no branch and fall through to NoPlayerWins.
        if (p1Score > p2Score && p1Score > p3Score && p1Score > p4Score)
        {
            Invoke("Player1Wins", 0f);
        }

        //----------------------

        else if (p2Score > p1Score && p2Score > p3Score && p2Score > p4Score)
        {
            Invoke("Player2Wins", 0f);
        }

        //----------------------

        else if (p3Score > p1Score && p3Score > p2Score && p3Score > p4Score)
        {
            Invoke("Player3Wins", 0f);
        }

        //----------------------

        else if (p4Score > p1Score && p4Score > p2Score && p4Score > p3Score)
        {
            Invoke("Player4Wins", 0f);
        }
        else
        {
            Invoke("NoPlayerWins", 0f); 
        }
    }

    void Player1Wins()
    {
        // The integer overload excludes its upper bound, so this yields 0 or 1 and picks each of
        // the two scenes with equal odds.
        int winIterator = Random.Range(0, 2);

        if (winIterator == 0)
        {
            SceneManager.LoadScene("Player1WinScene01");
        }
        else if (winIterator == 1)
        {
            SceneManager.LoadScene("Player1WinScene02");
        }

    }

    void Player2Wins()
    {
        int winIterator = Random.Range(0, 2);

        if (winIterator == 0)
        {
            SceneManager.LoadScene("Player2WinScene01");
        }
        if (winIterator == 1)
        {
            SceneManager.LoadScene("Player2WinScene02");
        }

    }

    void Player3Wins()
    {
        int winIterator = Random.Range(0, 2);

        if (winIterator == 0)
        {
            SceneManager.LoadScene("Player3WinScene01");
        }
        if (winIterator == 1)
        {
            SceneManager.LoadScene("Player3WinScene02");
        }
    }

    void Player4Wins()
    {
        int winIterator = Random.Range(0, 2);

        if (winIterator == 0)
        {
            SceneManager.LoadScene("Player4WinScene01");
        }
        if (winIterator == 1)
        {
            SceneManager.LoadScene("Player4WinScene02");
        }

    }

    void NoPlayerWins()
    {
        // Range(0, 3) yields 0, 1 or 2, one value for each of the three draw scenes.
        int winIterator = Random.Range(0, 3);

        if (winIterator == 0)
        {
            SceneManager.LoadScene("NoPlayerWins");
        }
        if (winIterator == 1)
        {
            SceneManager.LoadScene("NoPlayerWins02");
        }
        if (winIterator == 2)
        {
            SceneManager.LoadScene("NoPlayerWins03");
        }

    }
}
