/*
 * Scoreboard buttons act by object name. Title and Restart reset time scale and load a scene
 * behind the activity indicator. LeaderBoard logs in and shows the leaderboard.
 */
using UnityEngine;

public class ScoreButtonBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUp()
	{
		switch(name)
		{
		case "Title":
			// isGameOver is static and outlives the scene load, so it is cleared before returning
			// to the menu.
			CharacterMotor.isGameOver=false;
			Time.timeScale=1;
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator ();
			Application.LoadLevel("Menu");
			break;
		case "Restart":
			Time.timeScale=1;
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator ();
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "LeaderBoard":
			LeaderBordTest.LogIn();
			LeaderBordTest.ShowLeaderBoard();
			Debug.Log("LeaderBordTest.ShowLeaderBoard ();");
			break;
		}
	}
}
