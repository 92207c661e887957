/*
 * Grants a fixed 2500-coin reward after a rewarded video. VideoRewarded raises shared popup flags
 * and shows the reward popup. OkVideoRewarded credits the coins in PlayerPrefs, lowers the flags
 * and starts the coin animation. OffAnimation runs 0.8 s later, refreshes the coin text, reports
 * the total to the coins leaderboard and releases the guard. In challenge mode it also hides and
 * restores the challenge popup and, when a rebet was waiting on the ad, restarts the deal through
 * hint_stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForVideoAd : MonoBehaviour 
{
	public GameObject VideoRewardedPopUp;
	public GameObject CoinAnimation;
	Text TextCoin;
	/// <summary>
	/// Guards against a double credit: it is set on the first OK tap and cleared only by
	/// OffAnimation, so taps in the 0.8 s between do nothing.
	/// </summary>
	public static bool eneterdhere = false;
	public GameObject ChallengePopUp;
	cardgen Functions;
	hint_stop Rebet;

	// Start is called before the first frame update
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Called from adcolonyadrequest.Update after a granted reward; it raises the three shared
	/// popup flags, which OkVideoRewarded and OffAnimation lower again.
	/// </summary>
	public void VideoRewarded()
    {
		LobbyButtons.isPopUp = true;
		autofinish.block = 1;
		cardgen.pop_up_int = 1;
		if (Menu.IsChallengeMode)
		{
			ChallengePopUp.SetActive(false);
			// In challenge mode the shop ad panel is closed and the full-screen pop_up_collider is
			// sized and centred on mid_pos behind the reward popup.
			Functions = GameObject.Find("cardpos").GetComponent<cardgen>();
			Functions.CloseShopVideoAd();
			GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9, 5);
			GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
		}
		VideoRewardedPopUp.SetActive(true);
    }

    public void OkVideoRewarded()
	{
        if (!eneterdhere)
        {
            eneterdhere = true;
            CoinAnimation.SetActive(true);
            Invoke("OffAnimation", 0.8f);
            float Coin = PlayerPrefs.GetFloat("Coin");
            // For example, a stored 1000 becomes 3500, and a missing key reads as 0, giving 2500.
            Coin = Coin + 2500;
            PlayerPrefs.SetFloat("Coin", Coin);
            autofinish.block = 0;
            cardgen.pop_up_int = 0;
            VideoRewardedPopUp.SetActive(false);
            if (Menu.IsChallengeMode)
            {
                Functions = GameObject.Find("cardpos").GetComponent<cardgen>();
                // Challenge mode keeps its own coin count on cardgen, so it is synced to the new
                // total here.
                Functions.coin = Coin;
                // If the round had ended in a win or a loss, the challenge popup hidden by
                // VideoRewarded is shown again and autofinish.block is set back to 1.
                if(win_script.won_flag == 8 || time.LoseVar)
                {
                    ChallengePopUp.SetActive(true);
                    autofinish.block = 1;
                }
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
                if (hint_stop.RebetPressed)
                {
                    hint_stop.RebetPressed = false;
                    if (Coin >= ListBox.BetAmount)
                    {
                        Rebet = GameObject.Find("hintcollider").GetComponent<hint_stop>();
                        Rebet.new_game();
                    }
                    else
                    {
                        Rebet = GameObject.Find("hintcollider").GetComponent<hint_stop>();
                        Rebet.new_game();
                    }
                }
            }
        }
	}

	void OffAnimation()
	{
		float Coins = PlayerPrefs.GetFloat("Coin");
		// The float total is cast to int for the score report, e.g. 3500.0 is sent as 3500.
		GoogleLeaderboardUpdate("LEADERBOARD_COINS_ID", (int)Coins);
		CoinAnimation.SetActive(false);
		TextCoin = GameObject.Find("CoinsTextDisplay").GetComponent<Text>();
		TextCoin.text = string.Empty + PlayerPrefs.GetFloat("Coin");
		eneterdhere = false;
		LobbyButtons.isPopUp = false;
	}

	void GoogleLeaderboardUpdate(string leaderboardId, int score)
	{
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
}
