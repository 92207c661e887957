/*
 * Handles the undo button by checking that no other interaction is in progress, charging coins in
 * challenge mode, and then replaying the newest entry of undo.undo_array. The replay runs in
 * coroutines. wait tweens the card toward its saved position, then add2old puts it back into the
 * list it left and removefrm takes it out of the list it reached and restores gameplay's f and x
 * counters from the previous entry. active then snaps the card into place, refreshes colliders and
 * layout, pops the entry and saves the game. The static inter flag blocks another undo until
 * active has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class undo_script : MonoBehaviour
{
    public audio_manager _audio;
 
    public Button undo_on;
    public cardgen obj;
    public hint obj4;
    public gameplay obj1;
    public finding_array obj11;
    public savegame obj12;
    public GameObject CoinLoss;
    /// <summary>
    /// Set to 1 while a replay is running and cleared by active; both undo guards require it to be
    /// 0.
    /// </summary>
    public static int inter = 0;
    public GameObject dummy,dummyposition;

    public GameObject AutomaticHint;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UndoButton()
    {
        // Allows an undo only when there is history and no replay, auto-finish, gameplay lock,
        // stock action, button action or hint is in progress.
        if (undo.undo_var > 0 && inter == 0 && autofinish.block == 0 && gameplay.locking == 0 
            && remainingcards.interact_1 == 0 && button.button_down == 0 && cardgen.hint_inter == 0)
        {
            if (!Menu.IsChallengeMode)
            {
                undo_button();
                _audio.AudioClipPlay(_audio.undo_sound);
            }
            else
            {
                // The challenge-mode cost is a tenth of the bet, using integer division: a bet of
                // 500 costs 50, and a bet below 10 costs nothing.
                int val = ListBox.BetAmount / 10;

                if (obj.coin >= val)
                {
                    obj.coin = (obj.coin) - val;
                    obj.DisplayCoin();
                    // Switching the object off and on before hiding it after 0.7 s re-shows the
                    // coin-loss display on each paid undo.
                    CoinLoss.SetActive(false);
                    CoinLoss.SetActive(true);
                    Invoke("OffAnimation", 0.7f);
                    undo_button();
                }
                else
                {
                    // Without enough coins, no undo happens and obj.ShopVideoAd is called instead.
                    obj.ShopVideoAd();
                }
            }
        }
    }

    void OffAnimation()
    {
        CoinLoss.SetActive(false);
    }

    public void undo_button()
    {
        // Does nothing while won_flag is 8. Otherwise it resets the flag to 0 and restarts
        // sec_temp, so the automatic hint waits another 20 ticks.
        if (win_script.won_flag != 8)
        {
            win_script.won_flag = 0;
            time.sec_temp = 0;
        
            AutomaticHint.SetActive(false);

            // Clears any hint before the replay: the hint card is destroyed and obj4.off_fn is
            // called.
            gameplay.for_hint_flag = 1;
            Destroy(hint.hint_card);
            obj4.off_fn();
            StartCoroutine(wait());
        }
    }

    IEnumerator wait()
    {
        // Uses the same guard as UndoButton, checked again because undo_button can also be called
        // directly.
        if (undo.undo_var > 0 && inter == 0 && autofinish.block == 0 && gameplay.locking == 0 
            && remainingcards.interact_1 == 0 && button.button_down == 0 && cardgen.hint_inter == 0)
        {
            undo_on.interactable = true;
            // Setting inter to 1 locks out further undos until active clears it, and the undo
            // itself counts as a move.
            inter = 1;
            time.move_var++;
            // Yields once before touching the cards.
            yield return new WaitForSeconds(0.0f);


            for (int i = 0; i < 104; i++)
            {
                obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).gameObject.transform.GetChild(0)
                    .gameObject.SetActive(false);
            }
            // The target is the recorded position moved 8 units lower on z; active later snaps the
            // card to the exact recorded position.
            Vector3 un_pos = new Vector3(undo.undo_array[undo.undo_var].cards_pos.x,
                undo.undo_array[undo.undo_var].cards_pos.y, undo.undo_array[undo.undo_var].cards_pos.z - 8f);

            // The tween lasts 0.1 s and active waits 0.101 s, so the snap happens just after the
            // tween ends.
            LeanTween.move(undo.undo_array[undo.undo_var].cards, un_pos, 0.1f);

            undo_on.interactable = false;
            undo.undo_array[undo.undo_var].cards.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;

            // The list changes happen at once, while the tween is still running. Both methods read
            // the same entry, because undo_var is only decreased in active.
            add2old();
            removefrm();
            StartCoroutine(active());
        }
    }

    /// <summary>
    /// Puts the card back into the place that list_flag records.
    /// </summary>
    void add2old()
    {
        if (undo.undo_array[undo.undo_var].list_flag == 1)
        {
            obj.table1.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 2)
        {
            obj.table2.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 3)
        {
            obj.table3.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 4)
        {
            obj.table4.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 5)
        {
            obj.table5.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 6)
        {
            obj.table6.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 7)
        {
            obj.table7.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 8)
        {
            obj.table8.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 9)
        {
            obj.table9.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].list_flag == 10)
        {
            obj.table10.Add(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        //return card to the stock
        else if (undo.undo_array[undo.undo_var].list_flag == 11)
        {
            // Returns a card to the stock: it becomes a hint candidate again, p grows by one, and
            // the card is inserted at its recorded index, e.g. list_index 3 puts it before the
            // card now at 3.
            remainingcards.for_hint.Add(undo.undo_array[undo.undo_var].cards.gameObject);
            remainingcards.p = remainingcards.p + 1;


            obj.stock.Insert(undo.undo_array[undo.undo_var].list_index,
                undo.undo_array[undo.undo_var].cards.gameObject);// =>for adding in stockpile(stock)
        }
        //stockpile,,,,,,restore

        else if (undo.undo_array[undo.undo_var].list_flag == 12)
        {
            // Reverses a stock-pile move: the card leaves for_hint, p drops by one, its child 0
            // collider is enabled and its rotation is reset.
            remainingcards.for_hint.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            remainingcards.p = remainingcards.p - 1;

            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(0).GetComponent<BoxCollider2D>()
                .enabled = true;
            undo.undo_array[undo.undo_var].cards.gameObject.transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        //sorted to newly added stockpile
        else if (undo.undo_array[undo.undo_var].list_flag == 13)
        {
            // Walks obj.stock from last to first, adding each card to for_hint and placing it at
            // rem_pos[p] while p grows; for example, 3 cards with p at 5 fill rem_pos[5], [6] and
            // [7]. Colliders are set so only child 1 is clickable.
            for (int i = obj.stock.Count - 1; i >= 0; i--)
            {
                remainingcards.for_hint.Add(obj.stock[i].gameObject);
                obj.stock[i].gameObject.transform.position = remainingcards.rem_pos[remainingcards.p];
                remainingcards.p = remainingcards.p + 1;
                obj.stock[i].gameObject.transform.rotation = new Quaternion(0, 0, 0, 0);
                obj.stock[i].transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                obj.stock[i].transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
            }

            // The count built up in the loop is then replaced by the value saved when the action
            // was recorded.
            remainingcards.p = undo.undo_array[undo.undo_var].temp_pos_var;
        }
    }

    /// <summary>
    /// Takes the card out of the list that remove_flag names, then restores gameplay's counters
    /// from the previous entry.
    /// </summary>
    void removefrm()
    {
        if (undo.undo_array[undo.undo_var].remove_flag == 1)
        {
            obj.table1.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 2)
        {
            obj.table2.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 3)
        {
            obj.table3.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 4)
        {
            obj.table4.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 5)
        {
            obj.table5.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 6)
        {
            obj.table6.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 7)
        {
            obj.table7.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 8)
        {
            obj.table8.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 9)
        {
            obj.table9.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 10)
        {
            obj.table10.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 11)
        {
            // For 11–18 (found1–found8), the card's child 1 collider is re-enabled and 50 points
            // are deducted. If that foundation's counter is at its threshold (14, 27, 40, 53,
            // repeated for the second four), 600 more are deducted and its w flag is reset; the
            // counter is tested before being restored below.
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;

            gameplay.found1.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f1 == 14)
            {
                time.score_var = time.score_var - 600;
                win_script.w1 = 0;
            }
            time.score_var = time.score_var - 50;
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 12)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found2.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f2 == 27)
            {
                time.score_var = time.score_var - 600;
                win_script.w2 = 0;
            }
            time.score_var = time.score_var - 50;
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 13)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found3.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f3 == 40)
            {
                time.score_var = time.score_var - 600;
                win_script.w3 = 0;
            }
            time.score_var = time.score_var - 50;
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 14)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found4.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f4 == 53)
            {
                time.score_var = time.score_var - 600;
                win_script.w4 = 0;
            }
            time.score_var = time.score_var - 50;
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 15)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found5.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f5 == 14)
            {
                time.score_var = time.score_var - 600;
                win_script.w5 = 0;
            }
            time.score_var = time.score_var - 50;

        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 16)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found6.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f6 == 27)
            {
                time.score_var = time.score_var - 600;
                win_script.w6 = 0;
            }
            time.score_var = time.score_var - 50;
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 17)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found7.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f7 == 40)
            {
                time.score_var = time.score_var - 600;
                win_script.w7 = 0;
            }
            time.score_var = time.score_var - 50;
        }
        else if (undo.undo_array[undo.undo_var].remove_flag == 18)
        {
            undo.undo_array[undo.undo_var].cards.gameObject.transform.GetChild(1).gameObject.
                    GetComponent<BoxCollider2D>().enabled = true;
            gameplay.found8.Remove(undo.undo_array[undo.undo_var].cards.gameObject);
            if (gameplay.f8 == 53)
            {
                time.score_var = time.score_var - 600;
                win_script.w8 = 0;
            }
            time.score_var = time.score_var - 50;
        }
       

            // Entry undo_var - 1 holds the counters from before the undone move; for the first
            // move, that is slot 0, filled in undo.Start.
            gameplay.f1 = undo.undo_array[undo.undo_var - 1].f_var1;
            gameplay.f2 = undo.undo_array[undo.undo_var - 1].f_var2;
            gameplay.f3 = undo.undo_array[undo.undo_var - 1].f_var3;
            gameplay.f4 = undo.undo_array[undo.undo_var - 1].f_var4;
            gameplay.f5 = undo.undo_array[undo.undo_var - 1].f_var5;
            gameplay.f6 = undo.undo_array[undo.undo_var - 1].f_var6;
            gameplay.f7 = undo.undo_array[undo.undo_var - 1].f_var7;
            gameplay.f8 = undo.undo_array[undo.undo_var - 1].f_var8;
            gameplay.x1 = undo.undo_array[undo.undo_var - 1].x_var1;
            gameplay.x2 = undo.undo_array[undo.undo_var - 1].x_var2;
            gameplay.x3 = undo.undo_array[undo.undo_var - 1].x_var3;
            gameplay.x4 = undo.undo_array[undo.undo_var - 1].x_var4;
            gameplay.x5 = undo.undo_array[undo.undo_var - 1].x_var5;
            gameplay.x6 = undo.undo_array[undo.undo_var - 1].x_var6;
            gameplay.x7 = undo.undo_array[undo.undo_var - 1].x_var7;
            gameplay.x8 = undo.undo_array[undo.undo_var - 1].x_var8;
    }

    /// <summary>
    /// Finishes the replay after the 0.1 s tween.
    /// </summary>
    IEnumerator active()
    {
        yield return new WaitForSeconds(0.101f);
        undo.undo_array[undo.undo_var].cards.transform.position = undo.undo_array[undo.undo_var].cards_pos;
        obj1.collider1_on();
        obj1.newposition();
        // Pops the entry only now, so add2old and removefrm above read the same one; setting inter
        // to 0 then allows the next undo.
        undo.undo_var--;
        undo_on.interactable = true;
        inter = 0;
        // After each undo, obj11.array_finder recomputes its state and SaveGame persists the
        // result.
        obj11.array_finder();
        obj12.SaveGame();
    }
}
