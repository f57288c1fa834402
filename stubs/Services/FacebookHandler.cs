// Stand-in for the Facebook service: logs the scores the game reports.
using UnityEngine;

public class FacebookHandler : GenericSingletonMonoBehaviour<FacebookHandler>
{
    public void LogScore(int score)
    {
        Debug.Log("FacebookHandler.LogScore(" + score + ")");
    }
}
