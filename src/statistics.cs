using UnityEngine;

/// <summary>
/// Records a won classic game: its moves and time, and the best (lowest) of each, which are saved
/// as "moving" and "timing" and then reported to the leaderboards.
/// </summary>
public class statistics : MonoBehaviour
{
    public static int win_move, win_time, best_moving, best_timing;
    public time obj14;
    public leaderboard lb;

    public void statistics_print()
    {
        win_move = time.move_var;
        // Milliseconds, as the time script counts them.
        win_time = obj14.temp_time;

        best_moving = win_move;
        if (PlayerPrefs.HasKey("moving") && PlayerPrefs.GetInt("moving") < win_move)
            best_moving = PlayerPrefs.GetInt("moving");
        best_timing = win_time;
        if (PlayerPrefs.HasKey("timing") && PlayerPrefs.GetInt("timing") < win_time)
            best_timing = PlayerPrefs.GetInt("timing");

        PlayerPrefs.SetInt("moving", best_moving);
        PlayerPrefs.SetInt("timing", best_timing);
        lb.GoogleDailyScoreUpdate();
    }
}
