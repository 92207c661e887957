/*
 * Runs a once-per-second game clock that counts elapsed hours, minutes and seconds in static
 * fields. It shows them as a running time or, in challenge mode, as a countdown from
 * ListBox.BetTime, and it writes the move count every frame. Ticking pauses while a hint, popup,
 * auto-finish block or won_flag 8 is active. When the countdown drops below zero, it stops
 * ticking, hides and parks the whole board, sets LoseVar and schedules GameOver. GameOver shows
 * the losing popup, an interstitial ad and a leaderboard update. The static counters are shared
 * with the undo code, which bumps move_var, adjusts score_var and resets sec_temp.
 */
using UnityEngine;
using UnityEngine.UI;

public class time : MonoBehaviour
{
   
    public audio_manager _audio;

    public GameObject TimeOver;
    public GameObject PopUpGameOver;
    public GameObject Winner;
    public GameObject Loser;
    public Text BetTime;

    ad_Interstial InterstitialAd;

    public leaderboard lb;
    public cardgen obj;
    public Text timetext;
    public Text movetext;
    public Text scoretext;
    /// <summary>
    /// The elapsed clock parts are static, so other classes can read or reset them. sec is allowed
    /// to reach 60 and is carried into min on the next tick.
    /// </summary>
    public static int sec;
    public static int min;
    public static int hr;
    public hint obj4;
    /// <summary>
    /// Counts seconds since the last reset; at 20 the automatic hint is shown outside challenge
    /// mode. The undo code sets it back to 0.
    /// </summary>
    public static int sec_temp;
    public static int move_var;
    public static int score_var;
    string sec_text;
    string min_text;
    string hr_text;
    public string temp_timetext;
    /// <summary>
    /// Holds the elapsed time in milliseconds, rebuilt each tick from hr, min and sec.
    /// </summary>
    public int temp_time;
    public static int temp_move;
    public finding_array obj11;
    public gameplay obj1;
    public savegame obj12;
    /// <summary>
    /// Set when the challenge countdown runs out; it is static so other classes can read the loss.
    /// </summary>
    public static bool LoseVar = false;
    /// <summary>
    /// Holds the seconds left in challenge mode. It is recomputed at the end of each challenge
    /// tick, so the text always shows the value from the previous tick; it starts at 0.
    /// </summary>
    int ChallengeTime;

    public GameObject AutomaticHint;

    // Start is called before the first frame update
    void Start()
    {
        // Calls timeprint by name every second after a one-second delay; CancelInvoke with the
        // same name stops it.
        InvokeRepeating("timeprint",1f,1f);
    }

    // Update is called once per frame
    void Update()
    {
        
        // Refreshes the move counter every frame, but only once the clock has written a time and
        // no hint is running.
        if (cardgen.hint_inter == 0 && timetext.text != string.Empty)
        {
            movetext.text = "Moves : " + move_var; 
        }
    
    }

