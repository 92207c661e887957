/*
 * Creates a 104-card double deck, then either restores a saved game or shuffles and deals it, and
 * drives the table screen's buttons and pop-ups. Awake sets up the buttons for the current mode,
 * the themes and the camera, then starts Starting. Starting runs cardgener, which builds the cards
 * and then goes either through obj12 and load_wait to restore a save, or through wt to shuffle and
 * serve. serve lays 40 cards into ten columns and 64 into the stock. The static flags
 * autofinish.block, hint_inter and pop_up_int are shared with other scripts and gate input: block
 * and hint_inter are raised while dealing or loading, and pop_up_int marks an open pop-up that
 * Escape closes. Scene changes go through LoadingScene, or through SceneManager.LoadScene after
 * no() clears the shared static game state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cardgen : MonoBehaviour
{
    /// <summary>
    /// Awake indexes ClassicModeButtons[7] and TextFields[0] to [2] directly, so these inspector
    /// arrays need at least eight and three entries.
    /// </summary>
    public GameObject[] ClassicModeButtons, ChallengeModeButtons, TextFields;
    /// <summary>
    /// Holds the cards in creation order (13 spades, hearts, clubs, diamonds, then the same again),
    /// while card_array below is shuffled in place.
    /// </summary>
    public GameObject[] card_array_tmp_first = new GameObject[104];
    /// <summary>
    /// Filled in creation order by cardgener, permuted by shuffle, then read by serve from index
    /// 103 down to 0.
    /// </summary>
    private GameObject[] card_array = new GameObject[104];
    private GameObject[] card_array_tmp = new GameObject[104];
    private string LeaderBoardCoinId = "LEADERBOARD_COINS_ID";
    /// <summary>
    /// playing_cards gets the 40 dealt cards in deal order; remain_cards gets the other 64, which
    /// also go to stock.
    /// </summary>
    public List<GameObject> playing_cards = new List<GameObject>();
    public List<GameObject> remain_cards = new List<GameObject>();
    public List<GameObject>
    table1 = new List<GameObject>(),
    table2 = new List<GameObject>(),
    table3 = new List<GameObject>(),
    table4 = new List<GameObject>(),
    table5 = new List<GameObject>(),
    table6 = new List<GameObject>(),
    table7 = new List<GameObject>(),
    table8 = new List<GameObject>(),
    table9 = new List<GameObject>(),
    table10 = new List<GameObject>(),
    stock = new List<GameObject>();
    public GameObject do_u_know, TouchAgainQuit, CollectPopUp;
    /// <summary>
    /// Column anchor objects; serve reads table[0] to table[9], so ten are needed.
    /// </summary>
    public GameObject[] table;
    public GameObject pops, card, front;
    public UnityEngine.UI.Image Blocker;
    public Text UndoCoin, HintCoin;
    public Button Rebet, Back_Button, Back_Button1, LobbyButton;
    public UnityEngine.UI.Image[] ShopObjects;
    private GameObject tmp, temp;
    private GameObject front_temp, back_temp;
    /// <summary>
    /// Running index used while cards are created; cardgener reads img[count] and writes
    /// card_array[count - 1], so it must be 0 before a deal, and no() resets it before reloading
    /// the scene.
    /// </summary>
    public static int count = 0;
    /// <summary>
    /// Set to 1 while a deal or a load is in progress; quit_game and the Escape handler in Update
    /// act only when it is 0.
    /// </summary>
    public static int hint_inter;
    /// <summary>
    /// Row offsets that serve makes more negative after every full row of ten, and that display
    /// adds to pos2.
    /// </summary>
    private float y, z;
    /// <summary>
    /// The field j is serve's column index from 0 to 9, separate from the local j in shuffle;
    /// servecount counts the cards dealt to the columns.
    /// </summary>
    private int i, j, servecount;
    private int t_1, t_2, t_3, v, s, h;
    /// <summary>
    /// Saved under "shuffleint" and raised once per shuffle, so it is 1 only on the first deal
    /// stored in PlayerPrefs, which is when hint_active shows do_u_know.
    /// </summary>
    public static int shuffle_count;
    public Transform pos;
    /// <summary>
    /// Positions of each column's top card, recorded by position() once the deal ends.
    /// </summary>
    public static Vector3 t1, t2, t3, t4, t5, t6, t7, t8, t9, t10;
    private Vector3 pos1, pos2;
    /// <summary>
    /// Stock location taken from "rem_1" in Starting; serve lowers its z by 0.001 for each stock
    /// card.
    /// </summary>
    private static Vector3 pos3;
    /// <summary>
    /// 1 while any pop-up is open; the Escape handler then closes pop-ups instead of going back,
    /// and ShopVideoAd opens only when it is 0.
    /// </summary>
    public static int pop_up_int;
    public replay obj6;
    public hint_stop obj7;
    public pop_up_script obj8;
    public theme obj9;
    public finding_array obj11;
    public savegame obj12;
    public vibrate obj13;
    public win_script obj14;
    public Sprite[] img;
    public autofinish obj16;
    public gameplay obj;
    public float coin;
    public Button _new_deal_;
    public GameObject MoreGames, LeaderBoard, Loader, LeaveTable, NoCoin, Shop, BackButtonWarning;
    public Toggle BackWarning;
    public leaderboard lb;
    public audio_manager _audio;
    /// <summary>
    /// EnteredUpdate debounces Escape for one second; AnimationPlay keeps ShopAnimation looping
    /// until CloseShop clears it.
    /// </summary>
    bool EnteredUpdate, AnimationPlay;
    static int clk_count3; static int clk_flag3;

    //ON AWAKE - LOAD ALL THINGS LIKE THEME, TABLE
    void Awake()
    {
        // Input stays blocked from the start until load_wait or hint_active clears this flag after
        // the deal or the load.
        autofinish.block = 1;

        // When this key is missing, any saved game is deleted so it is not restored, and the key
        // is then set so this runs once.
        if (!PlayerPrefs.HasKey("FirstUpdate"))
        {
            if ((File.Exists(Application.persistentDataPath + "/gamesave.save")))
                File.Delete(Application.persistentDataPath + "/gamesave.save");
            PlayerPrefs.SetInt("FirstUpdate", 1);
        }

        if (!Menu.IsChallengeMode)
        {
            foreach (var obj in ClassicModeButtons)
            {
                obj.SetActive(true);
            }
            foreach (var obj in ChallengeModeButtons)
            {
                obj.SetActive(false);
            }
            // Index 7 is switched on in both modes, after the loops above have switched it off in
            // challenge mode.
            ClassicModeButtons[7].SetActive(true);
            // TextFields[0] holds the coin text written by DisplayCoin, so it is shown only in
            // challenge mode.
            TextFields[0].SetActive(false);
            TextFields[1].SetActive(true); TextFields[2].SetActive(true);
        }
        else
        {
            foreach (var obj in ChallengeModeButtons)
            {
                obj.SetActive(true);
            }
            foreach (var obj in ClassicModeButtons)
            {
                obj.SetActive(false);
            }
            ClassicModeButtons[7].SetActive(true);
            TextFields[0].SetActive(true);
            TextFields[1].SetActive(true); TextFields[2].SetActive(true);
            // The coin balance is read only in challenge mode; in classic mode the field keeps its
            // inspector value.
            if (PlayerPrefs.HasKey("Coin"))
            {
                coin = PlayerPrefs.GetFloat("Coin");
                DisplayCoin();
            }
        }

        // These stay disabled until load_wait or hint_active enables them at the end of the load
        // or the deal.
        Rebet.interactable = false;
        Back_Button.interactable = false;
        Back_Button1.interactable = false;
        _new_deal_.interactable = false;

        // Game sounds are muted while setup runs; serve or wait_sound unmutes them when sound_int
        // is 0.
        _audio.gamesounds_source.mute = true;
        if (PlayerPrefs.HasKey("xmas_int"))
        {
            theme.x_var = PlayerPrefs.GetInt("xmas_int");
            print("haiii" + theme.x_var);
        }

        string strMonth = System.DateTime.Today.ToString("MM/dd");
        if (strMonth == "12/25")
        {
            // On the matching day, x_var 0 or 1 is set to 1 and saved; a stored 2 is left as it
            // is, so that day's background is skipped.
            if (theme.x_var == 0 || theme.x_var == 1)
            {
                theme.x_var = 1;
                print("haiii");
                obj9.xmas_bg();
                PlayerPrefs.SetInt("xmas_int", theme.x_var);
            }
        }

        if (!PlayerPrefs.HasKey("install"))
        {
            if ((File.Exists(Application.persistentDataPath + "/gamesave.save")))
                File.Delete(Application.persistentDataPath + "/gamesave.save");
            PlayerPrefs.SetInt("install", 1);
        }

        if (PlayerPrefs.HasKey("theme_var_3"))
        {

            // The stored theme is honoured only when x_var is 0 or 2; with x_var 1, t_3 stays 0
            // and none of thm1 to thm6 runs.
            if (theme.x_var == 0 || theme.x_var == 2)
            {
                t_3 = PlayerPrefs.GetInt("theme_var_3");
            }
        }
        // t_3 values 1 to 6 pick a background; 0 or any other value leaves the scene's default.
        if (t_3 == 1)
            obj9.thm1();
        else if (t_3 == 2)
            obj9.thm2();
        else if (t_3 == 3)
            obj9.thm3();
        else if (t_3 == 4)
            obj9.thm4();
        else if (t_3 == 5)
            obj9.thm5();
        else if (t_3 == 6)
            obj9.thm6();

        // Card creation is deferred to a coroutine, so everything below runs before any card
        // exists.
        StartCoroutine(Starting());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.fullScreen = true;
        Application.runInBackground = true;
        Screen.orientation = ScreenOrientation.LandscapeRight;
        Input.multiTouchEnabled = false;

        // For a landscape aspect under 1.6 the camera height scales inversely with it, for example
        // 4:3 (1.333) gives 8 / 1.333 = 6.0; wider screens use 5.
        if (Camera.main.aspect >= 1.0f)
        {
            if (Camera.main.aspect < 1.6)
            {
                Camera.main.orthographicSize = (8.0f / Camera.main.aspect);
                Screen.SetResolution(Screen.width, Screen.height, true, 10000);
            }
            else
            {
                Camera.main.orthographicSize = 5.0f;
                Screen.SetResolution(Screen.width, Screen.height, true, 10000);
            }
        }
        else
        {
            // Portrait aspects (width under height) get size 5 and a fixed 1024 x 600 full-screen
            // resolution.
            Camera.main.orthographicSize = 5.0f;
            Screen.SetResolution(1024, 600, true, 10000);
        }
    }

    //Loading wait time 0 secs
    private IEnumerator Starting()
    {
        // pos3 is read only after cardgener returns, which is early enough because serve, its only
        // user, starts 0.1 s later through wt.
        yield return new WaitForSeconds(0f);
        cardgener();
        pos3 = GameObject.Find("rem_1").transform.position;

    }
    //when making any call check if action can be called or not
    void Update()
    {
        // GetKey is true on every frame the key is held, so EnteredUpdate, cleared by
        // Invoke("update", 1f), lets Escape act at most once a second.
        if (Input.GetKey(KeyCode.Escape) && EnteredUpdate == false & autofinish.block == 0)
        {
            // With a pop-up open, Escape closes every pop-up and resets pop_up_int instead of
            // leaving the table.
            if (pop_up_int == 1)
            {
                EnteredUpdate = true;
                Invoke("update", 1f);
                MoreGames.SetActive(false);
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
                CloseLB();
                NoBackButton();
                CloseShopVideoAd();
                CloseShop();
                obj7.WarningNo();
                do_close();
                no();
                obj6.close();
                obj7.closes();
                obj8.shut();
                obj9.theme_close();
                obj8.opt_shut();
                obj8.shut_statistics();
                obj8.shut_rules();
                pop_up_int = 0;
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            }
            else if (hint_inter == 0 && win_script.block_quit == 0 && !do_u_know.activeSelf)
            {
                EnteredUpdate = true;
                Invoke("update", 1f);
                BackButtonClick();
            }
        }
        else if (Input.GetKey(KeyCode.Escape) && EnteredUpdate == false && autofinish.block == 1 && obj14.PopUpGameOver.activeSelf == true && Menu.IsChallengeMode == true && Shop.activeSelf == false)
        {
            EnteredUpdate = true;
            Invoke("update", 1f);
            if (TouchAgainQuit.activeSelf)
                Application.Quit();
            else
            {
                TouchAgainQuit.SetActive(true);
                Invoke("CloseAgain", 2.5f);
            }
        }

        // Button interactability is re-applied every frame to follow autofinish.block, which other
        // scripts also change.
        if (autofinish.block == 1)
        {
            foreach (var obj in ClassicModeButtons)
            {
                obj.GetComponent<Button>().interactable = false;
            }
            // The loop stops at Length - 1, so the last challenge button keeps whatever
            // interactable state it already has.
            for (int i = 0; i < ChallengeModeButtons.Length - 1; i++)
            {
                ChallengeModeButtons[i].GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            foreach (var obj in ClassicModeButtons)
            {
                obj.GetComponent<Button>().interactable = true;
            }
            for (int i = 0; i < ChallengeModeButtons.Length - 1; i++)
            {
                ChallengeModeButtons[i].GetComponent<Button>().interactable = true;
            }
        }
        // The game-over pop-up is hidden on every frame that CollectPopUp is active.
        if (CollectPopUp.activeSelf)
        {
            obj14.PopUpGameOver.SetActive(false);
        }
    }

    /// <summary>
    /// Invoke finds this method by its name, so renaming it stops the Escape debounce from
    /// resetting.
    /// </summary>
    private void update()
    {
        if (EnteredUpdate == true)
            EnteredUpdate = false;
    }

    /// <summary>
    /// Also called by name through Invoke, 2.5 s after TouchAgainQuit appears.
    /// </summary>
    public void CloseAgain()
    {
        TouchAgainQuit.SetActive(false);
    }

    //Quit game
    public void quit_game()
    {
        //OBJECT CALL
        if (hint_inter == 0 && pops.activeSelf == false)
        {
            // Ignored during a deal or load, or when the quit pop-up is already open; otherwise
            // the other pop-ups are closed first so only this one shows.
            clk_count3++;
            pops.SetActive(true);
            obj6.close();
            obj7.closes();
            obj8.shut();
            obj8.opt_shut();
            obj8.shut_rules();
            obj9.theme_close();
            obj14.final_shut();
            obj16.closingof();
            autofinish.no_finish = 0;


            // The pop-up collider is enabled, sized 9 x 5 and centred on mid_pos while a pop-up is
            // up; every close path disables it again.
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9f, 5f);

            GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;



            pop_up_int = 1;
        }

        else
            clk_flag3 = 0;
    }

    //creating cards
    void cardgener()
    {
        // Resets the shared gameplay counters to the same starting values that no() uses before it
        // reloads the scene.
        gameplay.f1 = 1; gameplay.f2 = 14; gameplay.f3 = 27;
        gameplay.f4 = 40; gameplay.f5 = 1; gameplay.f6 = 14;
        gameplay.f7 = 27; gameplay.f8 = 40;
        gameplay.x1 = 0; gameplay.x2 = 0; gameplay.x3 = 0; gameplay.x4 = 0;
        gameplay.x5 = 0; gameplay.x6 = 0; gameplay.x7 = 0; gameplay.x8 = 0;
        pos1 = pos.position;


        for (i = 0; i < 104; i++)
        {
            pos1.x = pos.position.x;
            // Each card starts rotated 180 degrees about Y; serve reads the back as child 0 and
            // the front added below as child 1.
            GameObject card2 = Instantiate(card, pos1, Quaternion.Euler(0f, 180f, 0f)) as GameObject;
            card2.transform.GetChild(0).name = "back_" + (i + 1);
            GameObject card3 = (GameObject)Instantiate(front, pos1, Quaternion.Euler(0f, 0f, 0f));
            card3.transform.parent = card2.transform;
            // img is indexed before count is raised, so sprites 0 to 103 are used and img needs
            // 104 entries.
            card3.GetComponent<SpriteRenderer>().sprite = img[count];
            count++;

            // Cards 1 to 52 form the first deck and 53 to 104 the second. For example, count 61
            // gives front name "9" (61 - 52) and back name "spade_9", tag "spade".
            if (count <= 13)
            {
                card3.gameObject.name = "" + count;
                card2.gameObject.name = "spade_" + count;
                card2.gameObject.tag = "spade";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }
            else if (count <= 26)
            {
                card3.gameObject.name = "" + count;
                card2.gameObject.name = "heart_" + (count - 13);
                card2.gameObject.tag = "heart";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];

            }
            else if (count <= 39)
            {
                card3.gameObject.name = "" + count;
                card2.gameObject.name = "club_" + (count - 26);
                card2.gameObject.tag = "club";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }
            else if (count <= 52)
            {
                card3.gameObject.name = "" + count;
                card2.gameObject.name = "diamond_" + (count - 39);
                card2.gameObject.tag = "diamond";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }
            else if (count <= 65)
            {
                // The second deck repeats the front names 1 to 52 by subtracting 52, so each name
                // appears on two cards.
                card3.gameObject.name = "" + (count - 52);
                card2.gameObject.name = "spade_" + (count - 52);
                card2.gameObject.tag = "spade";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }
            else if (count <= 78)
            {
                card3.gameObject.name = "" + (count - 52);
                card2.gameObject.name = "heart_" + (count - 65);
                card2.gameObject.tag = "heart";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }

            else if (count <= 91)
            {
                card3.gameObject.name = "" + (count - 52);
                card2.gameObject.name = "club_" + (count - 78);
                card2.gameObject.tag = "club";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }
            else if (count <= 104)
            {
                card3.gameObject.name = "" + (count - 52);
                card2.gameObject.name = "diamond_" + (count - 91);
                card2.gameObject.tag = "diamond";
                card_array[count - 1] = card2.gameObject;
                card_array_tmp_first[count - 1] = card_array[count - 1];
            }
            // Each later card sits 0.003 lower in z, so card 104 ends 0.309 below the first.
            pos1.z = pos1.z - 0.003f;
        }
        if (PlayerPrefs.HasKey("xmas_int1"))
        {
            theme.x_var1 = PlayerPrefs.GetInt("xmas_int1");
            print("haiii" + theme.x_var1);
        }
        string strMonth = System.DateTime.Today.ToString("MM/dd");
        if (strMonth == "12/25")
        {
            // Same rule as the background check in Awake, applied to the card back through x_var1.
            if (theme.x_var1 == 0 || theme.x_var1 == 1)
            {
                theme.x_var1 = 1;
                print("haiii");
                obj9.xmas_cardback();
                // Writes the back-design flag under "xmas_int1", the key it is read from above.
                PlayerPrefs.SetInt("xmas_int1", theme.x_var1);
            }
        }

        // The card-face choice t_1 is always loaded; the back choice t_2 is loaded only when
        // x_var1 is 0 or 2.
        if (PlayerPrefs.HasKey("theme_var_1"))
        {
            t_1 = PlayerPrefs.GetInt("theme_var_1");
        }

        if (PlayerPrefs.HasKey("theme_var_2"))
        {
            if (theme.x_var1 == 0 || theme.x_var1 == 2)
            {
                t_2 = PlayerPrefs.GetInt("theme_var_2");
            }
        }

        // Stored settings are pushed into the static fields of the scripts that use them before
        // the deal starts.
        if (PlayerPrefs.HasKey("vibra_int"))
        {
            v = PlayerPrefs.GetInt("vibra_int");
            vibrate.vib_off = v;
        }

        if (PlayerPrefs.HasKey("soundint"))
        {
            s = PlayerPrefs.GetInt("soundint");
            pop_up_script.sound_int = s;
        }

        if (PlayerPrefs.HasKey("shuffleint"))
        {
            shuffle_count = PlayerPrefs.GetInt("shuffleint");
        }

        if (PlayerPrefs.HasKey("rateint"))
        {
            rate_it_script.rate_int = PlayerPrefs.GetInt("rateint");
        }

        if (PlayerPrefs.HasKey("pop_rep_int"))
        {
            replay.pop_rep = PlayerPrefs.GetInt("pop_rep_int");
        }

        if (PlayerPrefs.HasKey("pop_new_int"))
        {
            hint_stop.pop_new = PlayerPrefs.GetInt("pop_new_int");
        }

        obj13.reverse_vibrate();
        _audio.gamesounds_source.mute = true;
        // t_1 values 1 to 4 pick a face set and t_2 values 1 to 4 a back; any other value leaves
        // the prefab sprites.
        if (t_1 == 1)
            obj9.card_img();
        else if (t_1 == 2)
            obj9.card_img1();
        else if (t_1 == 3)
            obj9.card_img2();
        else if (t_1 == 4)
            obj9.card_img3();

        if (t_2 == 1)
            obj9.card_back_img();
        else if (t_2 == 2)
            obj9.card_back_img1();
        else if (t_2 == 3)
            obj9.card_back_img2();
        else if (t_2 == 4)
            obj9.card_back_img3();

        // A saved game is restored only in classic mode; challenge mode always shuffles and deals
        // afresh.
        if ((File.Exists(Application.persistentDataPath + "/gamesave.save")) && (Menu.IsChallengeMode == false))
        {
            obj12.LoadGame();
            StartCoroutine(load_wait());
        }
        else
            StartCoroutine(wt());
    }

    /// <summary>
    /// Restores the save, and after waiting at least one frame re-applies it, then enables the
    /// stock, colliders and buttons and lifts the input block.
    /// </summary>
    private IEnumerator load_wait()
    {
        hint_inter = 1;
        obj12.LoadGame();
        // This tiny wait still suspends the coroutine until a later frame, so the second LoadGame
        // runs after the objects have updated once.
        yield return new WaitForSeconds(0.000000000001f);
        obj12.LoadGame();
        GameObject.Find("rem_1").transform.localScale = new Vector3(1f, 1f, 1f);
        obj.collider1_on();
        obj11.array_finder();
        GameObject.Find("stock").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("arrow").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("stock").GetComponent<BoxCollider2D>().enabled = true;

        hint.hint_play = 0;
        hint_inter = 0;
        autofinish.block = 0;
        Rebet.interactable = true;
        Back_Button.interactable = true;
        Back_Button1.interactable = true;
        _new_deal_.interactable = true;
        StartCoroutine(wait_sound());

    }

    /// <summary>
    /// Unmutes 0.1 s after the load finishes, and only when sound_int is 0, so restoring the cards
    /// makes no sound.
    /// </summary>
    private IEnumerator wait_sound()
    {
        yield return new WaitForSeconds(0.1f);
        if (pop_up_script.sound_int == 0)
            _audio.gamesounds_source.mute = false;
        obj8.reverse_sound();

    }

    /// <summary>
    /// Waits 0.1 s before shuffling, which leaves time for Starting to set pos3 before serve uses
    /// it.
    /// </summary>
    private IEnumerator wt()
    {
        yield return new WaitForSeconds(0.1f);
        shuffle();
    }


    //shuffling
    void shuffle()
    {
        // The raised count is saved at once, so even a deal cut short counts toward shuffle_count.
        shuffle_count++;
        obj8.reverse_sound();
        PlayerPrefs.SetInt("shuffleint", shuffle_count);
        for (int i = 0; i < 104; i++)
        {
            // Range with int bounds excludes the upper bound, so j is from 1 to 103.
            int j = UnityEngine.Random.Range(1, 104);

            tmp = card_array[j];
            card_array[j] = card_array[i];
            card_array[i] = tmp;
            // Copies the card placed at i right after its swap.
            card_array_tmp[i] = card_array[i];
        }
        StartCoroutine(serve());
    }


    /// <summary>
    /// Deals cards k = 103 down to 0: the first 40 go to the columns one every 0.1 s, and the last
    /// 64 go to the stock.
    /// </summary>
    private IEnumerator serve()
    {
        // hint_active runs alongside and holds hint_inter at 1 for 5 s, longer than the roughly 4
        // s that 40 dealt cards take.
        StartCoroutine(hint_active());
        if (pop_up_script.sound_int == 0)
            _audio.gamesounds_source.mute = false;
        for (int k = 103; k >= 0; k--)
        {
            temp = card_array[k];
            back_temp = temp.transform.GetChild(0).gameObject;
            if (servecount < 40)
            {
                // The column comes from k % 10: k = 103 goes to table1, 102 to table2, through 94
                // to table10, then 93 to table1 again, so each column gets four cards.
                playing_cards.Add(card_array[k]);
                if (k % 10 == 3)
                    table1.Add(card_array[k]);
                if (k % 10 == 2)
                    table2.Add(card_array[k]);
                if (k % 10 == 1)
                    table3.Add(card_array[k]);
                if (k % 10 == 0)
                    table4.Add(card_array[k]);
                if (k % 10 == 9)
                    table5.Add(card_array[k]);
                if (k % 10 == 8)
                    table6.Add(card_array[k]);
                if (k % 10 == 7)
                    table7.Add(card_array[k]);
                if (k % 10 == 6)
                    table8.Add(card_array[k]);
                if (k % 10 == 5)
                    table9.Add(card_array[k]);
                if (k % 10 == 4)
                    table10.Add(card_array[k]);
                // The back collider of a dealt card is turned off here; stock cards get theirs
                // turned on below.
                back_temp.GetComponent<BoxCollider2D>().enabled = false;
                pos2 = table[j].transform.position;
                yield return new WaitForSeconds(0.1f);
                j++;
                servecount++;
                // display reads the shared temp and pos2 before its first yield, so it has to
                // start before the next pass changes them.
                StartCoroutine(display());
                // After the increment, cards 1 to 30 get a disabled front collider and cards 31 to
                // 40, one per column in the last row, get an enabled one.
                if (servecount <= 30)
                {
                    front_temp = temp.transform.GetChild(1).gameObject;
                    front_temp.GetComponent<BoxCollider2D>().enabled = false;
                }
                else
                {
                    front_temp = temp.transform.GetChild(1).gameObject;
                    front_temp.GetComponent<BoxCollider2D>().enabled = true;
                }
                // After the tenth card of a row, j returns to 0 and the offsets grow by -0.45 in y
                // and -0.001 in z for the next row.
                if (j > 9)
                {
                    j = 0;
                    y = y - 0.45f;
                    z = z - 0.001f;
                }
            }
            else
            {
                // Stock cards all move to the rem_1 spot, each 0.001 lower in z than the one
                // before, and become clickable.
                pos3.z = pos3.z - 0.001f;
                LeanTween.move(card_array[k], pos3, 0.5f);
                stock.Add(card_array[k]);
                // Starts one delayed sound per stock card, 64 in all, each playing 0.5 s later.
                StartCoroutine(SoundPlay());
                remain_cards.Add(card_array[k]);
                back_temp.GetComponent<BoxCollider2D>().enabled = true;
                front_temp = temp.transform.GetChild(1).gameObject;
                front_temp.GetComponent<BoxCollider2D>().enabled = true;
                hint.hint_play = 0;
            }

        }
        // position reads the last card of every column, so each column list must be non-empty at
        // this point.
        position();
    }

    private IEnumerator SoundPlay()
    {
        yield return new WaitForSeconds(0.5f);
        _audio.AudioClipPlay(_audio.shuffle_sound);
    }

    /// <summary>
    /// Moves the current card to its column over 0.05 s and rotates it to zero over 0.2 s, then
    /// shifts the shared pos2 by the row offsets.
    /// </summary>
    private IEnumerator display()
    {
        if (servecount <= 40)
        {
            LeanTween.move(temp, pos2, 0.05f);
            _audio.AudioClipPlay(_audio.shuffle_sound);
            LeanTween.rotate(temp, new Vector3(0f, 0f, 0f), 0.2f);
            yield return new WaitForSeconds(0.2f);
            pos2.y = pos2.y + y;
            pos2.z = pos2.z + z;
        }
    }

    /// <summary>
    /// Throws if any column list is empty, because it indexes Count - 1.
    /// </summary>
    public void position()
    {
        t1 = table1[table1.Count - 1].gameObject.transform.position;
        t2 = table2[table2.Count - 1].gameObject.transform.position;
        t3 = table3[table3.Count - 1].gameObject.transform.position;
        t4 = table4[table4.Count - 1].gameObject.transform.position;
        t5 = table5[table5.Count - 1].gameObject.transform.position;
        t6 = table6[table6.Count - 1].gameObject.transform.position;
        t7 = table7[table7.Count - 1].gameObject.transform.position;
        t8 = table8[table8.Count - 1].gameObject.transform.position;
        t9 = table9[table9.Count - 1].gameObject.transform.position;
        t10 = table10[table10.Count - 1].gameObject.transform.position;
    }

    /// <summary>
    /// After 5 s, shows do_u_know on the first deal only and enables the stock and buttons; after a
    /// further 1.5 s it lifts the input block, runs obj11.array_finder and saves the fresh deal.
    /// </summary>
    private IEnumerator hint_active()
    {
        hint_inter = 1;
        yield return new WaitForSeconds(5f);
        // On the first deal the block is set again with the pop-up, but the unblock 1.5 s below
        // still runs.
        if (shuffle_count == 1)
        {
            autofinish.block = 1;
            do_u_know.SetActive(true);
            pop_up_int = 1;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9f, 5f);

            GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
        }


        Rebet.interactable = true;
        Back_Button.interactable = true;
        Back_Button1.interactable = true;
        _new_deal_.interactable = true;

        GameObject.Find("rem_1").transform.localScale = new Vector3(1f, 1f, 1f);

        GameObject.Find("stock").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("arrow").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("stock").GetComponent<BoxCollider2D>().enabled = true;
        hint_inter = 0;
        hint.hint_play = 0;
        obj.collider1_on();
        yield return new WaitForSeconds(1.5f);
        autofinish.block = 0;
        obj11.array_finder();
        obj12.SaveGame();
    }

    /// <summary>
    /// Acts only while the pop-up is active and at full (1, 1, 1) scale, so a press at any other
    /// scale is ignored.
    /// </summary>
    public void do_close()
    {
        if (do_u_know.transform.localScale == new Vector3(1f, 1f, 1f) && do_u_know.activeSelf == true)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            autofinish.block = 0;
            do_u_know.SetActive(false);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            pop_up_int = 0;
        }
    }
    /// <summary>
    /// The pop-up and its collider are closed before Application.Quit, which has no effect in the
    /// editor.
    /// </summary>
    public void quit()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        pop_up_int = 0;
        pops.SetActive(false);
        obj14.final_shut();
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        Application.Quit();
    }
    //function clicking no 
    public void no()
    {
        // Does nothing unless the quit pop-up is open; with won_flag other than 8 it only closes
        // the pop-up.
        if (pops.activeSelf)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            if (win_script.won_flag != 8)
            {

                clk_count3++;
                clk_flag3 = 1;
                pop_up_int = 0;
                pops.SetActive(false);
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            }
            else if (win_script.won_flag == 8)
            {
                _audio.AudioClipPlay(_audio.clk_sound);
                pops.SetActive(false);
                obj14.final_shut();

                // With won_flag 8, static state is cleared by hand because static fields keep
                // their values across scene loads.
                gameplay.interact = 0;
                remainingcards.interact_1 = 0;
                remainingcards.b_active = 0;

                time.move_var = 0;
                time.score_var = 0;
                time.sec = 0;
                time.min = 0;
                time.hr = 0;
                win_script.won_flag = 0;
                button.button_down = 0;
                Destroy(hint.hint_card);
                // Must be zero before cardgener runs again, or img[count] and card_array[count -
                // 1] go past 104.
                count = 0;
                remainingcards.rem_pos.Clear();
                remainingcards.for_hint.Clear();
                remainingcards.p = 0;

                table1.Clear();
                table2.Clear();
                table3.Clear();
                table4.Clear();
                table5.Clear();
                table6.Clear();
                table7.Clear();
                table8.Clear();
                table9.Clear();
                table10.Clear();
                stock.Clear();

                gameplay.found1.Clear();
                gameplay.found2.Clear();
                gameplay.found3.Clear();
                gameplay.found4.Clear();
                gameplay.found5.Clear();
                gameplay.found6.Clear();
                gameplay.found7.Clear();
                gameplay.found8.Clear();
                gameplay.add_list_flag = 0;
                gameplay.flag = 0;
                gameplay.mouse_up = 0;
                gameplay.same_card = 0;
                gameplay.return_index_0 = 0;
                gameplay.return_index_1 = 0;

                gameplay.f1 = 1;
                gameplay.f2 = 14;
                gameplay.f3 = 27;
                gameplay.f4 = 40;
                gameplay.f5 = 1;
                gameplay.f6 = 14;
                gameplay.f7 = 27;
                gameplay.f8 = 40;
                gameplay.x1 = 0;
                gameplay.x2 = 0;
                gameplay.x3 = 0;
                gameplay.x4 = 0;
                gameplay.x5 = 0;
                gameplay.x6 = 0;
                gameplay.x7 = 0;
                gameplay.x8 = 0;
                undo.undo_var = 0;
                pop_up_int = 0;
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;

                // The save is deleted before the reload, so the next cardgener deals afresh
                // instead of restoring.
                if ((File.Exists(Application.persistentDataPath + "/gamesave.save")))
                    File.Delete(Application.persistentDataPath + "/gamesave.save");
                SceneManager.LoadScene(2);
            }
        }
        else
            clk_flag3 = 0;
    }

    public void BackButton()
    {
        // Classic mode returns to scene 0; challenge mode posts the coin balance and then returns
        // to scene 1.
        print("IsChallengeMode " + Menu.IsChallengeMode);
        if (!Menu.IsChallengeMode)
        {
            print("IsChallengeMode " + Menu.IsChallengeMode);
            obj7.Function4NewGame();
            StartCoroutine(LoadingScene(0));
        }
        else
        {
            CloseAgain();
            // The blocker and its collider cover the screen and the lobby button is disabled while
            // the leaderboard update and scene load run.
            Blocker.gameObject.SetActive(true);
            Blocker.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            LobbyButton.interactable = false;
            // This local shadows the field, hence this.coin; the stored PlayerPrefs value wins
            // when present, truncated to an int.
            int coin = (int)this.coin;
            if (PlayerPrefs.HasKey("Coin"))
            {
                coin = (int)PlayerPrefs.GetFloat("Coin");
            }
            lb.GoogleLeaderboardUpdate(LeaderBoardCoinId, coin);
            Menu.IsChallengeLobby = true;
            Menu.IsChallengeMode = false;
            obj7.Function4NewGame();
            StartCoroutine(LoadingScene(1));
        }
    }

    public void BackButtonClick()
    {
        // The warning is shown only in challenge mode, and only while "BackButtonWarning" is
        // unset; once ToggleWarning sets it, Back leaves at once.
        if (!PlayerPrefs.HasKey("BackButtonWarning") && Menu.IsChallengeMode == true)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            pop_up_int = 1;
            BackButtonWarning.SetActive(true);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9f, 5f);

            GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
        }
        else
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            BackButton();
        }
    }

    /// <summary>
    /// Confirms the warning: closes it and its collider, then leaves through BackButton.
    /// </summary>
    public void YesBackButton()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        pop_up_int = 0;
        BackButtonWarning.SetActive(false);
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        BackButton();
    }


    /// <summary>
    /// Dismisses the warning and stays on the table.
    /// </summary>
    public void NoBackButton()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        pop_up_int = 0;
        BackButtonWarning.SetActive(false);
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
    }

    public void ToggleWarning()
    {
        // Ticking the toggle stores the key that makes BackButtonClick skip the warning; unticking
        // deletes it.
        if (BackWarning.GetComponent<Toggle>().isOn)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            PlayerPrefs.SetInt("BackButtonWarning", 1);
        }
        else
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            PlayerPrefs.DeleteKey("BackButtonWarning");
        }
    }

    //Reload Scene
    IEnumerator LoadingScene(int SceneIndex)
    {
        print("IsChallengeMode " + Menu.IsChallengeMode);
        // Loader is shown once, after the first frame of the load, through the local flag.
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneIndex);
        bool isDone = true;
        while (!operation.isDone)
        {
            yield return null;
            if (isDone)
            {
                isDone = false;
                Loader.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Closes the leaderboard pop-up and resets pop_up_int so Escape goes back to leaving the
    /// table.
    /// </summary>
    public void CloseLB()
    {
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        LeaderBoard.SetActive(false);
        pop_up_int = 0;
    }

    public void DisplayCoin()
    {
        // Shows the balance, saves it under "Coin" and reads it back, then shows ListBox.BetAmount
        // divided by 10 as the undo and hint cost.
        TextFields[0].transform.GetChild(0).GetComponent<Text>().text = "" + coin;
        PlayerPrefs.SetFloat("Coin", coin);
        coin = PlayerPrefs.GetFloat("Coin");
        UndoCoin.text = "" + ListBox.BetAmount / 10;
        HintCoin.text = "" + ListBox.BetAmount / 10;
    }

    public void ShopVideoAd()
    {
        // Opens only when no other pop-up is open.
        if (pop_up_int == 0)
        {
            NoCoin.SetActive(true);
            pop_up_int = 1;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9f, 5f);

            GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
        }
    }

    /// <summary>
    /// Uses a 20 x 10 collider, larger than the 9 x 5 of the other pop-ups, and starts the cycle of
    /// shop images.
    /// </summary>
    public void ShopPopUp()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        Shop.SetActive(true);
        pop_up_int = 1;
        AnimationPlay = true;
        StartCoroutine(ShopAnimation());
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(20f, 10f);

        GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
    }

    /// <summary>
    /// Clearing AnimationPlay ends ShopAnimation, but only once it finishes its current pass
    /// through ShopObjects.
    /// </summary>
    public void CloseShop()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        Shop.SetActive(false);
        pop_up_int = 0;
        AnimationPlay = false;
    }

    /// <summary>
    /// Closes the no-coin pop-up opened by ShopVideoAd and resets pop_up_int.
    /// </summary>
    public void CloseShopVideoAd()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        NoCoin.SetActive(false);
        pop_up_int = 0;
    }

    public void CloseShopVideoAdButton()
    {
        CloseShopVideoAd();
    }

    public void CloseLeaveTable()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        LeaveTable.SetActive(false);
    }

    /// <summary>
    /// Shows one ShopObjects entry at a time for 1.5 s each, hiding all of them before each step
    /// and after each full pass.
    /// </summary>
    IEnumerator ShopAnimation()
    {
        // The loop condition is checked only between full passes, so a pass started before
        // CloseShop runs to its end.
        while (AnimationPlay)
        {
            for (int i = 0; i < ShopObjects.Length; i++)
            {
                foreach (var obj in ShopObjects)
                {
                    obj.gameObject.SetActive(false);
                }
                ShopObjects[i].gameObject.SetActive(true);
                yield return new WaitForSeconds(1.5f);
            }
            foreach (var obj in ShopObjects)
            {
                obj.gameObject.SetActive(false);
            }
        }
    }

}
