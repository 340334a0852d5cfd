/*
 * Tracks the run's score as the player's height, keeps the best score in PlayerPrefs, and counts
 * the coins picked up. Update refreshes the three labels each frame. The two Show methods animate
 * score and coin totals on a given label with real-time waits, so they keep counting while
 * Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine.UI; 
using UnityEngine;


public class ScoreManager : MonoBehaviour {

	public Transform thePlayer;
	public Transform ScoreIncreasePoint; 
	public Text scoreText; 
	public Text highScoreText; 
	public Text highScoreTextPanel; 
	public Text moneyText;

	public int moneyCount;

	public float scoreCount;
	public float highScoreCount;

	private float incrementalScore;
	public float moneyBeforeGameplay; // lo que tengo actualmente ej: 10
	private float incrementalMoney; // lo que voy incrementando

	public AudioClip SoundToPlay; 
	public float Volume; 
	AudioSource Audio; 
	public bool PlayAudio; 
	public bool newHighScore;

	public float pointsPerSecond;

	// Start is called before the first frame update
	void Start () {
		if(PlayerPrefs.HasKey("HighScore")) 
		{
			highScoreCount = PlayerPrefs.GetFloat("HighScore");
			DataBaseController.Instance.UpdateHighScore((int)highScoreCount);
		}
		Audio = GetComponent<AudioSource>();
		// GainCoins counts up from this pre-run balance.
		moneyBeforeGameplay = DataBaseController.Instance.GetUserCoins();
	}

	public void CollitionMoney() {
		moneyCount++;
		moneyText.text = string.Format(": {0}", moneyCount);
		// Each pickup adds one coin to the database at once, separately from moneyCount shown in
		// the HUD.
		DataBaseController.Instance.UpdateCoins(1);
	}

	// Update is called once per frame
	void Update () {
		// Score follows the player's current y only while the player is above ScoreIncreasePoint,
		// so it can also fall while the player stays above it. Below that point the last value is
		// kept.
		if(thePlayer.position.y > ScoreIncreasePoint.position.y) 
		{
			scoreCount = thePlayer.position.y;
		}

		if(scoreCount > highScoreCount) 
		{
			// The record sound plays only while PlayAudio is false, and this class never clears
			// it.
			if(!PlayAudio) 
			{
  				Audio.PlayOneShot(SoundToPlay, Volume);
				PlayAudio = true; 
			}
			
			highScoreCount = scoreCount; 
			PlayerPrefs.SetFloat("HighScore", highScoreCount);
			newHighScore = true;

		}

		scoreText.text = string.Format("Score: {0}", Mathf.Round(scoreCount));
		highScoreText.text = string.Format("Score: {0}", Mathf.Round(highScoreCount));
		highScoreTextPanel.text = string.Format("HighScore: {0}", Mathf.Round(highScoreCount));

	}

	public void ShowIncrementalScore(float pointsToAdd, Text targetLabel) 
	{
		StartCoroutine(GainPoints(pointsToAdd, targetLabel));
	}

	IEnumerator GainPoints(float pointsToAdd, Text targetLabel) 
	{
		incrementalScore = 0;
		// A fractional pointsToAdd rounds up: 2.5 runs i = 0, 1, 2 and ends showing 3.
		for(int i = 0; i < pointsToAdd; i++) 
		{
			incrementalScore ++; 
			targetLabel.text = string.Format("Score: {0}", incrementalScore);
			yield return new WaitForSecondsRealtime(.01f);

		}
	}


	public void ShowIncrementalMoney(Text targetLabel) 
	{
		StartCoroutine(GainCoins(targetLabel));
	}

	IEnumerator GainCoins(Text targetLabel) 
	{
		targetLabel.text = string.Format("{0}", moneyBeforeGameplay);
		
		float moneyToAdd = moneyCount; // cuantas monedas gane ej: 20;

		incrementalMoney = moneyBeforeGameplay; // que ya tengo y le empiezo a sumar ej: 10
		// Example: with 10 coins before the run and 20 collected, the label shows 10, then 11
		// through 30, one step each 0.5 s, about 10 s in all.
		for(int i = 0; i < moneyToAdd; i++) 
		{
			incrementalMoney++;
			targetLabel.text = string.Format("{0}", incrementalMoney);
			yield return new WaitForSecondsRealtime(.5f);
		}
	}
}
