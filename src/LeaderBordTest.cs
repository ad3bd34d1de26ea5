/*
 * Wraps Google Play Games and Unity's Social API for a leaderboard. InitializeLeaderBoard must run
 * first so Social calls go through Play Games. Callers set the static id and score before
 * LocalUserAuth, which signs in and then submits them, while LogIn signs in and opens the
 * leaderboard UI.
 */
using UnityEngine;
using GooglePlayGames;

public static class LeaderBordTest 
{

    #region PUBLIC_VAR
    public static string id;
    public static int score;
    #endregion

    #region PUBLIC_API
    public static void InitializeLeaderBoard()
    {
		// debug
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }
	
   public static void LogIn()
    {
        // The result arrives in this callback, so ShowLeaderBoard runs only after a successful
        // sign-in.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                ShowLeaderBoard();

            }
            else
            {
                Debug.Log("login faild");
            }
        });

    }
    /// <summary>
    /// The score parameter shadows the static field, and rdid names the leaderboard to report to.
    /// </summary>
    public static void UpdateScoreOnLeaderBoard(long score, string rdid)
    {
        Social.ReportScore(score, rdid, (bool success) =>
        {
            // handle success or failure
            if (success)
            {
                Debug.Log("Score Updated success");
            }
            else
            {
                Debug.Log("Updated faild");
            }
        });
    }
    public static void LocalUserAuth()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Authentication successful");
                string userInfo = "Username: " + Social.localUser.userName +
                    "\nUser ID: " + Social.localUser.id + "\nIsUnderage: " + Social.localUser.underage;
                Debug.Log(userInfo);
                // cal function to add score on lider bord 
                UpdateScoreOnLeaderBoard(score,id);
            }
            else
            {
                Debug.Log("Authentication failed");
            }
        });


    }
    public static void ShowLeaderBoard()
    {
        // display Leader board(diff ways)
        Social.ShowLeaderboardUI();
    }  
    #endregion

}
