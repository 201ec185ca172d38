/*
 * Makes Play Games the active social platform and signs the user in on wake. On success it submits
 * the saved high score to the leaderboard and ignores the result of that submit.
 */
using UnityEngine;
using GooglePlayGames;

public class GooglePlayServices : MonoBehaviour
{
    private void Awake()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(success =>
                   {
                       if (success)
                       {
                           Social.ReportScore(PlayerPrefs.GetInt("highScore"), "YOUR_LEADERBOARD_ID", sucess =>
                           {

                           });

                       }
                   });

    }



}
