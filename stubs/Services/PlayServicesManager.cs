// Stand-in for the Google Play Games service: no sign-in here; it logs what the game asks for.
using UnityEngine;

public class PlayServicesManager : GenericSingletonMonoBehaviour<PlayServicesManager>
{
    public void ShowLeaderBoard()
    {
        Debug.Log("PlayServicesManager.ShowLeaderBoard()");
    }

    public void OnScoreChanged(int score)
    {
        Debug.Log("PlayServicesManager.OnScoreChanged: score " + score + " for " + GPGSIds.leaderboard_laderboard);
    }
}