    void timeprint()
    {
        if (cardgen.hint_inter == 0)
        {
            // All clock work, including the sec++ at the end, is skipped while a popup,
            // auto-finish or won_flag 8 is in effect, so the clock does not advance then.
            if (cardgen.pop_up_int == 0 && win_script.won_flag != 8 && autofinish.block == 0)
            {
                // Fires on the tick where sec_temp is exactly 20; sec_temp passes 20 on the next
                // tick unless something resets it.
                if(sec_temp == 20 && !Menu.IsChallengeMode)
                {
                    AutomaticHint.SetActive(true);
                }

                // The carry happens before formatting, so a tick that finds sec at 60 shows
                // 00:01:00 rather than 00:00:60.
                if (sec == 60)
                {
                    min++;
                    sec = 0;
                }
                if (min == 60)
                {
                    hr++;
                    min = 0;
                }

                // Zero-pads each part to two digits, e.g. hr 1, min 5, sec 9 gives 01:05:09.
                if (sec < 10)
                {
                    sec_text = ":0" + sec;
                }
                else if (sec >= 10)
                {
                    sec_text = ":" + sec;
                }
                if (min < 10)
                {
                    min_text = ":0" + min;
                }
                else if (min >= 10)
                {
                    min_text = ":" + min;
                }

                if (hr < 10)
                {
                    hr_text = "0" + hr;
                }
                else if (hr >= 10)
                {
                    hr_text = "" + hr;
                }

                temp_timetext = "" + hr_text + ""
                + min_text + ""
                + sec_text;
                // For example, 0 h, 2 min, 5 s gives (120 + 5) * 1000 = 125000.
                temp_time = ((3600 * hr) + (60 * min) + (sec)) * 1000;

                if (!Menu.IsChallengeMode)
                {
                    timetext.text = "Time : " + temp_timetext;
                }
                else
                {
                    // a is the whole seconds elapsed; the local min and sec shadow the static
                    // fields and only format ChallengeTime.
                    int a = temp_time / 1000;
                    int min = ChallengeTime / 60;
                    int sec = ChallengeTime % 60;
                    string sec_text = null;

                    if (sec < 10)
                    {
                        sec_text = ":0" + sec;
                    }
                    else if (sec >= 10)
                    {
                        sec_text = ":" + sec;
                    }

                    // Shows the previous tick's ChallengeTime. With BetTime 300 and 10 s elapsed,
                    // ChallengeTime becomes 290, and the next tick shows min 4, sec 50 as
                    // 00:04:50.
                    timetext.text = "Time Remaining : 00:0" + min + sec_text;
                    ChallengeTime = (ListBox.BetTime) - (a);

                    // During the last five seconds, TimeOver is switched off here and switched
                    // back on by protect half a second later, once per tick.
                    if (ChallengeTime < 5 && ChallengeTime >= 0)
                    {
                        TimeOver.SetActive(false);
                        Invoke("protect", 0.5f);
                    }
                    else if (ChallengeTime < 0)
                    {
                        // Stops further ticks, so this branch runs at most once per countdown.
                        CancelInvoke("timeprint");
                        // Skipped when auto-finish is already blocked or won_flag is 8, so that
                        // state is not turned into a loss.
                        if (autofinish.block == 0 && win_script.won_flag != 8)
                        {
                            obj4.off_fn();
                            Destroy(hint.hint_card);

                            // From here on, UndoButton's autofinish.block check refuses undos.
                            autofinish.block = 1;

                            GameObject.Find("stocks").GetComponent<SpriteRenderer>().enabled = false;

                            // Hides the card overlays, the 9 foundation, 10 table and 4 stock
                            // slots, then moves all 104 cards to (100,100,100) and clears both
                            // sprites on each.
                            for (int i = 0; i < 104; i++)
                            {
                                obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).gameObject.transform.GetChild(0)
                                    .gameObject.SetActive(false);
                            }
                            for (int j = 0; j < 9; j++)
                            {
                                GameObject.Find("foundations").transform.GetChild(j).gameObject.SetActive(false);
                            }
                            for (int j = 0; j < 10; j++)
                            {
                                GameObject.Find("tables").transform.GetChild(j).gameObject.SetActive(false);
                            }
                            for (int j = 0; j < 4; j++)
                            {
                                GameObject.Find("stocks").transform.GetChild(j).gameObject.SetActive(false);
                            }
                            for (int i = 0; i < 104; i++)
                            {
                                obj.card_array_tmp_first[i].transform.position = new Vector3(100, 100, 100);
                                obj.card_array_tmp_first[i].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
                                obj.card_array_tmp_first[i].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = null;
                            }

                            // Formats the full bet time for the result popup, e.g. 125 s gives
                            // min1 2, sec1 5 and the text 02:05.
                            int min1 = ListBox.BetTime / 60;
                            int sec1 = ListBox.BetTime % 60;
                            string sec_text1 = null;

                            if (sec1 < 10)
                            {
                                sec_text1 = ":0" + sec1;
                            }
                            else if (sec1 >= 10)
                            {
                                sec_text1 = ":" + sec1;
                            }

                            LoseVar = true;
                            print("You Lose");

                            BetTime.text = "0" + min1 + sec_text1;

                            obj4.off_fn();
                            // GameOver runs 0.2 s later and repeats the won_flag check before
                            // showing anything.
                            Invoke("GameOver", 0.2f);
                        }

                    }
                }
                sec++;
                sec_temp++;
            }
        }
    }


    /// <summary>
    /// Shows the losing popup with an ad, a leaderboard update and muted audio. won_flag is
    /// re-checked, so a value of 8 set during the invoke delay suppresses all of it.
    /// </summary>
    void GameOver()
    {
        if (win_script.won_flag != 8)
        {
            for(int i = 0; i < obj.ChallengeModeButtons.Length;i++)
            {
                obj.ChallengeModeButtons[i].SetActive(false);
            }

            timetext.text = "Time Remaining : 00:00:00";
            
            PopUpGameOver.SetActive(true);
            Loser.SetActive(true);
            Winner.SetActive(false);

            InterstitialAd = GameObject.Find("ForInterstitial").GetComponent<ad_Interstial>();


            GameObject.Find("stocks").GetComponent<SpriteRenderer>().enabled = false;

            // Repeats the same board hiding that timeprint does before calling this.
            for (int i = 0; i < 104; i++)
            {
                obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).gameObject.transform.GetChild(0)
                    .gameObject.SetActive(false);
            }
            for (int j = 0; j < 9; j++)
            {
                GameObject.Find("foundations").transform.GetChild(j).gameObject.SetActive(false);
            }
            for (int j = 0; j < 10; j++)
            {
                GameObject.Find("tables").transform.GetChild(j).gameObject.SetActive(false);
            }
            for (int j = 0; j < 4; j++)
            {
                GameObject.Find("stocks").transform.GetChild(j).gameObject.SetActive(false);
            }
            for (int i = 0; i < 104; i++)
            {
                obj.card_array_tmp_first[i].transform.position = new Vector3(100, 100, 100);
                obj.card_array_tmp_first[i].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
                obj.card_array_tmp_first[i].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = null;
            }

            InterstitialAd.ShowInterstitial();
            // Submits the current coin total, cast to int, to the leaderboard through lb.
            lb.GoogleLeaderboardUpdate("LEADERBOARD_COINS_ID", (int)obj.coin);
            _audio.gamesounds_source.mute = true;
            _audio.bg_source.mute = true;
            _audio.bg_source1.mute = true;
        }
    }

    /// <summary>
    /// Switches TimeOver back on after timeprint switched it off.
    /// </summary>
    void protect()
    {
        TimeOver.SetActive(true);
    }
}
