/*
 * Shows a countdown on a GUIText and picks a winner when it ends. Start launches TimeLeftCounter,
 * which waits until waitStartTime passes 3 seconds and then lowers timeLeft every frame until it
 * reaches zero. After that it calls SelectWinner at once and hides the text three seconds later.
 * SelectWinner reads the four max scores that GameController mirrors into PlayerPrefs and, after
 * another 3 seconds, loads a winner or draw scene at random.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class EventTimer : MonoBehaviour 
{
    [SerializeField]
    private GUIText timeLeftText;
	public float timeLeft;
	public float waitStartTime;

    void Start()
    {
        StartCoroutine(TimeLeftCounter());

        // The first label uses "f0", which rounds (59.6 shows as 60), while the loop casts to int,
        // which truncates (59.6 shows as 59).
        timeLeftText.text = timeLeft.ToString("f0");
    }

    IEnumerator TimeLeftCounter()
    {
        // waitStartTime grows only in this outer loop; on the frame it passes 3, the inner loop
        // takes over until timeLeft is spent. With 0.02 s frames, for example, the countdown
        // starts after about 150 frames. A value of 3 or more set in the Inspector skips the
        // countdown entirely.
        while (waitStartTime < 3f)
        {
            waitStartTime += Time.deltaTime;

            while (timeLeft > 0f && waitStartTime > 3f)
            {
                timeLeft -= Time.deltaTime;
                timeLeftText.text = ((int)timeLeft).ToString();
                yield return null;
            }
            yield return null;
        }
        Invoke("SelectWinner", 0f);
        Invoke("DeactivateCountDown", 3f);
    }

    void DeactivateCountDown()
    {
        timeLeftText.gameObject.SetActive(false);
    }

    void SelectWinner()
    {   
        // PlayerPrefs.GetInt returns 0 for a key that was never written, so a missing score counts
        // as zero.
        int p1Score = PlayerPrefs.GetInt("p1MaxScore");
        int p2Score = PlayerPrefs.GetInt("p2MaxScore");
        int p3Score = PlayerPrefs.GetInt("p3MaxScore");
        int p4Score = PlayerPrefs.GetInt("p4MaxScore");

        if (p1Score > p2Score && p1Score > p3Score && p1Score > p4Score)
        {
            Invoke("Player1Wins", 3f);
        }

        //----------------------

        else if (p2Score > p1Score && p2Score > p3Score && p2Score > p4Score)
        {
            Invoke("Player2Wins", 3f);
        }

        //----------------------

        else if (p3Score > p1Score && p3Score > p2Score && p3Score > p4Score)
        {
            Invoke("Player3Wins", 3f);
        }

        //----------------------

        else if (p4Score > p1Score && p4Score > p2Score && p4Score > p3Score)
        {
            Invoke("Player4Wins", 3f);
        }
        else
        {
            Invoke("NoPlayerWins", 3f);
        }
    }

    void Player1Wins()
    {
        int winIterator = UnityEngine.Random.Range(0, 2);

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
        int winIterator = UnityEngine.Random.Range(0, 2);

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
        int winIterator = UnityEngine.Random.Range(0, 2);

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
        int winIterator = UnityEngine.Random.Range(0, 2);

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
        int winIterator = UnityEngine.Random.Range(0, 3);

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
