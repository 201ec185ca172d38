/*
 * Requests sign-in, then shows the leaderboard only if the user is already authenticated at that
 * moment. Otherwise it requests sign-in again and leaves the leaderboard for a later call.
 */
using UnityEngine;

public class ShowLeaderBoard : MonoBehaviour
{
    public void OpenLeaderBoard()
    {

        Social.localUser.Authenticate(success =>
        {
            
        });

        if (Social.localUser.authenticated)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");

        }
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(success =>
            {

            });

        }

    }
}
