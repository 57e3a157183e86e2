/*
 * Keeps one integer score per player and redraws all four GUIText labels whenever any score
 * changes; Start zeroes them and draws the initial text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController_noReset : MonoBehaviour {

	public GUIText scoreText;
	private int score;
	public GUIText p2ScoreText;
	private int p2Score;
	public GUIText p3ScoreText;
	private int p3Score;
	public GUIText p4ScoreText;
	private int p4Score;

	void Start()
	{
		score = 0;
		p2Score = 0;
		p3Score = 0;
		p4Score = 0;
		UpdateScore ();
	}
	
	public void AddScore(int newScoreValue)
	{
		score += newScoreValue;
		UpdateScore ();
	}
	
	
	public void p2AddScore(int p2newScoreValue)
	{
		p2Score += p2newScoreValue;
		UpdateScore ();
	}

	public void p3AddScore(int p3newScoreValue)
	{
		p3Score += p3newScoreValue;
		UpdateScore ();
	}

	public void p4AddScore(int p4newScoreValue)
	{
		p4Score += p4newScoreValue;
		UpdateScore ();
	}


	/// <summary>
	/// Every add rewrites all four labels, so each of the four text fields needs a reference even
	/// if that player never scores.
	/// </summary>
	void UpdateScore()
	{
		scoreText.text = "Score: " + score;
		p2ScoreText.text = "Score: " + p2Score;
		p3ScoreText.text = "Score: " + p3Score;
		p4ScoreText.text = "Score: " + p4Score;
	}

}
