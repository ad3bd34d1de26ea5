/*
 * Fills the scoreboard every frame from GameModel and keeps the best score in PlayerPrefs,
 * reporting a new best to the leaderboard.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour {

	public TextMesh totalScore;
	public TextMesh coins;
	public TextMesh  bestScore;
	public TextMesh meter;

	void Start () {
		StartApp.StartAppWrapper.addBanner (StartApp.StartAppWrapper.BannerType.STANDARD, StartApp.StartAppWrapper.BannerPosition.TOP);
		StartApp.StartAppWrapper.showAd ();
	}
	void Update () {
	coins.text=10 + " X "+GameModel.coins;
	meter.text=GameModel.meter.ToString();
	// Each coin is worth 10: 7 coins and 120 meters give 190.
	totalScore.text=(GameModel.coins*10+GameModel.meter).ToString();
	long newscore=(long)(GameModel.coins*10+GameModel.meter);
		
		// The best score is stored as a float; a missing key reads as 1.
		long temmpbest= (long)PlayerPrefs.GetFloat("BestScore",1);
		if(temmpbest<newscore)
		{
			LeaderBordTest.UpdateScoreOnLeaderBoard(newscore,"LEADERBOARD_ID_PLACEHOLDER");
			temmpbest=newscore;
			PlayerPrefs.SetFloat("BestScore",newscore);
		}
		else
		{
			PlayerPrefs.SetFloat("BestScore",temmpbest);
		}
		bestScore.text=temmpbest.ToString();
	}
}
