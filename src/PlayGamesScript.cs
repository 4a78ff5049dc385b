/*
 * Reports a score to the given leaderboard through Social, ignoring whether it succeeded.
 */
using UnityEngine;

public class PlayGamesScript : MonoBehaviour
{
    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }
}
