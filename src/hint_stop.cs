/*
 * Handles the new-deal flow and the cleanup between deals in a card game scene. popups asks for
 * confirmation the first time and deals straight away afterwards. In challenge mode, new_game
 * charges ListBox.BetAmount before dealing, optionally through a warning popup. A player without
 * enough coins is sent to the shop video ad, and RebetPressed is set so ForVideoAd can retry.
 * Dealing goes through NewGame, which resets the static fields of the game classes in
 * Function4NewGame, because static values outlive a scene load, and then reloads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class hint_stop : MonoBehaviour
{ 
    public GameObject CoinLoss;
    public audio_manager _audio;
    public GameObject WarningPopUp, pop_ups;
    public Toggle warning;
    public Image Blocker;
    
    
    public cardgen obj;
    public gameplay obj1;
    public hint obj4;
    public replay obj6;
    public pop_up_script obj8;
    public theme obj9;
    public win_script obj14;
    public Button _new_deal_;
    public static int pop_new = 0;
    public GameObject AutomaticHint;
    /// <summary>
    /// Set when a bet could not be paid and the shop ad was opened; ForVideoAd reads and clears it
    /// after the reward to call new_game again.
    /// </summary>
    public static bool RebetPressed;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        
    }

    /// <summary>
    /// Unless win_script.won_flag is 8, tapping this object's collider closes every open panel,
    /// including the hint, the shop ad and any warning, and resets the hint timer.
    /// </summary>
    void OnMouseDown()
    {
        if (win_script.won_flag != 8)
        {
            pop_up_script.highlight_int = 1;
            obj1.color_on();
            gameplay.for_hint_flag = 1;
            WarningNo();
            obj.CloseShopVideoAd();
            time.sec_temp = 0;
            AutomaticHint.SetActive(false);
            Destroy(hint.hint_card);
            obj.do_close();
            obj4.off_fn();
            obj.no();
            obj6.close();
            obj8.shut();
            obj8.opt_shut();
            obj8.shut_statistics();
            obj8.shut_rules();
            obj9.theme_close();
            obj.NoBackButton();
            closes();
        }
    }


    public void popups()
    {
        // Nothing happens while cardgen.hint_inter is nonzero; pop_new is 0 only until the first
        // confirm popup is shown, and that state is also stored under "pop_new_int".
        if (cardgen.hint_inter == 0 && pop_new == 0)
        {
            pop_new = 1;
            PlayerPrefs.SetInt("pop_new_int", 1);
            _audio.AudioClipPlay(_audio.clk_sound);
            gameplay.for_hint_flag = 1;
            cardgen.pop_up_int = 1;
            obj8.shut();
            pop_ups.SetActive(true);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9, 5);
            GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
        }

        else if (cardgen.hint_inter == 0 && pop_new != 0)
        {
            // Disabled before dealing; the warning and shop-ad paths in new_game enable it again
            // because they do not deal right away.
            _new_deal_.interactable = false;
            new_game();
            obj8.shut();
        }
    }


    /// <summary>
    /// Classic mode deals at once. Challenge mode compares coins with the bet first. For example,
    /// 500 coins against a 1000 bet goes to the shop ad. With 1500 coins the bet is paid, leaving
    /// 500, and the deal follows the 0.7 s coin-loss animation.
    /// </summary>
    public void new_game()
    {
        if(!Menu.IsChallengeMode)
        {
            NewGame();
        }
        else
        {
            obj.CloseAgain();
            if(obj.coin >= ListBox.BetAmount)
            {
                // With the "Warning" key present the bet is taken without asking; ToggleWarning
                // writes and removes that key.
                if (PlayerPrefs.HasKey("Warning"))
                {
                    obj.coin = obj.coin - ListBox.BetAmount;
                    obj.DisplayCoin();
                    // Turned off first so the animation object is re-enabled even when it is
                    // already showing.
                    CoinLoss.SetActive(false);
                    CoinLoss.SetActive(true);
                    Invoke("OffAnimation", 0.7f);
                    // Blocker and its collider are switched on for the 0.7 s before OffAnimation
                    // deals.
                    Blocker.gameObject.SetActive(true);
                    Blocker.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                else if (win_script.won_flag != 8 && !time.LoseVar && !PlayerPrefs.HasKey("Warning"))
                {
                    // No deal follows until the warning is confirmed, so the new-deal button is
                    // given back.
                    _new_deal_.interactable = true;
                    // The warning opens only when no other popup holds cardgen.pop_up_int, so it
                    // never stacks on one.
                    if(cardgen.pop_up_int == 0)
                    {
                        cardgen.pop_up_int = 1;
                        WarningPopUp.SetActive(true);
                        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
                        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9, 5);
                        GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
                    }
                }
                else
                {
                    // A won or lost round is charged without the warning.
                    obj.coin = obj.coin - ListBox.BetAmount;
                    obj.DisplayCoin();
                    CoinLoss.SetActive(false);
                    CoinLoss.SetActive(true);
                    Invoke("OffAnimation", 0.7f);
                    Blocker.gameObject.SetActive(true);
                    Blocker.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
            }
            else
            {
                _new_deal_.interactable = true;
                obj.ShopVideoAd();
                RebetPressed = true;
            }
        }
    }


    /// <summary>
    /// Confirm path of the warning popup; it charges the bet the same way as the no-warning path
    /// and deals through OffAnimation.
    /// </summary>
    public void WarningYes()
    {
        obj.coin = obj.coin - ListBox.BetAmount;
        obj.DisplayCoin();
        CoinLoss.SetActive(false);
        CoinLoss.SetActive(true);
        Invoke("OffAnimation", 0.7f);
        Blocker.gameObject.SetActive(true);
        Blocker.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Ends the coin-loss animation and only then deals, so the charge is shown before the scene
    /// changes.
    /// </summary>
    void OffAnimation()
    {
        CoinLoss.SetActive(false);
        NewGame();
    }

    /// <summary>
    /// Cancel path for the warning; clearing RebetPressed stops a later ad reward from restarting
    /// the deal.
    /// </summary>
    public void WarningNo()
    {
        RebetPressed = false;
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        WarningPopUp.SetActive(false);
        cardgen.pop_up_int = 0;
        
    }

    public void ToggleWarning()
    {
        if (warning.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("Warning", 1);
        }
        else
        {
            PlayerPrefs.DeleteKey("Warning");
        }
    }

    void NewGame()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        pop_ups.SetActive(false);
        obj14.final_shut();
        Function4NewGame();
        pop_ups.SetActive(false);
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        // The saved game file is removed only in classic mode, so a new deal there does not resume
        // the old one; challenge mode leaves the file in place.
        if (System.IO.File.Exists(Application.persistentDataPath + "/gamesave.save") && !Menu.IsChallengeMode)
        {
            System.IO.File.Delete(Application.persistentDataPath + "/gamesave.save");
        }
        SceneManager.LoadScene(2);
    }


    /// <summary>
    /// Puts the shared static state back to a fresh deal: counters, timers, win and lose flags,
    /// every tableau and foundation list and the stock. The foundation values f1 to f8 return to
    /// their starting numbers.
    /// </summary>
    public void Function4NewGame()
    {
        autofinish.block = 0;
        gameplay.interact = 0;
        remainingcards.interact_1 = 0;
        remainingcards.b_active = 0;
        time.move_var = 0;
        time.score_var = 0;
        time.sec = 0;
        time.min = 0;
        time.hr = 0;
        time.LoseVar = false;
        win_script.won_flag = 0;
        button.button_down = 0;
        Destroy(hint.hint_card);
        cardgen.count = 0;
        remainingcards.rem_pos.Clear();
        remainingcards.for_hint.Clear();
        remainingcards.p = 0;
        obj.table1.Clear();
        obj.table2.Clear();
        obj.table3.Clear();
        obj.table4.Clear();
        obj.table5.Clear();
        obj.table6.Clear();
        obj.table7.Clear();
        obj.table8.Clear();
        obj.table9.Clear();
        obj.table10.Clear();
        obj.stock.Clear();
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
        gameplay.locking = 0;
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
        cardgen.pop_up_int = 0;
    }

    public void closes()
    {
        // Closes the popup only when it is active at full scale; at any other scale it is left as
        // it is.
        if (pop_ups.transform.localScale == new Vector3(1, 1, 1) && pop_ups.activeSelf)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            cardgen.pop_up_int = 0;
            pop_ups.SetActive(false);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        }
    }


    /// <summary>
    /// Same reset as Function4NewGame without autofinish.block, time.LoseVar and gameplay.locking;
    /// it then loads the scene at index 0 instead of dealing.
    /// </summary>
    public void back_button()
    {
        pop_ups.SetActive(false);
        obj14.final_shut();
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
        cardgen.count = 0;
        remainingcards.rem_pos.Clear();
        remainingcards.for_hint.Clear();
        remainingcards.p = 0;
        obj.table1.Clear();
        obj.table2.Clear();
        obj.table3.Clear();
        obj.table4.Clear();
        obj.table5.Clear();
        obj.table6.Clear();
        obj.table7.Clear();
        obj.table8.Clear();
        obj.table9.Clear();
        obj.table10.Clear();
        obj.stock.Clear();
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
        cardgen.pop_up_int = 0;
        pop_ups.SetActive(false);
        SceneManager.LoadScene(0);
    }
}
