/*
 * Signs in to Google Play Games when the network is reachable and keeps the wins, best-moves and
 * best-time statistics in step between PlayerPrefs and the leaderboards. Awake starts the chain: a
 * reachability check and a test web request lead to activation and sign-in. Sign-in then leads to
 * LoginStatistics and GoogleDailyScoreGet, which merges each leaderboard score with the stored
 * value into win_script and statistics. Without sign-in, only the stored values are loaded. The
 * remaining methods report scores and open the leaderboard UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class leaderboard : MonoBehaviour
{
	private string leaderboardmov_id = "LEADERBOARD_MOVES_ID";
	private string leaderboardtim_id = "LEADERBOARD_TIME_ID";
	private string leaderboardwin_id = "LEADERBOARD_WINS_ID";
	private string leaderboardcoin_id = "LEADERBOARD_COINS_ID";

	private int leaderboard_wins;
	private int leaderboard_moves;
	private int leaderboard_time;
	/// <summary>
	/// Marks that the Play Games platform has been activated, so later login attempts only reload
	/// the statistics; OnShowLeaderBoard sets it back to false to force a full sign-in.
	/// </summary>
	public static bool GooglePlay = false;

	public GameObject LeaderBoardPop;
	public Text win, mov, tim, upload;
	public rate_it_script obj20;

	// Start is called before the first frame update
	void Start()
	{
	}


	void Awake()
	{
		GooglePlayLogIn();
	}

	//Google SignIn
	public void InitGoogleService()
	{
		GooglePlay = true;
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		LogIn();
	}

	public void LogIn()
	{
		Social.localUser.Authenticate((bool success) =>
		{
			if (success)
			{
				Debug.Log("Login Sucess");
				LoginStatistics();
			}
			else
			{
				Debug.Log("Login failed");
				GoogleDailyScoreGet();
			}
		});
	}

	void LoginStatistics()
	{
		if (Social.localUser.authenticated)
		{
			string gid = GooglePlayGames.PlayGamesPlatform.Instance.GetUserId();
			if (PlayerPrefs.HasKey("google_id"))
			{
				string temp_id = PlayerPrefs.GetString("google_id");
				// A different account than the stored one drops the local statistics, so one
				// account's bests are not merged into another's.
				if (gid != temp_id)
				{
					PlayerPrefs.SetString("google_id", gid);
					PlayerPrefs.DeleteKey("wins");
					PlayerPrefs.DeleteKey("moving");
					PlayerPrefs.DeleteKey("timing");
					GoogleDailyScoreGet();
				}
				else
				{
					GoogleDailyScoreGet();
				}
			}
			else
			{
				PlayerPrefs.SetString("google_id", gid);
				GoogleDailyScoreGet();
			}
		}
		else
		{
			GoogleDailyScoreGet();
		}
	}

	private void GooglePlayLogIn()
	{
		// Only local network or carrier data goes on to the test request; with no reachability the
		// stored values load at once.
		switch (Application.internetReachability)
		{
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				StartCoroutine(InternetAvailable((bool isConnected) =>
				{
					if (!GooglePlay)
					{
						InitGoogleService();
					}
					else
					{
						LoginStatistics();
					}
				}));
				break;

			case NetworkReachability.ReachableViaCarrierDataNetwork:
				StartCoroutine(InternetAvailable((bool isConnected) =>
				{
					if (!GooglePlay)
					{
						InitGoogleService();
					}
					else
					{
						LoginStatistics();
					}
				}));
				break;

			default:
				GoogleDailyScoreGet();
				break;
		}
	}


	/// <summary>
	/// The callback gets false when the request reports an error, and the stored statistics are
	/// then loaded; the callers shown do not read the flag.
	/// </summary>
	IEnumerator InternetAvailable(Action<bool> action)
	{
		WWW www = new WWW("http://google.com");

		yield return www;

		if (www.error != null)
		{
			action(false);
			GoogleDailyScoreGet();
		}
		else
		{
			action(true);
		}
	}

	void GoogleDailyScoreGet()
	{
		if (Social.localUser.authenticated)
		{
			// The three LoadScores calls run independently, each asking for one player-centred
			// all-time entry, and each callback updates only its own statistic in whatever order
			// they return.
			GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(
				leaderboardwin_id,
				LeaderboardStart.PlayerCentered,
				1,
				LeaderboardCollection.Public,
				LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) =>
				{
					leaderboard_wins = (int)data.PlayerScore.value;
					if (PlayerPrefs.HasKey("wins"))
					{
						int wins_actual = PlayerPrefs.GetInt("wins");
						// Wins keep the higher value, e.g. local 12 and online 9 gives 12, which
						// is stored back and loaded into win_counter.
						if (leaderboard_wins < wins_actual)
						{
							leaderboard_wins = wins_actual;
						}
						else
						{
							wins_actual = leaderboard_wins;
						}
						PlayerPrefs.SetInt("wins", wins_actual);
						win_script.win_counter = wins_actual;
					}
					else
					{
						// With no local value, an online 0 is not stored.
						if (leaderboard_wins != 0)
						{
							PlayerPrefs.SetInt("wins", leaderboard_wins);
							win_script.win_counter = leaderboard_wins;
						}
					}
				});
			GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(
				leaderboardmov_id,
				LeaderboardStart.PlayerCentered,
				1,
				LeaderboardCollection.Public,
				LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) =>
				{
					leaderboard_moves = (int)data.PlayerScore.value;
					if (PlayerPrefs.HasKey("moving"))
					{
						int moves_actual = PlayerPrefs.GetInt("moving");

						// Moves and time keep the lower value, since fewer is better, e.g. local
						// 150 and online 170 gives 150. A board's 0 is no score and leaves the local value.
						if (leaderboard_moves > moves_actual || leaderboard_moves == 0)
						{
							leaderboard_moves = moves_actual;
						}
						else
						{
							moves_actual = leaderboard_moves;
						}
						PlayerPrefs.SetInt("moving", moves_actual);
						statistics.best_moving = moves_actual;
					}
					else
					{
						if (leaderboard_moves != 0)
						{
							PlayerPrefs.SetInt("moving", leaderboard_moves);
							statistics.best_moving = leaderboard_moves;
						}
					}

				});
			GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(
				leaderboardtim_id,
				LeaderboardStart.PlayerCentered,
				1,
				LeaderboardCollection.Public,
				LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) =>
				{
					leaderboard_time = (int)data.PlayerScore.value;
					if (PlayerPrefs.HasKey("timing"))
					{
						int time_actual = PlayerPrefs.GetInt("timing");

						// Same lower-wins rule as moves, e.g. a stored 300 and an online 0 keep
						// 300.
						if (leaderboard_time > time_actual || leaderboard_time == 0)
						{
							leaderboard_time = time_actual;
						}
						else
						{
							time_actual = leaderboard_time;
						}
						PlayerPrefs.SetInt("timing", time_actual);
						statistics.best_timing = time_actual;
					}
					else
					{
						if (leaderboard_time != 0)
						{
							PlayerPrefs.SetInt("timing", leaderboard_time);
							statistics.best_timing = leaderboard_time;
						}
					}
				});
		}
		else
		{
			if (PlayerPrefs.HasKey("wins"))
			{
				int wins_actual = PlayerPrefs.GetInt("wins");
				win_script.win_counter = wins_actual;
			}
			if (PlayerPrefs.HasKey("timing"))
			{
				int time_actual = PlayerPrefs.GetInt("timing");
				statistics.best_timing = time_actual;
			}
			if (PlayerPrefs.HasKey("moving"))
			{
				int moves_actual = PlayerPrefs.GetInt("moving");
				statistics.best_moving = moves_actual;
			}
		}
	}

	public void GoogleDailyScoreUpdate()
	{
		// Scores are sent only in classic mode and only when all three conditions hold; otherwise
		// nothing is reported.
		if (win_script.win_counter != 0 && statistics.win_move >= 200 && statistics.win_time >= 12000)
		{
			if (!Menu.IsChallengeMode)
			{
				GoogleLeaderboardUpdate(leaderboardwin_id, win_script.win_counter);
				GoogleLeaderboardUpdate(leaderboardmov_id, statistics.win_move);
				GoogleLeaderboardUpdate(leaderboardtim_id, statistics.win_time);
			}
		}
	}

	public void GoogleLeaderboardUpdate(string leaderboardId, int score)
	{
		// Does nothing when not signed in; the result is only logged and not retried.
		if (Social.localUser.authenticated)
		{
			Social.ReportScore(score, leaderboardId, (bool success) =>
			{
				if (success)
				{
					Debug.Log("Update dailyScore Success");
				}
				else
				{
					Debug.Log("Update dailyScore Fail");
				}
			});
		}
	}

	

	public void OnShowLeaderBoard()
	{
		// Classic mode opens the in-game leaderboard panel. Challenge mode sends the current coins
		// as an int and opens the coins board. Without sign-in, the login flow starts again.
		if (Social.localUser.authenticated && !Menu.IsChallengeMode)
		{
			cardgen.pop_up_int = 1;
			LeaderBoardPop.SetActive(true);
			GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(20, 10);
			GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
		}
		else if(Social.localUser.authenticated && Menu.IsChallengeMode)
		{
			float Coins = PlayerPrefs.GetFloat("Coin");
			GoogleLeaderboardUpdate(leaderboardcoin_id, (int)Coins);
			LeaderBoardCoin();
		}
		else
		{
			GooglePlay = false;
			GooglePlayLogIn();
		}

	}

	/// <summary>
	/// The cast holds once Activate has made Play Games the active social platform.
	/// </summary>
	public void LeaderBoardWin()
	{
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardwin_id);
	}

	public void LeaderBoardTime()
	{
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardtim_id);
	}

	public void LeaderBoardMove()
	{
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardmov_id);
	}

	public void LeaderBoardCoin()
	{
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardcoin_id);
	}
}
